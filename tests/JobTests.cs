/*
 * Drives the game through Host.Run lines and checks engine state, the GUI records and saved prefs.
 * A wait of s seconds becomes Math.Round(s*60) frames of 1/60 s, so "wait 0.05" is 3 frames and
 * "wait 0.017" is 1. The helpers see only active objects. Parallel runs are off because Engine,
 * Time, GUI and PlayerPrefs are static state shared by every test.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job, then the rules they rest on: the game started by the example host, played by its input lines.
public class JobTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts here. GetTempFileName creates
	/// an empty file, so prefs start with no keys, and Host.Start resets the engine and reloads
	/// prefs from that path.
	/// </summary>
	public JobTests (){
		PlayerPrefs.path = Path.GetTempFileName();
		Host.Start();
	}

	static void Play (params string[] lines){ foreach (var line in lines) Host.Run(line); }
	/// <summary>
	/// Each record ends with a space and the drawn text or texture name, so Drew("5") matches a
	/// label "5" but not "15".
	/// </summary>
	static bool Drew (string text){ return Engine.drawn.Any(d => d.EndsWith(" " + text)); }
	static T Find<T> (){ return (T)(object)Object.FindObjectOfType(typeof(T)); }
	static StartUpSoundController_Script Sound { get { return Find<StartUpSoundController_Script>(); } }
	static Transform Bike { get { return GameObject.Find("bike").transform; } }
	/// <summary>
	/// The prefabs' pivots were dropped from Engine.objects, and the tunnels come before any copy
	/// in that list, so this finds the active tunnel's pivot.
	/// </summary>
	static Transform Pivot { get { return GameObject.FindGameObjectWithTag("tunnels").transform; } }
	/// <summary>
	/// Instantiate keeps the original name and the prefab originals are gone from Engine.objects,
	/// so only copies made in play count; the parent check leaves out their pivots.
	/// </summary>
	static GameObject[] Copies { get { return Engine.objects.Where(o => o.name.StartsWith("tunnelPrefab") && o.transform.parent == null).ToArray(); } }

	[Fact]
	public void LaunchPlaysMenuMusicAtSavedVolumesAndStaysThroughLoads (){
		Assert.Equal("mainMenuScene", Engine.level);
		Assert.True(Sound.bgMusic.isPlaying && Sound.bgMusic.loop);
		Assert.Equal("bgMusic_MenuClip", Sound.bgMusic.clip.name);
		Assert.Equal(new[]{ 0.5f, 0.5f, 0.5f }, new[]{ Sound.bgMusic.volume, StartUpSoundController_Script.buttonSound.volume, StartUpSoundController_Script.hurdlesSound.volume });
		PlayerPrefs.SetFloat("soundVolume", 0.2f);
		PlayerPrefs.SetFloat("FXVolume", 0.1f);
		// Host.Start reloads prefs from the file these two Set calls just wrote.
		Host.Start();
		Assert.Equal(new[]{ 0.2f, 0.1f, 0.1f }, new[]{ Sound.bgMusic.volume, StartUpSoundController_Script.buttonSound.volume, StartUpSoundController_Script.hurdlesSound.volume });
		Play("load settingsScene", "load gamePlayScene", "wait 0.1", "load gameOverScene");
		// Load drops every object whose root is not kept, and no later level builds a sound
		// controller, so it must have been kept by DontDestroyOnLoad.
		Assert.NotNull(Sound);
	}

	[Fact]
	public void SettingsButtonsMoveBarsAndVolumesAndAreKept (){
		// Screen is 1024x768, so the GUI scale is 1 and clicks land on the scripts' own
		// coordinates.
		Play("load settingsScene", "click 500 430", "click 500 350", "click 900 350");
		var settings = Find<settingSoundVolumeController_Script>();
		// A click at x 500 takes 30 off a bar and 0.05 off its volume (300 and 0.5 to 270 and
		// 0.45); the click at 900 restores the effects bar.
		Assert.Equal((270, 300), (settings.progressBarWidth_Sound, settings.progressBarWidth_FX));
		Assert.Equal(0.45f, Sound.bgMusic.volume, 3);
		Assert.Equal(0.5f, StartUpSoundController_Script.buttonSound.volume, 3);
		Assert.Equal(3, StartUpSoundController_Script.buttonSound.oneShots.Count);
		Host.Start();
		Play("load settingsScene", "wait 0.05");
		Assert.Equal(270, Find<settingSoundVolumeController_Script>().progressBarWidth_Sound);
		Assert.Equal(0.45f, Sound.bgMusic.volume, 3);
		Play("click 40 700");
		Assert.Equal("mainMenuScene", Engine.level);
		Play("load settingsScene", "wait 0.05", "key Escape");
		Assert.Equal("mainMenuScene", Engine.level);
	}

	[Fact]
	public void SettingsBarsAndVolumesStopAtBothEnds (){
		Play("load settingsScene", "click 900 430");
		var settings = Find<settingSoundVolumeController_Script>();
		Assert.Equal(300, settings.progressBarWidth_Sound);
		Assert.Equal(0.5f, Sound.bgMusic.volume);
		// At 30 a click, ten clicks empty the bar; twelve show it stays at 0.
		for (int i = 0; i < 12; i++) Play("click 500 350");
		Assert.Equal(0, settings.progressBarWidth_FX);
		Assert.Equal(0, StartUpSoundController_Script.hurdlesSound.volume);
		Assert.Equal(0, PlayerPrefs.GetFloat("FXVolume"));
	}

	[Fact]
	public void RaceClockCountsDownThenRunsOutIntoGameOver (){
		Play("set isInTimeMode 1", "load gamePlayScene", "wait 0.5");
		Assert.True(Drew("03") && Drew("100.0"));
		Play("wait 1");
		Assert.True(Drew("02"));
		Play("wait 1");
		Assert.True(Drew("01") && !Timer_Script.startRace);
		Play("wait 1");
		Assert.True(Timer_Script.startRace);
		// After 60.6 s in all, 57.6 past the 3 s countdown, a 100 s clock reads 42.4.
		Play("wait 57.1");
		Assert.True(Drew("42.4"));
		Play("wait 42");
		// At 102.6 s about 0.4 s is left; half a second more runs it out.
		Assert.Equal("gamePlayScene", Engine.level);
		Play("wait 0.5");
		Assert.Equal("gameOverScene", Engine.level);
	}

	[Fact]
	public void TimeDisplayFormatsMinutesSecondsAndHundredths (){
		Assert.Equal("02:05:50", Timer_Script.setTimeFormatforDisplay(125.5f));
	}

	[Fact]
	public void RideRunsAt60WithFollowPointAndSpeedRaisesAndEndsAtNoHealth (){
		Play("set isInSurvivalMode 1", "load gamePlayScene", "wait 4");
		Assert.Equal("bgMusic_GamePlayClip", Sound.bgMusic.clip.name);
		Assert.Equal(60, Bike.rigidbody.velocity.z);
		Assert.InRange(Bike.position.z - GameObject.Find("bikeFollowPoint").transform.position.z, 0, 1.01f);
		// The race starts at 3 s; Engine.Step moves the bike by velocity times deltaTime, so one
		// second at 60 puts it near z 60.
		Assert.InRange(Bike.position.z, 59, 61);
		var distance = PlayerPrefs.GetInt("DistanceCovered");
		Play("wait 0.017");
		Assert.Equal(distance + 3, PlayerPrefs.GetInt("DistanceCovered"));
		Assert.True(Drew("healthBarBGTexture2"));
		Play("wait 26.5");
		Assert.True(Drew("Increasing Speed"));
		Assert.Equal(70, Bike.rigidbody.velocity.z);
		Play("wait 1.1");
		Assert.False(Drew("Increasing Speed"));
		PlayerBike_Script.healthBarWidth = 0;
		Play("wait 0.017");
		Assert.Equal("gameOverScene", Engine.level);
	}

	[Fact]
	public void SpeedStopsAt120AndDistanceKeepsGrowing (){
		Play("set isInSurvivalMode 1", "load gamePlayScene", "wait 211");
		Assert.Equal(120, Bike.rigidbody.velocity.z);
		var distance = PlayerPrefs.GetInt("DistanceCovered");
		Play("wait 0.5");
		Assert.True(PlayerPrefs.GetInt("DistanceCovered") > distance);
	}

	[Fact]
	public void SteeringRollsBikeAndTunnelWhileHeldAndBackWhenReleased (){
		Play("load gamePlayScene", "wait 3.1", "press 900 650", "wait 0.1");
		// eulerAngles wraps into 0..360, so a roll of -9 reads 351 and -4.5 reads 355.5. 900 650
		// lies on the right button, 50 650 on the left.
		Assert.Equal((9f, 351f), (Bike.eulerAngles.z, Pivot.eulerAngles.z));
		Play("release", "wait 0.1");
		Assert.Equal((0f, 0f), (Bike.eulerAngles.z, Pivot.eulerAngles.z));
		Play("press 50 650", "wait 0.05");
		Assert.Equal((355.5f, 4.5f), (Bike.eulerAngles.z, Pivot.eulerAngles.z));
		Play("release", "wait 0.2");
		Assert.Equal((0f, 0f), (Bike.eulerAngles.z, Pivot.eulerAngles.z));
	}

	[Fact]
	public void ScoreTicksDoublesAndTakesThePenaltyOnce (){
		Play("load gamePlayScene", "wait 3.05");
		Assert.Equal(5, ScoreController_Script.score);
		Assert.True(Drew("5"));
		Assert.Equal(5, PlayerPrefs.GetInt("CurrentScore"));
		Play("wait 20");
		Assert.Equal(10, Find<ScoreController_Script>().increaseScoreCounter);
		var score = ScoreController_Script.score;
		ScoreController_Script.decreaseScoreForTimeMode = true;
		Play("wait 0.1");
		// In six frames one tick of 10 lands and the 50 penalty is taken once; from -10 the score
		// is held at 0.
		Assert.Equal(score + 10 - 50, ScoreController_Script.score);
		Assert.False(ScoreController_Script.decreaseScoreForTimeMode);
		ScoreController_Script.score = -10;
		ScoreController_Script.decreaseScoreForTimeMode = true;
		Play("wait 0.1");
		Assert.Equal(0, ScoreController_Script.score);
		Assert.False(ScoreController_Script.decreaseScoreForTimeMode);
	}

	[Fact]
	public void HighScoreTakesOnlyAHigherScoreOfTheModePlayed (){
		Play("set isInTimeMode 1", "set CurrentScore 500", "set TimeModeHighScore 100", "set SurvivalModeHighScore 100");
		// Only the played mode's high score changes, and only when beaten: 500 over 100 sets the
		// flag, 50 under 100 changes nothing, 300 replaces 100.
		ScoreController_Script.calculateHighScore();
		Assert.Equal((500, 100, 1), (PlayerPrefs.GetInt("TimeModeHighScore"), PlayerPrefs.GetInt("SurvivalModeHighScore"), PlayerPrefs.GetInt("checkIfHighScore")));
		Play("set isInTimeMode 0", "set isInSurvivalMode 1", "set checkIfHighScore 0", "set CurrentScore 50");
		ScoreController_Script.calculateHighScore();
		Assert.Equal((500, 100, 0), (PlayerPrefs.GetInt("TimeModeHighScore"), PlayerPrefs.GetInt("SurvivalModeHighScore"), PlayerPrefs.GetInt("checkIfHighScore")));
		Play("set CurrentScore 300");
		ScoreController_Script.calculateHighScore();
		Assert.Equal((500, 300, 1), (PlayerPrefs.GetInt("TimeModeHighScore"), PlayerPrefs.GetInt("SurvivalModeHighScore"), PlayerPrefs.GetInt("checkIfHighScore")));
	}

	[Fact]
	public void TunnelsSpawnAhead2161ApartEachFromTheOneBefore (){
		Play("load gamePlayScene", "wait 0.05");
		Assert.Single(Enumerable.Range(1, 5), i => GameObject.Find("tunnel" + i) != null);
		var copy = Assert.Single(Copies);
		Assert.Equal(2161, copy.transform.position.z);
		// The prefab's tunnel_current pointed at the prefab, and Instantiate redirects such fields
		// to the copy.
		Assert.Same(copy, copy.GetComponent<TunnelRepeatationController_Script>().tunnel_current);
		Play("wait 3.1", "press 900 650", "wait 0.1");
		// The copy's pivot takes the roll in Update, a GUI step behind the steering.
		Assert.Equal(Pivot.eulerAngles.z + 1.5f, copy.transform.GetChild(0).eulerAngles.z);
		Play("release", "wait 38");
		// Each copy is placed 2161 on from the one before.
		Assert.Equal(new[]{ 2161f, 4322f }, Copies.Select(c => c.transform.position.z));
	}

	[Fact]
	public void TunnelTriggerIgnoresAnyColliderButTheBike (){
		Play("load gamePlayScene", "wait 0.05");
		// The rock lies inside the copy's trigger, yet no second copy appears.
		new GameObject("rock").AddComponent<Collider>().transform.position = new Vector3(0, 0, 2161);
		Play("wait 0.05");
		Assert.Single(Copies);
	}

	[Fact]
	public void SoundEffectsPlayOnceAtEffectsVolumeAndMusicSwaps (){
		PlayerPrefs.SetFloat("FXVolume", 0.3f);
		Host.Start();
		Sound.SendMessage("playButtonSound");
		Sound.SendMessage("playHurdleSound");
		Assert.Equal("buttonSound_Clip", Assert.Single(StartUpSoundController_Script.buttonSound.oneShots).name);
		Assert.Equal("hurdlesSound_Clip", Assert.Single(StartUpSoundController_Script.hurdlesSound.oneShots).name);
		Assert.Equal(0.3f, StartUpSoundController_Script.hurdlesSound.volume);
		Sound.SendMessage("setGamePlayBGMusic");
		Assert.Equal("bgMusic_GamePlayClip", Sound.bgMusic.clip.name);
		Sound.SendMessage("setMenuBGMusic");
		Assert.True(Sound.bgMusic.isPlaying);
		Assert.Equal("bgMusic_MenuClip", Sound.bgMusic.clip.name);
	}

	[Fact]
	public void PauseStopsClockAndScoreAndHidesHealthUntilPressedAgain (){
		// 980 40 hits the pause button (944..1014 by 10..80); timeScale 0 makes deltaTime 0, so
		// Time.time and the timers due on it stand still.
		Play("set isInTimeMode 1", "set isInSurvivalMode 1", "load gamePlayScene", "wait 4", "click 980 40");
		var state = (Timer_Script.timer, ScoreController_Script.score);
		Play("wait 2");
		Assert.Equal(state, (Timer_Script.timer, ScoreController_Script.score));
		Assert.False(Drew("healthBarBGTexture2"));
		Play("click 980 40", "wait 1");
		Assert.True(Timer_Script.timer < state.timer && ScoreController_Script.score > state.score);
		Assert.True(Drew("healthBarBGTexture2"));
	}
}
