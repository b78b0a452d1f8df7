/*
 * Drives the game only through Program.Boot and the text commands given to Program.Do, such as
 * clicks, key and wheel input, waits, speed, ground, trigger and hit, then checks scene objects,
 * PlayerPrefs and printed lines. Every play runs inside Capture, which collects console output and
 * fails on any printed exception. Lookups then find components by object name, most of them on
 * MainCamera. Most tests enter through StartLevel, which presets progress, clicks a level on the
 * menu and waits before running the test's own commands, so later assertions depend on that order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the game as the example joins it: its scenes and its typed commands, from cleared
// PlayerPrefs. The engine is one world, so the tests run one at a time.
public class GameTests
{
	/// <summary>
	/// Command that puts the car on ground named Parking; with speed 0 before it, this starts the
	/// parking countdown.
	/// </summary>
	const string Park = "ground Parking";

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and no saved
	/// progress carries over from an earlier one.
	/// </summary>
	public GameTests() => PlayerPrefs.DeleteAll();

	// Runs the play and returns what it printed; a script's exception fails the test.
	static string Capture(Action play)
	{
		// Everything printed during the play goes here, including ad and scene lines and any
		// exception text.
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { play(); }
		finally { Console.SetOut(console); }
		// Script exceptions show up as printed text rather than as thrown errors, so the printed
		// output is checked for the word.
		Assert.DoesNotContain("Exception", output.ToString());
		// Carriage returns are stripped so expectations such as "scene Loading\nscene Level1"
		// match on any line-ending convention.
		return output.ToString().Replace("\r", "");
	}

	/// <summary>
	/// Commands run in order within one capture; each returns only its own output, so a test can
	/// inspect just the part after a step.
	/// </summary>
	static string Type(params string[] commands) => Capture(() => { foreach (string c in commands) Program.Do(c); });

	// Launches the game on the menu, then types the commands.
	static string Start(params string[] commands) => Capture(Program.Boot) + Type(commands);

	// Starts level n from the menu with the levels up to it unlocked, past its countdown.
	static string StartLevel(int n, params string[] commands)
	{
		// Without this "123456" entry the menu takes the first-run path and sets unlockLevel to 1,
		// as the first test shows; with it, the unlockLevel set next is kept.
		PlayerPrefs.SetInt("123456", 100);
		PlayerPrefs.SetInt("unlockLevel", n);
		// Clicking a level goes through the Loading scene; the countdown shows its images until
		// about 4 seconds, so 4.2 leaves the pedals enabled.
		return Start("click level" + n, "wait 4.2") + Type(commands);
	}

	/// <summary>
	/// Names may carry an index, as in "locks[0]" or "HighScore[1]", and are matched whole.
	/// </summary>
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static T OnCamera<T>() => Get<T>("MainCamera");
	/// <summary>
	/// Valid only in a level scene: MyCar is the index of the player's car in Level.UserCar, for
	/// example 2 on level 15.
	/// </summary>
	static CarDriver Car => OnCamera<Level>().UserCar[PlayerPrefs.GetInt("MyCar")].GetComponent<CarDriver>();
	static bool Playing(string sound) => Get<AudioSource>(sound).isPlaying;
	/// <summary>
	/// Escaping makes brackets and dots in the searched text match literally, so ad lines can be
	/// counted exactly.
	/// </summary>
	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	[Fact]
	public void MenuFirstRunUnlocksLevelOneShowsTheBannerAndPlaysMusic()
	{
		// On a first run from cleared PlayerPrefs, only level 1 is unlocked and its score shows 0.
		string shown = Start();
		Assert.Contains("ad: banner YOUR_BANNER_AD_UNIT_ID shows", shown);
		Assert.Equal(1, PlayerPrefs.GetInt("unlockLevel"));
		Assert.False(Get<RawImage>("locks[0]").enabled);
		Assert.True(Get<RawImage>("locks[1]").enabled);
		Assert.Equal("0", Get<Text>("HighScore[0]").text);
		Assert.True(Playing("BackGroundSound"));
	}

	[Fact]
	public void MenuKeepsProgressAndShowsScoresAndEarnedStars()
	{
		PlayerPrefs.SetInt("123456", 100);
		PlayerPrefs.SetInt("unlockLevel", 3);
		PlayerPrefs.SetInt("HighScore2", 640);
		PlayerPrefs.SetInt("StarScore2", 2);
		Start();
		Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
		Assert.False(Get<RawImage>("locks[2]").enabled);
		Assert.True(Get<RawImage>("locks[3]").enabled);
		Assert.Equal("640", Get<Text>("HighScore[1]").text);
		// StarScore2 of 2 fills the first two of the three stars for level 2; per-level UI indexes
		// are the level number minus one.
		Assert.Equal(new[] { "starT", "starT", "star3" }, GameObject.Find("StarsC[1]").GetComponentsInChildren<RawImage>().Select(s => s.texture.name));
	}

	[Fact]
	public void MenuButtonsAnimateAndArrowsHoldForTwoSeconds()
	{
		Start("click playclick");
		Assert.Equal("play", Get<Animation>("Play").clip);
		Assert.Equal("chooselevel", Get<Animation>("Chooselevel").clip);
		// The arrow and back buttons stay disabled for two seconds after a click, so the second
		// right click and the back click only print that they are not interactable.
		string held = Type("click rightclick", "click rightclick", "click backclick");
		Assert.Contains("rightclick is not interactable", held);
		Assert.Contains("backclick is not interactable", held);
		Assert.Equal("panel1left", Get<Animation>("left").clip);
		Type("wait 2", "click backclick");
		Assert.True(Get<Button>("rightclick").interactable);
		Assert.Equal("back", Get<Animation>("Play").clip);
		Assert.Equal("splash", Get<Animation>("Chooselevel").clip);
	}

	[Fact]
	public void LeftArrowFromTheLastPanelGoesBackToTheMiddleOne()
	{
		// Two rights with two-second pauses reach the last panel; the left then plays the clip
		// that returns to the middle one.
		Start("click rightclick", "wait 2", "click rightclick", "wait 2", "click leftclick", "wait 2");
		Assert.Equal("panel1right1", Get<Animation>("left").clip);
		Type("click rightclick");
		Assert.Equal("panel1left1", Get<Animation>("left").clip);
	}

	[Fact]
	public void LockedLevelOnlyClicksAndAnUnlockedOneLoadsThroughLoading()
	{
		// Level 2 is still locked on a first run, so the click only plays the button sound and
		// loads nothing.
		string locked = Start("click level2", "wait 0.1");
		Assert.DoesNotContain("scene Loading", locked);
		Assert.True(Playing("BTSound"));
		string shown = Type("click level1", "wait 0.1");
		Assert.Contains("scene Loading\nscene Level1", shown);
		// Loading a level stores its number in ParkingPlace, and PlayArea.NextL shows the same
		// level.
		Assert.Equal(1, PlayerPrefs.GetInt("ParkingPlace"));
		Assert.Equal(1, OnCamera<PlayArea>().NextL);
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		// Menu links and play-scene links open different addresses; rating from the play scene
		// also stores RateUs as 1.
		string menu = Start("click moregameclick", "click rateusclick", "click PrivacyPolicyClick");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=example+studio", menu);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.", menu);
		Assert.Contains("open http://games.example/Example_Studio_Privacy_policy.php", menu);
		string play = Type("click level1", "wait 0.1", "click moregameclick", "click rateusclick");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", play);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.examplestudio.", play);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
	}

	[Fact]
	public void LevelSetsUpItsCarSpotCheckpointsTimesAndControls()
	{
		PlayerPrefs.SetInt("HighScore15", 500);
		PlayerPrefs.SetInt("BestTime15", 65);
		// Controller 2 is button steering: the left and right buttons are shown and the wheel is
		// hidden.
		PlayerPrefs.SetInt("Controller", 2);
		StartLevel(15);
		Level level = OnCamera<Level>();
		PlayArea area = OnCamera<PlayArea>();
		Assert.Equal(2, PlayerPrefs.GetInt("MyCar"));
		// Vectors are compared as their printed text, which rounds to two decimals, instead of
		// exact floats.
		Assert.Equal("(-69.65, 2.97, -264.76)", level.UserCar[2].position.ToString());
		Assert.Equal("(1, 0, 0)", level.UserCar[2].right.ToString());
		Assert.True(level.ParkPoints[14].activeSelf);
		Assert.False(level.ParkPoints[0].activeSelf);
		Assert.False(level.Level1[0].gameObject.activeSelf);
		// Level 15 keeps only its own checkpoint set active, with its first two point colliders
		// live.
		Assert.Equal(new[] { "point1", "point2" }, level.Level1[14].GetComponentsInChildren<Collider>().Select(c => c.gameObject.name));
		Assert.Equal("05", level.checkPoints.text);
		Assert.Equal("01:28", area.targetTime.text);
		Assert.Equal("01:28", OnCamera<GameOver>().TargetTime.text);
		Assert.Equal("500", area.Highscore.text);
		// BestTime15 of 65 seconds prints as "01:05", and level 15's target time prints as
		// "01:28".
		Assert.Equal("01:05", area.BestTime.text);
		Assert.Equal(180, OnCamera<Timer>().scoreL);
		Assert.Equal("LevelChangeNo[14]", area.LevelNoLevelCompleted.texture.name);
		Assert.True(area.Left.enabled && area.Right.enabled);
		Assert.False(area.Wheel.enabled);
	}

	[Fact]
	public void EngineOverridesChangeTheCarTheLevelDrives()
	{
		StartLevel(15);
		CarDriver[] cars = OnCamera<Level>().UserCar.Select(c => c.GetComponent<CarDriver>()).ToArray();
		// Tuples compare both values in one assertion: car 2 takes the level's engine override
		// while car 1 keeps 300 and 300.
		Assert.Equal((24f, 39), (cars[2].maxTroque, cars[2].topSpeed));
		Assert.Equal((300f, 300), (cars[1].maxTroque, cars[1].topSpeed));
	}

	[Fact]
	public void CountdownShowsThreeImagesThenThePedalsAndTheTimerCounts()
	{
		Start("click level1", "wait 0.1");
		Level level = OnCamera<Level>();
		Type("wait 1");
		Assert.Equal("GoTime[0]", level.go.texture.name);
		Type("wait 2");
		Assert.Equal("GoTime[2]", level.go.texture.name);
		Assert.False(level.gas.enabled);
		Type("wait 1");
		Assert.False(level.go.enabled);
		Assert.True(level.gas.enabled && level.brack.enabled);
		Type("wait 3");
		// After 3 seconds of play the timer shows 3 and the level-1 score base has gone from its
		// start to 137.
		Assert.Equal(3, OnCamera<Timer>().i);
		Assert.Equal(137, OnCamera<Timer>().scoreL);
	}

	[Fact]
	public void UpKeyDrivesAlongTheHeadingAndEnginePitchFollowsSpeed()
	{
		StartLevel(1, "key up down", "speed 5", "wait 0.1");
		CarDriver car = Car;
		Assert.Equal(300, car.RearLeftWheel.motorTorque);
		// The push is the car's right vector times the motor torque, so the car's heading is
		// transform.right, not forward.
		Assert.Equal((car.transform.right * 300).ToString(), car.rb.addedForce.ToString());
		// The speed command's 5 reads back as 18, which is 5 × 3.6; pitch is the whole part over
		// 300, 18 / 300 = 0.06.
		Assert.Equal(18, car.speed, 3);
		Assert.Equal((int)car.speed / 300f, Get<AudioSource>("EngineSound").pitch);
	}

	[Fact]
	public void ReverseBrakesWhileRollingForwardThenPushesBackAlongTheHeading()
	{
		// While the car still rolls forward at 2, the reverse key brakes the front wheels at 50
		// and gives no motor torque.
		StartLevel(1, "key down down", "speed 2", "wait 0.1");
		CarDriver car = Car;
		Assert.Equal(50, car.FrontLeftWheel.brakeTorque);
		Assert.Equal(0, car.RearLeftWheel.motorTorque);
		Type("speed -1", "wait 0.1");
		// Once rolling backward, reverse gives -150, half the forward torque, and the push points
		// along -right.
		Assert.Equal(-150, car.RearLeftWheel.motorTorque);
		Assert.Equal((car.transform.right * -150).ToString(), car.rb.addedForce.ToString());
	}

	[Fact]
	public void NoTorquePastTopSpeedAndTheBrakeButtonHoldsTheRearWheels()
	{
		// At speed 100 no torque is applied and the rear wheels keep a brake of 30.
		StartLevel(1, "key up down", "speed 100", "wait 0.1");
		CarDriver car = Car;
		Assert.Equal(0, car.RearLeftWheel.motorTorque);
		Assert.Equal(30, car.RearLeftWheel.brakeTorque);
		Type("speed 5", "click touchDownBack", "wait 0.1");
		// The brake button puts 50 on the rear wheels only, while the front wheels still drive at
		// 300.
		Assert.Equal(50, car.RearLeftWheel.brakeTorque);
		Assert.Equal(0, car.FrontLeftWheel.brakeTorque);
		Assert.Equal(300, car.FrontLeftWheel.motorTorque);
	}

	[Fact]
	public void ReverseButtonTurnsThePedal()
	{
		// ReverseClick flips the gas pedal's direction; the pedal's pivot moves between 1.1 and
		// -0.3 to show which way it drives.
		StartLevel(1, "click ReverseClick", "click touchDownForword", "wait 0.1");
		Assert.Equal(-150, Car.RearLeftWheel.motorTorque);
		Assert.Equal(1.1f, OnCamera<Level>().gas.rectTransform.pivot.y);
		// The pedal is released before reverse is switched back, so the next press drives forward
		// at 300.
		Type("click touchUpForword", "click ReverseClick", "click touchDownForword", "wait 0.1");
		Assert.Equal(300, Car.RearLeftWheel.motorTorque);
		Assert.Equal(-0.3f, OnCamera<Level>().gas.rectTransform.pivot.y);
	}

	[Fact]
	public void EachSteeringControlSteersAndTheChoiceIsSaved()
	{
		// Choosing a control saves it at once: buttons are 2, tilt 1 and wheel 3; full left on
		// buttons steers -30.
		StartLevel(1, "click ButtonsClick", "key left down", "wait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("Controller"));
		Assert.Equal(-30, Car.FrontLeftWheel.steerAngle);
		Type("key left up", "click TiltClick", "tilt 0.5", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("Controller"));
		// At the default sensitivity a tilt of 0.5 steers 25, half of the tilt angle of 50.
		Assert.Equal(25, Car.FrontRightWheel.steerAngle);
		Type("click WheelClick", "wheel -90", "wait 0.1");
		Assert.Equal(3, PlayerPrefs.GetInt("Controller"));
		Assert.True(OnCamera<PlayArea>().Wheel.enabled);
		// The wheel angle as a share of 350, times 50: -90 gives about -12.86.
		Assert.Equal(-90f / 350 * 50, Car.FrontLeftWheel.steerAngle, 3);
	}

	[Fact]
	public void ButtonSteeringNarrowsWithSpeed()
	{
		StartLevel(1, "click ButtonsClick", "key right down", "speed 15", "wait 0.1");
		// At speed 15 full right on the buttons steers 26.5 instead of the 30 seen at rest.
		Assert.Equal(26.5f, Car.FrontLeftWheel.steerAngle, 3);
	}

	[Fact]
	public void WheelStopsAtItsMaximumAndTurnsBackWhenLetGo()
	{
		// Turning the wheel to 400, past its maximum, steers only the full 50 and sets rightCheck.
		StartLevel(1, "wheel 400", "wait 0.1");
		Assert.Equal(50, Car.FrontLeftWheel.steerAngle, 3);
		Assert.True(Car.rightCheck);
		// After release the wheel returns within a second, leaving no steer and clearing
		// rightCheck.
		Type("wheel release", "wait 1");
		Assert.Equal(0, Car.FrontLeftWheel.steerAngle);
		Assert.False(Car.rightCheck);
	}

	[Fact]
	public void SensitivityStepsLightTheSegmentsAndSetTheCar()
	{
		// From the default level of 4, one right step gives 5, lights segment 5 and raises the
		// wheel maximum to 355 and the tilt angle to 52.
		StartLevel(1, "click RightClickSensivity");
		PlayArea area = OnCamera<PlayArea>();
		Assert.Equal(5, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal("SensivityOnT", area.SensivityR[5].texture.name);
		Assert.Equal(355, OnCamera<SteeringWheel>().maximumSteeringAngle);
		Assert.Equal(52, Car.tiltangle);
		// Two left steps from 5 give 3, turn segment 4 off and set 340 and 48.
		Type("click LeftClickSensivity", "click LeftClickSensivity");
		Assert.Equal(3, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal("SensivityOffT", area.SensivityR[4].texture.name);
		Assert.Equal(340, OnCamera<SteeringWheel>().maximumSteeringAngle);
		Assert.Equal(48, Car.tiltangle);
	}

	[Fact]
	public void SensitivityStopsAtBothEnds()
	{
		// With FirstTimeSensivity preset, the stored level 6 stays; a right click from 6 leaves it
		// at 6 with every segment lit.
		PlayerPrefs.SetInt("FirstTimeSensivity", 50);
		PlayerPrefs.SetInt("Sensivity", 6);
		StartLevel(1, "click RightClickSensivity");
		Assert.Equal(6, PlayerPrefs.GetInt("Sensivity"));
		Assert.All(OnCamera<PlayArea>().SensivityR, s => Assert.Equal("SensivityOnT", s.texture.name));
		// Seven left steps from 6 stop at 0; segment 0 stays lit and the wheel maximum is 320.
		Type(Enumerable.Repeat("click LeftClickSensivity", 7).ToArray());
		Assert.Equal(0, PlayerPrefs.GetInt("Sensivity"));
		Assert.Equal("SensivityOnT", OnCamera<PlayArea>().SensivityR[0].texture.name);
		Assert.Equal(320, OnCamera<SteeringWheel>().maximumSteeringAngle);
	}

	[Fact]
	public void DrivingIntoACheckpointCollectsItAndShowsTheNext()
	{
		// Each checkpoint trigger raises the count, plays the bar clip and sound, and moves the
		// live colliders on to the next pair.
		StartLevel(1, "trigger Particle");
		PlayArea area = OnCamera<PlayArea>();
		Assert.Equal("01", area.CollectedPoints.text);
		Assert.Equal("pointbar", area.CheckPointCollected.clip);
		Assert.True(Playing("PointCollectSound"));
		Assert.Equal(new[] { "point2", "point3" }, OnCamera<Level>().Level1[0].GetComponentsInChildren<Collider>().Select(c => c.gameObject.name));
		Type("trigger Particle");
		Assert.Equal("02", area.CollectedPoints.text);
	}

	[Fact]
	public void ZoneTriggersSwitchTheGroundCheckAndCameraHeight()
	{
		StartLevel(13);
		Assert.Equal(1.3f, OnCamera<CarCamera>().height);
		// Zone triggers on level 13 set the car's xyz flag and move the follow camera from 1.3 to
		// 0.8, then to 1.6 on L18.
		Type("trigger L13", "wait 0.1");
		Assert.True(Car.xyz[0]);
		Assert.Equal(0.8f, OnCamera<CarCamera>().height);
		Type("trigger L18", "wait 0.1");
		Assert.Equal(1.6f, OnCamera<CarCamera>().height);
	}

	[Fact]
	public void CrashFailsTheLevelOnce()
	{
		// A side-bar hit shows the crash image and lifts the follow camera to height 100 with
		// speed 0.02.
		StartLevel(1, "hit SideBar");
		PlayArea area = OnCamera<PlayArea>();
		Assert.True(area.Crash.enabled);
		Assert.Equal("crash", area.Crash.animation.clip);
		Assert.Equal((100f, 0.02f), (OnCamera<CarCamera>().height, OnCamera<CarCamera>().speed));
		Assert.True(Playing("crashed"));
		// About 2 seconds after the crash the failed alert replaces the crash image.
		Type("wait 2.1");
		Assert.True(area.levelfailedalert.enabled);
		Assert.False(area.Crash.enabled);
		// A later hit after the failure shows no second interstitial and leaves the game frozen at
		// time scale 0.
		string after = Type("wait 2.3", "hit hit", "wait 1");
		Assert.Equal(1, Count(after, "ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
		Assert.Equal(0, Time.timeScale);
		Assert.False(area.Crash.enabled);
	}

	// Level 5 always checks the road; level 17 checks it until its L7 zone.
	[Theory]
	[InlineData(5)]
	[InlineData(17)]
	public void TenSecondsOffTheRoadFailsWhereTheLevelChecksIt(int level)
	{
		// failed123 is still true at 9.9 seconds off the road and turns false by 10.1.
		StartLevel(level, "ground none", "wait 9.9");
		Assert.True(OnCamera<PlayArea>().failed123);
		Type("wait 0.2");
		Assert.False(OnCamera<PlayArea>().failed123);
	}

	[Fact]
	public void BackOnTheRoadCancelsTheCountdown()
	{
		// Five seconds off, then back on the road: six more seconds pass and failed123 stays true,
		// so the count restarted.
		StartLevel(5, "ground none", "wait 5", "ground Road", "wait 6");
		Assert.True(OnCamera<PlayArea>().failed123);
	}

	[Fact]
	public void GroundFailsOnlyInsideTheLevelsZone()
	{
		// On level 2 a ground hit leaves failed123 true until the L2 trigger; after it, the same
		// hit turns it false.
		StartLevel(2, "hit Ground");
		Assert.True(OnCamera<PlayArea>().failed123);
		Type("trigger L2", "hit Ground");
		Assert.False(OnCamera<PlayArea>().failed123);
	}

	[Fact]
	public void TheL10TriggerFailsLevel10()
	{
		// On level 10 the L10 trigger turns failed123 false.
		StartLevel(10, "trigger L10");
		Assert.False(OnCamera<PlayArea>().failed123);
	}

	[Fact]
	public void StoppingOnTheSpotFinishesTheLevelAfterFourSeconds()
	{
		// Stopped on the spot, the parking bar appears at 2 seconds and the result only after
		// about 4.
		StartLevel(1, "speed 0", Park, "wait 2");
		CarParking parking = OnCamera<CarParking>();
		Assert.True(parking.parkingbarshow.activeSelf);
		Assert.False(OnCamera<GameOver>().levelcompleted.enabled);
		Type("wait 2.1");
		Assert.True(OnCamera<GameOver>().levelcompleted.enabled);
		Assert.False(parking.parkingbarshow.activeSelf);
		// Finishing level 1 unlocks level 2, sets ParkingPlace to 2 and stops the timer.
		Assert.Equal(2, PlayerPrefs.GetInt("unlockLevel"));
		Assert.Equal(2, PlayerPrefs.GetInt("ParkingPlace"));
		int time = OnCamera<Timer>().i;
		Type("wait 1");
		Assert.Equal(time, OnCamera<Timer>().i);
	}

	[Fact]
	public void MovingOffTheSpotCancelsParking()
	{
		// Moving at speed 1 hides the bar and resets health to 100, so the level never completes.
		StartLevel(1, "speed 0", Park, "wait 2", "speed 1", "wait 3");
		Assert.False(OnCamera<CarParking>().parkingbarshow.activeSelf);
		Assert.Equal(100, OnCamera<CarParking>().health);
		Assert.False(OnCamera<GameOver>().levelcompleted.enabled);
	}

	[Fact]
	public void ResultsRecordTimeScoreAndStars()
	{
		StartLevel(1, "wait 3", "speed 0", Park, "wait 4.1");
		GameOver results = OnCamera<GameOver>();
		int time = results.scoresecond;
		// The run lasts under 10 seconds, so the time prints as "00:0" and one digit.
		Assert.Equal("00:0" + time, results.YourTime.text);
		Assert.Equal(time, PlayerPrefs.GetInt("BestTime1"));
		// The expected score is 56 × scoreL / 2 in integer arithmetic, times 2.05, then truncated.
		Assert.Equal((int)(56 * OnCamera<Timer>().scoreL / 2 * 2.05f), PlayerPrefs.GetInt("HighScore1"));
		Assert.Equal(3, PlayerPrefs.GetInt("StarScore1"));
		Assert.Equal("Excellent", results.LevelName.texture.name);
		Assert.Equal("welldone", results.levelcompleteA.clip);
		// About 4 seconds after the result an interstitial shows, the game freezes, and the stars,
		// records and sound follow.
		string after = Type("wait 4.2");
		Assert.Contains("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows", after);
		Assert.Equal(0, Time.timeScale);
		Assert.All(results.stars, s => Assert.Equal("starsT", s.texture.name));
		Assert.Equal(PlayerPrefs.GetInt("HighScore1").ToString(), results.HighScore.text);
		Assert.Equal("00:0" + time, results.BestTime.text);
		Assert.True(Playing("Excellent"));
	}

	[Fact]
	public void ResultsKeepTheBestRecords()
	{
		// With FirstBestTime1 preset, the stored records stand: a 31-second run earns 2 stars and
		// "WellDone" but beats none of them.
		PlayerPrefs.SetInt("FirstBestTime1", 50);
		PlayerPrefs.SetInt("BestTime1", 1);
		PlayerPrefs.SetInt("HighScore1", 99999);
		PlayerPrefs.SetInt("StarScore1", 3);
		StartLevel(1, "wait 31", "speed 0", Park, "wait 4.1");
		Assert.Equal(2, PlayerPrefs.GetInt("Stars"));
		Assert.Equal("WellDone", OnCamera<GameOver>().LevelName.texture.name);
		Assert.Equal(1, PlayerPrefs.GetInt("BestTime1"));
		Assert.Equal(99999, PlayerPrefs.GetInt("HighScore1"));
		Assert.Equal(3, PlayerPrefs.GetInt("StarScore1"));
	}

	[Fact]
	public void ASlowRunEarnsOneStarAndTheLeastScore()
	{
		// A 140-second run gets 1 star and the least score: 56 / 2 is 28, times 2.05 is 57.4, kept
		// as 57.
		StartLevel(1, "wait 140", "speed 0", Park, "wait 4.1");
		Assert.Equal(1, PlayerPrefs.GetInt("StarScore1"));
		Assert.Equal((int)(56 / 2 * 2.05f), PlayerPrefs.GetInt("HighScore1"));
		Assert.True(Playing("Good"));
	}

	[Fact]
	public void AfterALevelNextRestartAndHomeGoWhereTheySay()
	{
		// RateUs of 1 skips the rate prompt, so NextLevelClick loads level 2 at once and sets the
		// time scale back to 1.
		PlayerPrefs.SetInt("RateUs", 1);
		StartLevel(1, "speed 0", Park, "wait 4.2", "click NextLevelClick", "wait 0.1");
		Assert.Equal(2, OnCamera<PlayArea>().NextL);
		Assert.Equal(1, Time.timeScale);
		Type("click RestartClick", "wait 0.1");
		Assert.Equal(2, OnCamera<PlayArea>().NextL);
		Type("click HomeClick", "wait 0.1");
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void RetryReplaysTheFinishedLevel()
	{
		// 8.5 seconds passes the result screen and its interstitial; Retry then reloads level 1
		// running at normal speed.
		StartLevel(1, "speed 0", Park, "wait 8.5", "click RetryClick", "wait 0.1");
		Assert.Equal(1, OnCamera<PlayArea>().NextL);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SelectLevelOpensTheMenuOnTheLevelPanel()
	{
		// Select level shows an interstitial and opens the menu with the level panel slid in and
		// Play moved aside.
		string shown = StartLevel(1, "click selectlevelclick", "wait 0.1");
		Assert.Contains("ad: interstitial", shown);
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
		Assert.Equal(0, Get<RectTransform>("PanelChooselevel").offsetMin.x);
		Assert.Equal(1.5f, Get<RectTransform>("Play").pivot.x);
		// SelectLevel is back to 0 after use, so a fresh start shows the panel at its usual offset
		// of 1032.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
		Start();
		Assert.Equal(1032, Get<RectTransform>("PanelChooselevel").offsetMin.x);
	}

	[Fact]
	public void RatePromptGoesBackWhereItWasOpened()
	{
		// From the failed alert, rateclick opens the rate prompt, and "maybe" returns to the alert
		// it came from.
		StartLevel(1, "hit SideBar", "wait 4.5", "click rateclick");
		PlayArea area = OnCamera<PlayArea>();
		Assert.True(area.ratealert.enabled);
		Assert.False(area.levelfailedalert.enabled);
		Type("click ratemaybeclick");
		Assert.True(area.levelfailedalert.enabled);
		Assert.False(area.ratealert.enabled);
		// With RateUs still 0, leaving through home shows the prompt again; "don't show again"
		// saves RateUs and then goes home.
		Type("click failedhomeclick");
		Assert.True(area.ratealert.enabled);
		Type("click dontshowagainclick", "wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RatePromptFromNextLevelGoesOnToTheNextLevel()
	{
		StartLevel(1, "speed 0", Park, "wait 4.2", "click NextLevelClick");
		Assert.True(OnCamera<PlayArea>().ratealert.enabled);
		Assert.False(OnCamera<GameOver>().levelcompleted.enabled);
		Type("click ratemaybeclick", "wait 0.1");
		Assert.Equal(2, OnCamera<PlayArea>().NextL);
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
	}

	[Fact]
	public void PauseFreezesTheGameAndHoldsTheTimerUntilResume()
	{
		// The pause alert and clip start at once, but the time scale drops to 0 only between 0.2
		// and 0.3 seconds.
		StartLevel(1, "wait 1", "click PauseClick", "wait 0.2");
		PlayArea area = OnCamera<PlayArea>();
		Assert.True(area.optionlalert.enabled);
		Assert.Equal("pause", area.pause.clip);
		Assert.Equal(1, Time.timeScale);
		Type("wait 0.1");
		Assert.Equal(0, Time.timeScale);
		int time = OnCamera<Timer>().i;
		Type("wait 3");
		Assert.Equal(time, OnCamera<Timer>().i);
		// After resuming, the timer gains exactly one second more, so none of the paused time is
		// counted.
		Type("click ResumeClick", "wait 0.3");
		Assert.False(area.optionlalert.enabled);
		Assert.Equal(1, Time.timeScale);
		Type("wait 1");
		Assert.Equal(time + 1, OnCamera<Timer>().i);
	}

	[Fact]
	public void SoundSwitchIsKeptBetweenScenesAndRuns()
	{
		StartLevel(1);
		// Exactly one of the three play-area tracks plays; Playing serves directly as the count's
		// predicate.
		Assert.Equal(1, new[] { "playarea1", "playarea2", "playarea3" }.Count(Playing));
		Type("click musicOnOff");
		Assert.False(Playing("EngineSound"));
		Assert.Equal("SoundOff", OnCamera<PlayArea>().Sound.texture.name);
		// The sound switch survives going home and a fresh boot, since PlayerPrefs are cleared
		// only when a test starts.
		Type("click HomeClick", "wait 0.1");
		Assert.False(Playing("BackGroundSound"));
		Start("click level1", "wait 0.1");
		Assert.False(Playing("EngineSound"));
		Assert.Equal("SoundOff", OnCamera<PlayArea>().Sound.texture.name);
		Type("click musicOnOff");
		Assert.True(Playing("EngineSound"));
	}

	[Fact]
	public void CameraViewsSetTheFollowCamera()
	{
		// The point1 view uses angle 0, height 6 and distance 1, so the camera sits 1 along the
		// car's heading and 6 above it.
		StartLevel(1, "click point1", "wait 2");
		CarCamera view = OnCamera<CarCamera>();
		Transform car = Car.transform;
		Assert.Equal((0f, 6f, 1f), (view.angle, view.height, view.distance));
		Assert.Equal("CameraOn", OnCamera<PlayArea>().Point[1].texture.name);
		Assert.Equal("CameraOff", OnCamera<PlayArea>().Point[5].texture.name);
		Assert.True((view.transform.position - (car.position + car.right + Vector3.up * 6)).magnitude < 0.01f);
		Type("click point0", "wait 3");
		// The point0 view puts the camera 4 behind the car along its heading and 1.6 above it.
		Assert.True((view.transform.position - (car.position - car.right * 4 + Vector3.up * 1.6f)).magnitude < 0.01f);
		// Point4 switches on the first extra camera; point5 switches it off and restores the view
		// of angle 0, height 1.6 and distance 4.
		Type("click point4");
		Assert.True(OnCamera<PlayArea>().cameras[0].enabled);
		Type("click point5");
		Assert.False(OnCamera<PlayArea>().cameras[0].enabled);
		Assert.Equal((0f, 1.6f, 4f), (view.angle, view.height, view.distance));
	}

	[Fact]
	public void AdsAreKeptAcrossScenesAndAShownInterstitialIsRequestedAgain()
	{
		PlayerPrefs.SetInt("RateUs", 1);
		// Two levels finished in a row load the interstitial once but show it twice, with no "not
		// ready" message and only one "Add" object.
		string shown = StartLevel(1, "speed 0", Park, "wait 8.5", "click NextLevelClick", "wait 0.1", "speed 0", Park, "wait 8.5");
		Assert.Equal(1, Count(shown, "HandleAdLoaded event received"));
		Assert.Equal(2, Count(shown, "ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shows"));
		Assert.DoesNotContain("Interstitial is not ready yet.", shown);
		Assert.Single(Engine.objects, g => g.name == "Add");
	}

	[Fact]
	public void BackgroundFillsAndButtonScalesWithTheScreen()
	{
		// The background always takes the screen size, while the Play button goes from 300 by 120
		// at 2064 by 900 to 200 by 80 at 1032 by 1200.
		Start("screen 2064 900", "wait 0.1");
		Assert.Equal("(2064, 900)", Get<RectTransform>("Background").sizeDelta.ToString());
		Assert.Equal("(300, 120)", Get<RectTransform>("Play").sizeDelta.ToString());
		Type("screen 1032 1200", "wait 0.1");
		Assert.Equal("(200, 80)", Get<RectTransform>("Play").sizeDelta.ToString());
		// The test ends with the screen at 1032 by 600, which nothing in this class resets
		// otherwise.
		Type("screen 1032 600");
	}
}
