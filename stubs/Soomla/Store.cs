// Billing stand-in for the Soomla store. There is no billing service: billing is reported as not
// supported, a restore finds nothing, BuyItem completes no purchase and every balance is 0. Only a
// test's own call (SetBalance, internal to the tests) can give an item a balance.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla
{
	/// <summary>The namespace exists in the store package; nothing of it is called.</summary>
	internal static class NamespaceMarker { }
}

namespace Soomla.Highway
{
	public static class SoomlaHighway
	{
		public static void Initialize() { }
	}
}

namespace Soomla.Store
{
	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public readonly string ProductId;
		public readonly double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
		public override string ToString() { return "market " + ProductId + " " + Price; }
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;
		protected VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
		public int GetBalance() { return StoreInventory.GetItemBalance(ItemId); }
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	/// <summary>A good bought once and kept.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	/// <summary>The game's description of what its store sells.</summary>
	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public static class StoreEvents
	{
		public static Action OnBillingNotSupported = delegate { };
		public static Action OnBillingSupported = delegate { };
		public static Action OnSoomlaStoreInitialized = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
		public static Action<bool> OnRestoreTransactionsFinished = delegate { };

		/// <summary>For the tests: no handler and no balance, as in a new process.</summary>
		internal static void Reset()
		{
			OnBillingNotSupported = OnBillingSupported = OnSoomlaStoreInitialized = delegate { };
			OnItemPurchased = delegate { };
			OnRestoreTransactionsFinished = delegate { };
			StoreInventory.balances.Clear();
		}
	}

	public static class StoreInfo
	{
		public static List<VirtualGood> Goods { get; private set; } = new List<VirtualGood>();
		public static List<PurchasableVirtualItem> PurchasableItems { get; private set; } = new List<PurchasableVirtualItem>();
		internal static void SetAssets(IStoreAssets assets)
		{
			Goods = assets.GetGoods().ToList();
			PurchasableItems = Goods.Cast<PurchasableVirtualItem>().ToList();
		}
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets storeAssets)
		{
			StoreInfo.SetAssets(storeAssets);
			StoreEvents.OnBillingNotSupported();
			StoreEvents.OnSoomlaStoreInitialized();
		}

		/// <summary>No billing service answers, so the restore ends without success.</summary>
		public static void RestoreTransactions() { StoreEvents.OnRestoreTransactionsFinished(false); }
	}

	public static class StoreInventory
	{
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		/// <summary>No billing service: the purchase never completes.</summary>
		public static void BuyItem(string itemId) { }

		public static int GetItemBalance(string itemId) { return balances.TryGetValue(itemId, out int b) ? b : 0; }

		/// <summary>For a test's own call only.</summary>
		internal static void SetBalance(string itemId, int balance) { balances[itemId] = balance; }
	}
}
