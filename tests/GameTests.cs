/*
 * Drives the whole game from its Splash scene with the same command lines as the example, then
 * checks the scene, objects, saved values, engine values and console output. The constructor puts
 * the game's statics, the saved values and the engine's time, quit and ad state back to a new run,
 * captures the console and loads Splash. The helpers run commands in turn and look up active
 * objects and their label text. Since all state is static, each test relies on the collection
 * setting that runs them one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The game keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as it starts, through the scenes and frames of example/.
public class GameTests
{
	/// <summary>
	/// Gets everything written to the console, so tests can look for the ad service's printed zone
	/// names.
	/// </summary>
	StringWriter output = new StringWriter();

	/// <summary>
	/// Reflection sets every writable public static field of the game's assembly back to its type's
	/// default (zero, false or null); values whose start isn't the default, such as timeScale 1 and
	/// a Finished ad result, are set after.
	/// </summary>
	public GameTests()
	{
		// A fresh start: the game's statics and the engine's as a new run has them.
		foreach (Type type in typeof(GameController).Assembly.GetTypes())
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
		PlayerPrefs.values.Clear();
		Time.time = 0;
		Time.timeScale = 1;
		Application.hasQuit = false;
		Advertisement.isInitialized = false;
		Advertisement.result = ShowResult.Finished;
		// Redirected before the load, so the scene line that load prints is captured too.
		Console.SetOut(output);
		Game.load("Splash");
	}

	static void play(params string[] commands)
	{
		foreach (string command in commands)
			Game.run(command);
	}

	static GameObject find(string name)
	{
		return GameObject.Find(name);
	}

	/// <summary>
	/// Throws when the object is inactive or gone, so callers use it only for labels that must
	/// show.
	/// </summary>
	static string text(string name)
	{
		return find(name).GetComponent<UILabel>().text;
	}

	// From the Splash through the menu and level select into a started race of that level.
	static void race(int level)
	{
		// wait 5 passes the Splash into the Menu; after the click, one frame runs Loading, which
		// asks for Main, and the second frame gives Main's objects Awake and Start.
		play("wait 5", "click LevelsButton", "click Level" + level + "Button", "wait 0.2");
	}

	[Fact]
	public void SplashInitialisesAdsSetsFreeVersionAndLoadsMenuAfterFourSeconds()
	{
		// 40 frames still leave the Splash showing; the 41st, at 4.1 s, loads the Menu.
		play("wait 4");
		Assert.True(Advertisement.isReady());
		Assert.Equal(1, PlayerPrefs.GetInt("FreeVersion"));
		Assert.Equal("Splash", Application.loadedLevelName);
		play("wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingLoadsMainAtOnce()
	{
		Game.load("Loading");
		play("wait 0.1");
		Assert.Equal("Main", Application.loadedLevelName);
	}

	[Fact]
	public void MenuPricesLockedLevelsAndSeedsTheBalanceOnTheFirstRunOnly()
	{
		PlayerPrefs.SetInt("Level3Unlocked", 1);
		play("wait 5");
		// Level 3 is unlocked, so its price and cash icon are gone; the prices of 2 and 4 to 10
		// stay.
		Assert.Equal("100 400 600 1000 1200 1500 2000 4000", string.Join(" ", new[] { 2, 4, 5, 6, 7, 8, 9, 10 }.Select(i => text("cost" + i))));
		Assert.NotNull(find("cash2"));
		Assert.Null(find("cost3"));
		Assert.Null(find("cash3"));
		Assert.True(PlayerPrefs.HasKey("BoostValue"));
		Assert.Equal("0", text("scoreCount"));
		PlayerPrefs.SetInt("BoostValue", 30);
		// Going round the Levels scene reloads the Menu, which then shows the saved 30 rather than
		// seeding the balance again.
		play("click LevelsButton", "click MenuButton", "wait 0.1");
		Assert.Equal("30", text("scoreCount"));
	}

	[Fact]
	public void ShowroomShowsTheSelectedCarAndEscapeQuits()
	{
		// Car 2 is locked, so the padlock shows with it.
		void shows(bool car2)
		{
			Assert.Equal(car2 ? 1 : 0, PlayerPrefs.GetInt("CarSelect"));
			Assert.Equal(!car2, find("car1").renderer.enabled);
			Assert.Equal(car2, find("car2").renderer.enabled);
			Assert.Equal(car2, find("padlock") != null);
			Assert.Equal(!car2, find("car1WheelA") != null);
			Assert.Equal(car2, find("car2WheelD") != null);
		}
		play("wait 5", "click Car2Button");
		shows(true);
		play("click Car1Button");
		shows(false);
		Assert.False(Application.hasQuit);
		play("key Escape");
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void MenuButtonsPlayTheClickShowLoadingAndLoadTheirScene()
	{
		play("wait 5");
		AudioSource click = find("AudioClick").audio;
		GameObject loading = find("JetFuelButton").GetComponent<MenuButtonClick>().loading;
		play("click JetFuelButton");
		Assert.True(click.isPlaying);
		Assert.True(loading.active);
		Assert.Equal("Unlock", Application.loadedLevelName);
		foreach ((string button, string scene) in new[] { ("MenuButton", "Menu"), ("LevelsButton", "Levels"), ("MenuButton", "Menu"), ("PlayButton", "Levels") })
		{
			play("click " + button);
			Assert.Equal(scene, Application.loadedLevelName);
		}
	}

	[Fact]
	public void FinishedRewardedAdAddsFiftyAndASkippedOneNothing()
	{
		play("wait 5", "click WatchAdButton");
		Assert.Contains("Ad shown: rewardedVideoZone", output.ToString());
		Assert.Equal("50", text("scoreCount"));
		Advertisement.result = ShowResult.Skipped;
		play("click WatchAdButton");
		Assert.Equal("50", text("scoreCount"));
		// The reward is saved, so the menu reloads it.
		play("click LevelsButton", "click MenuButton", "wait 0.1");
		Assert.Equal("50", text("scoreCount"));
	}

	[Fact]
	public void LevelSelectShowsNumbersOfUnlockedLevelsAndLocksOfTheRest()
	{
		PlayerPrefs.SetInt("Level1Unlocked", 0);
		PlayerPrefs.SetInt("Level4Unlocked", 1);
		play("wait 5", "click LevelsButton", "wait 0.1");
		Assert.Equal(new[] { 1, 4 }, Enumerable.Range(1, 10).Where(i => find("L" + i + "Num") != null));
		Assert.Equal(new[] { 2, 3, 5, 6, 7, 8, 9, 10 }, Enumerable.Range(1, 10).Where(i => find("L" + i + "Lock") != null));
	}

	[Fact]
	public void UnlockedLevelButtonSavesTheBalanceAndStartsItsLevel()
	{
		int[] allowedTimes = { 20, 20, 13, 21, 20, 20, 18, 23, 17, 23 };
		for (int level = 1; level <= 10; level++)
		{
			PlayerPrefs.SetInt("Level" + level + "Unlocked", 1);
			Game.load("Levels");
			Boost.boostValue = level;
			play("click Level" + level + "Button");
			Assert.Equal("Loading", Application.loadedLevelName);
			Assert.Equal(allowedTimes[level - 1], GameController.allowedTime);
			// Exactly one of the ten LevelNActive statics, read by name, is true: that of the
			// clicked level.
			Assert.Equal(new[] { level }, Enumerable.Range(1, 10).Where(i => (bool)typeof(GameController).GetField("Level" + i + "Active").GetValue(null)));
			Assert.Equal(level, PlayerPrefs.GetInt("BoostValue"));
		}
	}

	[Fact]
	public void RaceSetsUpEachLevelAndCompletingItUnlocksTheNextOne()
	{
		// Arrows each level needs; the loop hits one short so the panel is still hidden, and the
		// last hit completes it.
		int[] checkpoints = { 9, 10, 10, 8, 3, 4, 8, 12, 5, 12 };
		PlayerPrefs.SetInt("CarSelect", 1);
		for (int level = 1; level <= 10; level++)
		{
			PlayerPrefs.SetInt("Level" + level + "Unlocked", 1);
			Game.load("Levels");
			play("click Level" + level + "Button", "wait 0.2");
			Assert.Null(find("car1"));
			Assert.NotNull(find("car2"));
			Assert.NotNull(find(level <= 7 ? "environment1" : "environment2"));
			Assert.Null(find(level <= 7 ? "environment2" : "environment1"));
			Assert.Equal(new[] { level }, Enumerable.Range(1, 10).Where(i => find("level" + i) != null));
			for (int i = 1; i < checkpoints[level - 1]; i++)
				play("hit Arrow");
			Assert.Null(find("replayPanel"));
			play("hit Arrow");
			Assert.Equal("LEVEL COMPLETE!", text("replayText"));
			Assert.Null(find("timer"));
			Assert.Equal(level < 10 ? 1 : 0, PlayerPrefs.GetInt("Level" + (level + 1) + "Unlocked"));
		}
		// The touch at 50,430 falls in quit's inset (0–100 by 380–480) and pauses the race at time
		// scale 0.
		play("touch 50,430,Began");
		Assert.Equal("PAUSED", text("replayText"));
		Assert.NotNull(find("quitA"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void BoostButtonUnderASecondFingerLightsAndReleasingItCutsTheSpeed()
	{
		PlayerPrefs.SetInt("BoostValue", 7);
		race(1);
		AudioSource sound = find("audioSpeedBoost").audio;
		Assert.Equal("7", text("boostValueText"));
		Assert.Equal(5, CarController.maxSpeed);
		Assert.Null(find("boostButton1"));
		// The first finger, at the screen's middle, misses the boost button; the second, at
		// 750,50, lies in its inset of 700–800 by 0–100.
		play("touch 400,240,Stationary 750,50,Began");
		Assert.NotNull(find("boostButton1"));
		Assert.Equal(25, CarController.maxSpeed);
		Assert.Equal(50, CarController.maxTorque);
		Assert.True(sound.isPlaying);
		// Stopping the sound by hand checks that a fresh Began while boost is already on doesn't
		// play it again.
		sound.Stop();
		play("touch 400,240,Stationary 750,50,Began");
		Assert.False(sound.isPlaying);
		play("touch 400,240,Stationary 750,50,Ended");
		Assert.Null(find("boostButton1"));
		Assert.Equal(5, CarController.maxSpeed);
		Assert.Null(find("trailL"));
		Assert.Null(find("trailR"));
		// Boost lasts only while the button is held.
		play("wait 0.1");
		Assert.Equal(5, CarController.maxSpeed);
		Assert.Null(find("trailL"));
		play("touch 400,240,Stationary 750,50,Began");
		Assert.Equal(25, CarController.maxSpeed);
		Assert.NotNull(find("trailL"));
		Assert.True(sound.isPlaying);
		play("touch 400,240,Ended 750,50,Stationary");
		Assert.Equal(5, CarController.maxSpeed);
		Assert.False(sound.isPlaying);
	}

	[Fact]
	public void ArrowsConesAndTiresEachDoTheirPart()
	{
		race(1);
		play("hit Arrow");
		Assert.Null(GameObject.FindWithTag("Arrow"));
		Assert.Equal(1, Boost.boostValue);
		Assert.Equal(1, Collect.checkpoint);
		Assert.NotNull(find("collectParticles(Clone)"));
		Assert.NotNull(find("boostAddText(Clone)"));
		Assert.True(find("AudioCollect").audio.isPlaying);
		play("hit Cone");
		Assert.Equal(1, GameController.nPenalty);
		Assert.True(find("AudioCone").audio.isPlaying);
		Assert.NotNull(find("penaltyText(Clone)"));
		// The penalty's start time is the game time of the hit's frame.
		Assert.Equal(Time.time, AnimFinished.startTimePenalty);
		Assert.False(find("AudioTyre").audio.isPlaying);
		play("hit Tire");
		Assert.True(find("AudioTyre").audio.isPlaying);
	}

	[Fact]
	public void PenaltyNoticeGoesSoonAfterTheConeHit()
	{
		race(1);
		// The notice is still there 0.3 s after the hit and gone by 0.6 s.
		play("hit Cone", "wait 0.3");
		Assert.NotNull(find("penaltyText(Clone)"));
		play("wait 0.3");
		Assert.Null(find("penaltyText(Clone)"));
	}

	[Fact]
	public void HelperShowsForFiveSecondsInLevelOneOnly()
	{
		race(1);
		// After 4.8 s of race the helper still shows; by 5.2 s it has gone.
		play("wait 4.8");
		Assert.NotNull(find("helper"));
		play("wait 0.4");
		Assert.Null(find("helper"));
		PlayerPrefs.SetInt("Level2Unlocked", 1);
		Game.load("Levels");
		play("click Level2Button", "wait 0.2");
		Assert.Null(find("helper"));
	}

	[Fact]
	public void GameButtonsSaveTheBalanceLoadAndMayShowAnInterstitialAfterFifteenSeconds()
	{
		race(1);
		AudioSource click = find("AudioClick").audio;
		play("hit Arrow", "click Replay");
		Assert.True(click.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("BoostValue"));
		Assert.Equal("Main", Application.loadedLevelName);
		// A fixed seed makes the interstitial draws repeat from run to run; the first 20 replays
		// come before fifteen seconds of game time, so no interstitial is shown.
		UnityEngine.Random.seed = 1;
		for (int i = 0; i < 20; i++)
			play("click Replay");
		Assert.DoesNotContain("defaultVideoAndPictureZone", output.ToString());
		play("wait 10");
		for (int i = 0; i < 20; i++)
			play("click Replay");
		// After wait 10 the clock is past fifteen seconds, so between 3 and 15 of the 20 replays
		// show one.
		Assert.InRange(Regex.Matches(output.ToString(), "Ad shown: defaultVideoAndPictureZone").Count, 3, 15);
		play("hit Arrow", "click Menu");
		// The arrow before Replay and this one give a balance of 2, saved by the Menu button.
		Assert.Equal(2, PlayerPrefs.GetInt("BoostValue"));
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void FuelShopAddsToTheSavedBalanceAndShowsIt()
	{
		play("wait 5", "click JetFuelButton");
		// Amounts are cumulative: 500, then 6000 more to 6500, then 199000 more to 205500.
		foreach ((string button, int fuel) in new[] { ("Consume1", 500), ("Consume2", 6500), ("Consume3", 205500) })
		{
			play("click " + button);
			Assert.Equal(fuel, PlayerPrefs.GetInt("BoostValue"));
			Assert.Equal("Current Fuel: " + fuel, text("currentFuel"));
		}
	}

	[Fact]
	public void WarehouseTurnsFifteenDegreesASecond()
	{
		play("wait 5");
		float before = find("warehouse").transform.eulerAngles.y;
		play("wait 2");
		// 2 s is 20 frames; at 15° a second that adds 30°, compared to three decimal places.
		Assert.Equal(before + 30, find("warehouse").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void ViewportCameraFollowsTheCornersSeenThroughTheMainCamera()
	{
		play("wait 5");
		Camera showroom = find("showroomCamera").GetComponent<Camera>();
		// The corners at (-1,0.5) and (1,-0.5) fall on pixels (160,360) and (640,120): 160/800 =
		// 0.2, 120/480 = 0.25, 480/800 = 0.6 and 240/480 = 0.5; half the world height between them
		// is 0.5.
		Assert.Equal(new Rect(0.2f, 0.25f, 0.6f, 0.5f), showroom.rect);
		Assert.Equal(0.5f, showroom.orthographicSize);
		// The top corner now maps to pixel y 480, so the height becomes (480 − 120)/480 = 0.75,
		// and half of the world height from −0.5 to 1 gives orthographicSize 0.75.
		find("topLeft").transform.position = new Vector3(-1, 1, 0);
		play("wait 0.1");
		Assert.Equal(new Rect(0.2f, 0.25f, 0.6f, 0.75f), showroom.rect);
		Assert.Equal(0.75f, showroom.orthographicSize);
	}

	// The rules that these rest on.

	[Fact]
	public void LockedLevelIsBoughtOnlyWhenTheBalanceCoversItsPrice()
	{
		PlayerPrefs.SetInt("BoostValue", 200);
		// 200 is short of level 4's price of 400, so the click changes nothing; level 3 then takes
		// the whole 200.
		play("wait 5", "click LevelsButton", "click Level4Button");
		Assert.Equal("Levels", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Level4Unlocked"));
		Assert.Equal(200, PlayerPrefs.GetInt("BoostValue"));
		Assert.Equal(200, Boost.boostValue);
		Assert.False(GameController.Level4Active);
		play("click Level3Button");
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("Level3Unlocked"));
		Assert.Equal(0, PlayerPrefs.GetInt("BoostValue"));
		Assert.True(GameController.Level3Active);
	}

	[Fact]
	public void PlayDoesNothingForCarTwoWhileItIsLocked()
	{
		play("wait 5", "click Car2Button", "click PlayButton");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(find("PlayButton").GetComponent<MenuButtonClick>().loading.active);
	}

	[Fact]
	public void TimerCountsDownAndEachConeTakesASecondOff()
	{
		race(1);
		// The race starts from 20 s; two cone hits take two more seconds off.
		Assert.Equal("00:20", text("timer"));
		play("wait 1.5");
		Assert.Equal("00:18", text("timer"));
		play("hit Cone", "hit Cone");
		Assert.Equal("00:16", text("timer"));
	}

	[Fact]
	public void OutOfTimeStopsGameTime()
	{
		race(1);
		// The 0.2 s of setup and 18.5 s leave time on the clock; the next second runs it out, and
		// after that deltaTime is zero, so time no longer moves.
		play("wait 18.5");
		Assert.Null(find("replayPanel"));
		play("wait 1");
		Assert.Equal("OUT OF TIME", text("replayText"));
		float stopped = Time.time;
		play("wait 1");
		Assert.Equal(stopped, Time.time);
	}

	[Fact]
	public void SecondConeHitKeepsTheFirstNoticeAlive()
	{
		race(1);
		play("hit Cone", "wait 0.2", "hit Cone", "wait 0.2");
		// The first notice, 0.4 s old, is still alive next to the second; 0.4 s more removes both.
		Assert.Equal(2, GameObject.scene.Count(o => o.name == "penaltyText(Clone)"));
		play("wait 0.4");
		Assert.Null(find("penaltyText(Clone)"));
	}

	[Fact]
	public void RewardedAdGivesNothingWhileTheServiceIsNotReady()
	{
		// Loading the Menu directly skips the Splash, so the ad service is never initialised and
		// isReady is false.
		Game.load("Menu");
		play("click WatchAdButton");
		Assert.DoesNotContain("Ad shown", output.ToString());
		Assert.Equal("0", text("scoreCount"));
	}
}
