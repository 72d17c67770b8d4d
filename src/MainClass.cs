using UnityEngine;
using Soomla.Store;

/// <summary>
/// Holds the store description handed to SoomlaStore.Initialize.
/// </summary>
public class MainClass {

	/// <summary>
	/// The two character packs SoomlaStart sells and checks, each a good bought once through the
	/// market. Goods[0] must be the first pack and Goods[1] the second.
	/// </summary>
	public class SoomlaController : IStoreAssets {

		public VirtualGood[] GetGoods(){
			return new VirtualGood[] {
				new LifetimeVG("First players pack", "Thirteen characters", "first_players_pack", new PurchaseWithMarket("first_players_pack", 0.99)),
				new LifetimeVG("Second players pack", "Thirteen characters", "second_players_pack", new PurchaseWithMarket("second_players_pack", 0.99))
			};
		}
	}
}
