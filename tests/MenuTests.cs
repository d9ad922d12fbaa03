/*
 * Drives the NewMenu scene, its settings panel and garage, and the loading scene through taps and
 * elapsed time. Results are read from GUI text and textures, PlayerPrefs and HighwayMenu's
 * statics. Garage lets the menu settle, taps Play and waits four seconds for the camera move and
 * the button fly-in; NextCar steps one car forward and waits for the slide. Most garage tests
 * build on these two helpers. Each test starts from Play's reset, so only car 0 is owned, prefs
 * are empty and the first load grants 1000 coins.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	static string Balance => Find("AvailableMoney_txt").GetComponent<GUIText>().text;

	static void Garage() {
		Load("NewMenu");
		Host.Run(1);
		Tap("BTN_Play");
		Host.Run(4);
	}

	static void NextCar() {
		Tap("prevarrow"); // the object named prevarrow is the next button
		// 2.6 seconds is long enough for one step to settle, and the seven-step test depends on
		// that.
		Host.Run(2.6f);
	}

	[Fact]
	public void FirstRunGrantsCoinsOnceAndShowsTheSelectedOwnedCar() {
		// Marking car 3 as owned in prefs shows up as CarsBuyed[3] after loading.
		PlayerPrefs.SetString(gameEnum.car3, "true");
		Load("NewMenu");
		Assert.Equal("$ 1000", Balance);
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal(1, HighwayMenu.CarsBuyed[3]);
		// The selected car, number 0, stands on dummypos3 and is the only car instance.
		Assert.Equal(Find("dummypos3").transform.position, Find("PoliceCar0").transform.position);
		Assert.Null(Find("PoliceCar1"));
		Assert.Contains("pop-up ad for MENU", printed.ToString());
		Assert.Contains("ads: ad for MENU", printed.ToString());

		// With a balance already stored, the reload shows 300, so the 1000 grant is not applied
		// again.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 300);
		Load("NewMenu");
		Assert.Equal("$ 300", Balance);
	}

	[Fact]
	public void ButtonsKeepTheirShapeAndScaleWithTheScreenWidth() {
		Screen.width = 640;
		Load("NewMenu");
		Rect play = Gui("BTN_Play").pixelInset;
		// Working the numbers: 640 / 5 = 128 wide and 128 / 4 = 32 high, so the button is a fifth
		// of the screen width in a 4:1 shape.
		Assert.Equal(128f, play.width);
		Assert.Equal(32f, play.height);
	}

	[Fact]
	public void SettingsOpenAndCloseBackToTheMenu() {
		Load("NewMenu");
		Host.Run(1);
		Tap("BTN_Setting");
		// While settings are open, the main buttons are gone.
		Assert.Null(Find("BTN_Play"));
		Host.Run(1);
		Tap("BTN_SClose");
		Assert.NotNull(Find("BTN_Play"));
		Assert.Null(Find("BTN_SClose"));
	}

	[Fact]
	public void TheSoundButtonMutesAndUnmutesAndItsIconFollows() {
		Load("NewMenu");
		Tap("BTN_Setting");
		Host.Run(1);
		Tap("BTN_SSound");
		// One frame lets the icon swap before its texture name is read.
		Host.Frame();
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal("soundOff", Gui("BTN_SSound").texture.name);
		Tap("BTN_SSound");
		Host.Frame();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("soundON", Gui("BTN_SSound").texture.name);
	}

	[Fact]
	public void MoreGamesFromTheMenuAndFromSettings() {
		Load("NewMenu");
		Host.Run(1);
		Tap("BTN_MoreGame");
		Tap("BTN_Setting");
		Host.Run(1);
		Tap("BTN_SMoreGame");
		// Each of the two buttons prints one more games line.
		Assert.Equal(2, Regex.Matches(printed.ToString(), "more games").Count);
	}

	[Fact]
	public void PlayTakesTheCameraToTheGarageAndItsButtonsFlyIn() {
		Garage();
		// After four seconds the camera is within 0.2 of cam4a, and prevarrow and play_gui have
		// reached x 0.07 and y 0.04, checked to three decimals.
		Assert.True(Vector3.Distance(Find("Main Camera").transform.position, Find("cam4a").transform.position) < 0.2f);
		Assert.Null(Find("BTN_Play"));
		Assert.Equal(0.07f, Find("prevarrow").transform.position.x, 3);
		Assert.Equal(0.04f, Find("play_gui").transform.position.y, 3);
		Assert.True(Gui("play_gui").enabled);
		Assert.False(Gui("buyCar_gui").enabled);
		// At car 0, which is owned and first, the play button shows, the buy button is hidden and
		// the back arrow, named nextarrow, is off.
		Assert.False(Gui("nextarrow").enabled);
	}

	[Fact]
	public void BrowsingSlidesAndTurnsTheCarsAndShowsPriceOrPlay() {
		Garage();
		Tap("prevarrow");
		Host.Run(0.5f);
		// Half a second in, car 1 is still turning mid-slide.
		Assert.True(Find("PoliceCar1").transform.rotation.w < 0.9f);
		Host.Run(2.5f);
		Assert.Equal(1, HighwayMenu.PoliceCarNumber);
		// After three seconds car 1 stands on dummypos3 and car 0 has moved to dummypos1. Car 1 is
		// unowned, so its $ 50000 price and the buy button show.
		Assert.True(Vector3.Distance(Find("PoliceCar1").transform.position, Find("dummypos3").transform.position) < 0.5f);
		Assert.True(Vector3.Distance(Find("PoliceCar0").transform.position, Find("dummypos1").transform.position) < 0.5f);
		Assert.Equal("$ 50000", Find("carCost_txt").GetComponent<GUIText>().text);
		Assert.True(Gui("buyCar_gui").enabled);
		Assert.False(Gui("play_gui").enabled);

		Tap("nextarrow");
		Host.Run(3);
		Assert.Equal(0, HighwayMenu.PoliceCarNumber);
		Assert.True(Gui("play_gui").enabled);
		Assert.False(Gui("buyCar_gui").enabled);
	}

	[Fact]
	public void TheArrowsGoOffAtTheFirstAndTheLastCar() {
		Garage();
		// Seven steps from car 0 stop at 6 because the last step changes nothing, and at the end
		// the forward arrow turns off.
		for (int i = 0; i < 7; i++)
			NextCar();
		Assert.Equal(6, HighwayMenu.PoliceCarNumber);
		Assert.False(Gui("prevarrow").enabled);
		Assert.True(Gui("nextarrow").enabled);
	}

	[Fact]
	public void BuyingTakesTheCoinsSavesThemAndOwnsTheCar() {
		PlayerPrefs.SetInt("SetPlayerPrefs", -1);
		// Buying car 1 for 50000 out of 60000 leaves 10000, which must reach the prefs file as a
		// tab-separated line and not stay only in memory.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 60000);
		Garage();
		NextCar();
		Tap("buyCar_gui");
		Assert.Equal("$ 10000", Balance);
		Assert.Contains("TotalCoins\tint\t10000", File.ReadAllText(PlayerPrefs.file));
		Assert.Equal(1, HighwayMenu.CarsBuyed[1]);
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.car1));
		Assert.True(Gui("play_gui").enabled);
		Assert.False(Gui("buyCar_gui").enabled);
	}

	[Fact]
	public void AShortBalanceBuysNothing() {
		// The first-run 1000 is far below car 1's price of 50000, so the tap changes nothing.
		Garage();
		NextCar();
		Tap("buyCar_gui");
		Assert.Equal("$ 1000", Balance);
		Assert.Equal(0, HighwayMenu.CarsBuyed[1]);
		Assert.True(Gui("buyCar_gui").enabled);
	}

	[Fact]
	public void PlayFromTheGarageGoesThroughLoadingToTheGame() {
		Garage();
		Tap("play_gui");
		// At 0.55 s the loading scene is showing; half a second later MainGame is.
		Host.Run(0.55f);
		Assert.Equal("loading", Application.loadedLevelName);
		Host.Run(0.5f);
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void CallstoreOpensStraightIntoTheGarage() {
		// Setting callstore before loading skips the menu page and opens straight into the garage
		// layout.
		HighwayMenu.callstore = true;
		Load("NewMenu");
		Host.Run(3);
		Assert.Null(Find("MenuPage"));
		Assert.Equal(0.07f, Find("prevarrow").transform.position.x, 3);
		Assert.True(Gui("play_gui").enabled);
	}

	[Fact]
	public void TheLoadingScreenCoversTheScreenAndLoadsTheLevelAfterATenthOfASecond() {
		Loading.levelName = "MainGame";
		Load("loading");
		// The background spans 1280 by 720 from the origin.
		Assert.Equal(new Rect(0, 0, 1280, 720), Gui("loadingBg").pixelInset);
		// At 0.06 s it is too soon to switch; by 0.16 s the tenth of a second has passed.
		Host.Run(0.06f);
		Assert.Equal("loading", Application.loadedLevelName);
		Host.Run(0.1f);
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void PluginRewardsAddCoinsAndSaveTheFlagAndBalance() {
		Load("NewMenu");
		foreach (string reward in new[] { "givemoneyLike", "givemoneyShare", "givemoneyDownload" })
			Find("Main Camera").SendMessage(reward);
		Assert.Equal("$ 5500", Balance);
		Assert.Equal(5500, PlayerPrefs.GetInt(gameEnum.TotalCoins));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.likedFree));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.SharedFree));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.DownloadedFree));
	}
}
