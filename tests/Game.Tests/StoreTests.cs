/*
 * Checks character unlocks from the store's two packs. Pressing the pack buttons without billing
 * leaves the characters locked, while a first-pack balance unlocks that pack's thirteen characters
 * and disables only its button.
 */
using Soomla.Store;
using UnityEngine.UI;
using Xunit;

public class StoreTests
{
	[Fact]
	public void BuyingWithoutBillingUnlocksNothing()
	{
		TestHost.Start();
		TestHost.Menu(Type_Menu_To_Load.start);
		TestHost.Input("press Button_Store", "press Button_FirstPack", "press Button_SecondPack", "wait 1");
		// A result of 0 means the character is locked, and 1 or more means it is available.
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Brasil));
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Holanda));
		Assert.True(TestHost.Find<Button>("Button_FirstPack").interactable);
	}

	[Fact]
	public void RestoringAPaidPackUnlocksExactlyItsCharacters()
	{
		TestHost.Start();
		// The balance is set before the menu loads, so the menu finds the pack already owned when
		// it starts.
		StoreInventory.SetBalance("first_players_pack", 1);
		TestHost.Menu(Type_Menu_To_Load.start);
		Type_Character[] first = { Type_Character.Camerun, Type_Character.Chile, Type_Character.Inglaterra, Type_Character.Usa, Type_Character.Argelia,
			Type_Character.Argentina, Type_Character.Brasil, Type_Character.Espana, Type_Character.Italia, Type_Character.Japon,
			Type_Character.Mexico, Type_Character.Rusia, Type_Character.Suiza };
		foreach (Type_Character c in first) Assert.True(UpdateCharStatus.CheckCharacterAvailable((int)c) >= 1, c.ToString());
		// Holanda and Colombia are not in the first pack, so they stay locked.
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Holanda));
		Assert.Equal(0, UpdateCharStatus.CheckCharacterAvailable((int)Type_Character.Colombia));
		Assert.False(TestHost.Find<Button>("Button_FirstPack").interactable);
		Assert.True(TestHost.Find<Button>("Button_SecondPack").interactable);
	}
}
