/*
 * xUnit tests drive the game scripts through the Scenes helpers and the 1/64 s frame loop, then
 * check level changes, fade alpha, saved prefs, velocity, score and speeds. PlayerPrefs and the
 * static flags outlive each test, so the constructor clears them. Each scene helper replaces the
 * object list, which keeps earlier tests' objects from running. Time.time keeps growing across
 * tests, so every check measures relative time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Plyer_Control.IsbuttonTouch = PathDynamic.ispower = PathDynamic.ispowerBolt = false;
		BgScroller.bgsped = 0;
	}

	static Vector2 Velocity(Plyer_Control player) => player.GetComponent<Rigidbody2D>().velocity;
	static string Score(Plyer_Control player) => player.Score.GetComponent<Text>().text;

	[Fact]
	public void SplashLoadsPlaysFadesInAndLoadsMenuAfterSixSeconds()
	{
		PlayerPrefs.SetInt("count_Plays", 3);
		PlayerPrefs.SetInt(MySelectionController.NO_CHANCE_LEFT, 1);
		Scenes.Logo(false);
		Scenes.Run(1);
		// count_Plays comes back from prefs, while NO_CHANCE_LEFT reads 0 after the logo scene
		// starts.
		Assert.Equal((3, 0, 0.5f), (popup_OutOfMoves.count_Plays, PlayerPrefs.GetInt(MySelectionController.NO_CHANCE_LEFT), iTween.cameraFade.alpha));
		Scenes.Run(5);
		Assert.Equal((0f, "Logo"), (iTween.cameraFade.alpha, Application.loadedLevelName));
		// The menu loads on the frame after six full seconds.
		Engine.Frame();
		Assert.Equal("CarMenu", Application.loadedLevelName);
	}

	[Fact]
	public void DelPrefWipesSavedValuesBeforeLoadingPlays()
	{
		PlayerPrefs.SetInt("count_Plays", 3);
		Scenes.Logo(true);
		// delPref wipes prefs before the first frame reads them, so the saved 3 becomes 0.
		Engine.Frame();
		Assert.Equal(0, popup_OutOfMoves.count_Plays);
	}

	[Fact]
	public void SkipButtonLoadsMenuAtOnce()
	{
		// G switches level at once, without a frame.
		Scenes.Logo(false).G();
		Assert.Equal("CarMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FadeoutCoversViewWithBlackOverTwoSeconds()
	{
		Scenes.Fadeout();
		Scenes.Run(1);
		// Alpha of 0.5 at 1 s and 1 at 2 s fits one linear 2 s fade from 0 to 1.
		Assert.Equal(0.5f, iTween.cameraFade.alpha);
		Scenes.Run(1);
		Assert.Equal(1f, iTween.cameraFade.alpha);
	}

	[Fact]
	public void CarSetUpShowsSelectedCarTrailColourAndOneParticle()
	{
		PlayerPrefs.SetInt("CarSelect", 2);
		// Setting 9 first shows that the set-up resets the speed to 6.
		Plyer_Control.turnSpeed = 9;
		Plyer_Control player = Scenes.Game("Game");
		Engine.Frame();
		Assert.Equal((6f, "car 2"), (Plyer_Control.turnSpeed, player.shadow.GetComponent<SpriteRenderer>().sprite.name));
		// The stub's material indexer throws for a colour that was never set, so this also checks
		// that one was set.
		Assert.NotEqual(default, player.Trail.GetComponent<TrailRenderer>().material["_Color"]);
		Assert.Single(player.trailParticle, particle => particle.activeSelf);
	}

	[Fact]
	public void FirstTapStartsAndLaterTapsTurn()
	{
		// With timeScale 0 beforehand, the first tap must set it to 1.
		Time.timeScale = 0;
		Plyer_Control player = Scenes.Game("Game");
		Scenes.Tap(100);
		Assert.Equal((false, true, 1f, new Vector2(0, 6)), (player.tap.activeSelf, player.Score.activeSelf, Time.timeScale, Velocity(player)));
		Scenes.Tap(100);
		Scenes.Run(4);
		// The second tap is the first turn: velocity swings from (0, 6) to (6, 0), the score
		// reaches $1 and the car ends near -90 degrees.
		Assert.Equal(("$1", new Vector2(6, 0), 6f), (Score(player), Velocity(player), BgScroller.bgsped));
		Assert.Equal(-90, player.Car.transform.eulerAngles.z, 0.1);
		Assert.False(player.thumb.activeSelf || player.tapToTurn.activeSelf || player.Awesome.activeSelf || player.gotIt.activeSelf);
		Scenes.Tap(100);
		Assert.Equal(("$2", new Vector2(0, 6)), (Score(player), Velocity(player)));
		Scenes.Tap(100);
		// Reloading the level restarts the score at $0.
		player = Scenes.Game("Game");
		Scenes.Tap(100);
		Assert.Equal(("$0", new Vector2(0, 6)), (Score(player), Velocity(player)));
	}

	[Fact]
	public void EveryFifteenthTurnRaisesSpeedByHalfOverOneSecond()
	{
		Scenes.Game("Game");
		// This tap starts the run, so the loop counts turns from the next tap.
		Scenes.Tap(100);
		foreach (float speed in new[] { 6.5f, 7f })
		{
			for (int turn = 1; turn < 15; turn++) Scenes.Tap(100);
			Assert.Equal(speed - 0.5f, Plyer_Control.turnSpeed);
			Scenes.Tap(100);
			// Half a second into the one-second rise, the speed sits between 0.2 and 0.3 below its
			// target, for example 6.2–6.3 for 6.5.
			Assert.InRange(Plyer_Control.turnSpeed, speed - 0.3f, speed - 0.2f);
			Scenes.Run(1);
			Assert.Equal(speed, Plyer_Control.turnSpeed);
		}
	}

	[Fact]
	public void EveryTenthTurnTurnsCameraOverTwoSeconds()
	{
		Transform camera = Scenes.Game("Game").mainCam.transform;
		// The turn target is a whole angle, so z % 1 returns to 0 only when the rotation ends.
		camera.eulerAngles.z = 0.5f;
		for (int tap = 0; tap < 10; tap++) Scenes.Tap(100);
		Assert.Equal(0.5f, camera.eulerAngles.z);
		// The first tap started the run, so this eleventh tap is the tenth turn.
		Scenes.Tap(100);
		Scenes.Run(0.5f);
		Assert.NotEqual(0, camera.eulerAngles.z % 1);
		Scenes.Run(1);
		Assert.Equal(0, camera.eulerAngles.z % 1);
	}

	[Fact]
	public void HelpSceneTurnsAtSpeedFive()
	{
		Plyer_Control player = Scenes.Game("Help");
		Scenes.Tap(100);
		Scenes.Tap(100);
		Assert.Equal((new Vector2(5, 0), 5f, 5f), (Velocity(player), Plyer_Control.turnSpeed, BgScroller.bgsped));
	}

	[Fact]
	public void TapAfterTenPathsAndOverTenSecondsLoadsFirst()
	{
		PathDynamic path = Scenes.Game("Game").GetComponent<PathDynamic>();
		path.count = 10;
		PathDynamic.time = Time.time - 10;
		Scenes.Tap(100);
		path.count = 9;
		// A count of 9 keeps the level even with the time 10 s back; a count of 10 then loads
		// First.
		Scenes.Tap(100);
		Assert.Equal("Game", Application.loadedLevelName);
		path.count = 10;
		Scenes.Tap(100);
		Assert.Equal("First", Application.loadedLevelName);
	}

	[Fact]
	public void TapsInTopQuarterOrDuringBoltOrButtonDoNothingAndPowerUpKeepsBackground()
	{
		Plyer_Control player = Scenes.Game("Game");
		Scenes.Tap(100);
		// Screen height 1920 puts the top quarter at y 1440 and above, so 1440 is ignored while
		// 1439 counts.
		Scenes.Tap(1440);
		PathDynamic.ispowerBolt = true;
		Scenes.Tap(100);
		PathDynamic.ispowerBolt = false;
		Plyer_Control.IsbuttonTouch = true;
		Scenes.Tap(100);
		Plyer_Control.IsbuttonTouch = false;
		Assert.Equal("$0", Score(player));
		PathDynamic.ispower = true;
		Scenes.Tap(1439);
		Scenes.Tap(1440);
		// With ispower set, the turn still scores and turns, but the background speed stays 0.
		Assert.Equal(("$1", new Vector2(6, 0), 0f), (Score(player), Velocity(player), BgScroller.bgsped));
	}
}
