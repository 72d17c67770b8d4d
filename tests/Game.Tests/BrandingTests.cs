/*
 * Tests country branding from the characters-collection menu. A test command hands CountryConfig
 * an address, and CountryConfig logs the detected country. For a country with branding, it copies
 * that country's images from the served data folder into persistent storage. Later Init calls load
 * those images back. The Images list names every file that must match the served copy byte for
 * byte.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BrandingTests
{
	/// <summary>
	/// Seven names, matching the "(7/7)" progress line.
	/// </summary>
	static readonly string[] Images = { "menuwelcome1", "menuwelcome2", "menumain1", "menumain2", "ball", "velocity_advertisement", "freekick_advertisement" };

	static CountryConfig Menu()
	{
		TestHost.Start();
		TestHost.Menu(Type_Menu_To_Load.characters_collection);
		return TestHost.Find<CountryConfig>("CountryConfig");
	}

	[Fact]
	public void AKnownAddressBrandsTheGameWithItsCountrysSevenImagesAndAnUnknownCountryChangesNothing()
	{
		CountryConfig config = Menu();
		TestHost.Input("send CountryConfig getExtIPTEST 192.0.2.10", "wait 3");
		Assert.True(TestHost.Shown("[error] COUNTRY DETECTED: Chile"));
		Assert.Equal(TypeCountry.Chile, config.country);
		Assert.True(TestHost.Shown("[text] TextDown: (7/7)"));
		string served = Path.Combine(AppContext.BaseDirectory, "GameServerData", "countries", "Chile");
		foreach (string image in Images)
			Assert.Equal(File.ReadAllBytes(Path.Combine(served, image + ".png")), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, image + ".png")));

		// Deleted so that any download for the second country would bring it back; the file must
		// stay missing.
		File.Delete(Path.Combine(Application.persistentDataPath, "ball.png"));
		TestHost.Input("send CountryConfig getExtIPTEST 198.51.100.20", "wait 2");
		Assert.True(TestHost.Shown("[error] COUNTRY DETECTED: Germany"));
		// The second address is detected as Germany, but the stored country stays Chile and no
		// images change.
		Assert.Equal(TypeCountry.Chile, config.country);
		Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "ball.png")));
		Assert.DoesNotContain(TestHost.Lines, l => l.StartsWith("[exception]"));
	}

	[Fact]
	public void LaterRunsLoadTheSavedImagesAndReportAMissingOne()
	{
		CountryConfig config = Menu();
		// After the download, Init 0 loads the saved files; their widths of 5 and 7 identify the
		// loaded textures.
		TestHost.Input("send CountryConfig getExtIPTEST 192.0.2.10", "wait 3", "send CountryConfig Init 0");
		Assert.True(TestHost.Shown("[error] Checking images OK"));
		Assert.Equal(5, config.ball.width);
		Assert.Equal(7, config.freekick_advertisement.width);

		File.Delete(Path.Combine(Application.persistentDataPath, "menumain2.png"));
		TestHost.Input("send CountryConfig Init 0");
		Assert.True(TestHost.Shown("[error] Checking images: need to re-load some textures"));
		// With one file gone, Init reports that it needs a re-load, and the ball texture already
		// loaded keeps its width.
		Assert.Equal(5, config.ball.width);
	}
}
