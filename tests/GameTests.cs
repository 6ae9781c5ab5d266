/*
 * Drives the game through Program.Run as typed commands would, then asserts on objects found by
 * name, on static game state and on captured console text. Engine, PlayerPrefs and score state
 * outlives each test, so a test sets the flags it reads before loading a level. Play builds and
 * starts a level in one frame before it runs the commands; a null level keeps the current one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job played through the host's commands. One class: the engine's state is static.
/// </summary>
public class GameTests {

	/// <summary>Loads the level, runs the commands, and gives back what was printed.</summary>
	static string Play (string level, params string[] commands) {
		StringWriter output = new StringWriter();
		// Debug.Log and the host both print to Console, so this captures both; the writer stays
		// set after Play returns.
		Console.SetOut(output);
		if(level != null)
		{
			Application.LoadLevel(level);
			Program.Run("wait 0.02");
		}
		foreach(string command in commands) Program.Run(command);
		return output.ToString();
	}

	/// <summary>
	/// Single demands exactly one component of that type, and a name Find misses throws on the
	/// null.
	/// </summary>
	static T Get<T> (string name) { return GameObject.Find(name).components.OfType<T>().Single(); }
	static Vector3 At (string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void SplashFadesAfterOneSecondThenLoadsIntro () {
		// After 49 frames the background is still opaque; five frames later it has begun to fade,
		// and about a second after that the level has changed.
		Play("SplashScreen", "wait 0.98");
		Assert.Equal(1, Get<SpriteRenderer>("Background").color.a);
		Play(null, "wait 0.1");
		Assert.True(Get<SpriteRenderer>("Background").color.a < 1);
		Play(null, "wait 0.95");
		Assert.Equal("Intro", Application.loadedLevelName);
	}

	[Fact]
	public void IntroFadesPicturesInTurnThenLoadsHome () {
		Play("Intro", "wait 1");
		// After 50 frames the first picture is about half faded in while the second is still
		// hidden.
		Assert.InRange(Get<tk2dSprite>("Picture1").color.a, 0.4f, 0.6f);
		Assert.False(Get<Renderer>("Picture2").enabled);
		Play(null, "wait 9");
		Assert.True(Get<Renderer>("Picture5").enabled);
		Assert.Equal("Intro", Application.loadedLevelName);
		Play(null, "wait 1.1");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void OneTouchSkipsIntro () {
		PlayerPrefs.SetInt("FirstPlay", 0);
		// A LoadLevel made during a frame's updates or coroutine steps is applied at the end of
		// that same frame, so one touch frame is enough to reach Home.
		Play("Intro", "touch");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
	}

	[Fact]
	public void HomeStartsWithStoredFlags () {
		// Music 1 mutes the music; a Sound of 5, not only 1, also gives the off sprite.
		var cases = new[] { (1, 0, "M-deactive-normal", true, "S-active-normal"), (0, 5, "M-active-normal", false, "S-deactive-normal") };
		foreach(var (music, sound, musicSprite, mute, soundSprite) in cases)
		{
			PlayerPrefs.SetInt("Music", music);
			PlayerPrefs.SetInt("Sound", sound);
			Play("Home");
			Assert.Equal(musicSprite, Get<tk2dSprite>("MusicButton").spriteName);
			Assert.Equal(mute, Get<AudioSource>("Music").mute);
			Assert.Equal(soundSprite, Get<tk2dSprite>("SoundButton").spriteName);
		}
	}

	[Fact]
	public void SwipeEitherWayStartsAGame () {
		foreach(string swipe in new[] { "up 450 500", "up -250 500" })
		{
			// Each swipe ends 350 units from the press, right or left; after 15 frames the
			// character has jumped down and the level is still Home, and 15 more load a main game
			// level.
			Play("Home", "down 100 500", swipe, "wait 0.3");
			Assert.Equal("Jump", Get<tk2dSpriteAnimator>("Character").clip);
			Assert.Equal("Open", Get<tk2dSpriteAnimator>("Door").clip);
			Assert.True(At("Character").y < -50);
			Assert.Equal("Home", Application.loadedLevelName);
			Play(null, "wait 0.3");
			Assert.StartsWith("mainGame", Application.loadedLevelName);
		}
		// A 200-unit swipe starts nothing even after a second.
		Play("Home", "down 100 500", "up 300 500", "wait 1");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void InfoScrollsUntilATapClosesIt () {
		Play("Home", "send Home ShowInfo", "wait 1");
		Assert.True(GameObject.Find("Mask").activeSelf);
		// After one second the panel has risen 200 from its start at -959.8.
		Assert.Equal(-759.8f, At("Info").y, 0.1f);
		Play(null, "wait 20");
		Assert.InRange(At("Info").y, 2400, 2404);
		// The last tap leaves the mask off and the panel back at the start position the Home
		// builder gives it.
		Play(null, "down 0 0", "send Home ShowInfo", "wait 1", "down 0 0", "wait 1");
		Assert.False(GameObject.Find("Mask").activeSelf);
		Assert.Equal(-959.8f, At("Info").y, 0.1f);
	}

	[Fact]
	public void EscapeQuits () {
		// Application.Quit logs Quit; its flag stays set for later tests, but only Main reads it.
		Assert.Contains("Quit", Play("Home", "key Escape"));
	}

	[Fact]
	public void SettingsSlideInAndOutButNotUnderInfo () {
		Play("Home", "send Home MoveSetting", "wait 0.6");
		// In 0.6 s the panel moves from 1740 to 540 while the two circles each make a full turn,
		// in opposite directions.
		Assert.Equal(540, At("Setting").x);
		Assert.Equal(360, GameObject.Find("SettingCircle1").transform.eulerAngles.z);
		Assert.Equal(-360, GameObject.Find("SettingCircle2").transform.eulerAngles.z);
		Play(null, "send Home MoveSetting", "wait 0.6");
		Assert.Equal(1740, At("Setting").x);
		Play(null, "send Home ShowInfo", "send Home MoveSetting", "wait 0.6");
		Assert.Equal(1740, At("Setting").x);
	}

	[Fact]
	public void LeaderboardShowsPostedScores () {
		// GameOver posts this score as it starts; posted scores stay in a static list for the
		// whole run, so Contains tolerates other tests' scores.
		GameController.score = 4321;
		Play("GameOver");
		Assert.Contains("4321", Play("Home", "send Home MoveLeader"));
	}

	[Fact]
	public void MusicButtonTogglesFlagSpriteAndMute () {
		PlayerPrefs.SetInt("Music", 0);
		Play("Home", "send Home ToggleMusic", "wait 0.3");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal("M-deactive-normal", Get<tk2dSprite>("MusicButton").spriteName);
		Assert.True(Get<AudioSource>("Music").mute);
		Play(null, "send Home ToggleMusic", "wait 0.3");
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal("M-active-normal", Get<tk2dSprite>("MusicButton").spriteName);
		Assert.False(Get<AudioSource>("Music").mute);
	}

	[Fact]
	public void SoundButtonTogglesFlagAndConfirmSound () {
		PlayerPrefs.SetInt("Sound", 0);
		// The confirm sound is heard on the press that turns sound off and not on the one that
		// turns it back on, in line with AudioManager playing only while Sound is 0.
		Assert.Contains("ConfirmSound plays", Play("Home", "send Home ToggleSound", "wait 0.3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("S-deactive-normal", Get<tk2dSprite>("SoundButton").spriteName);
		Assert.DoesNotContain("ConfirmSound", Play(null, "send Home ToggleSound"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		// While the info panel is shown, the toggle leaves the flag unchanged.
		Play(null, "send Home ShowInfo", "send Home ToggleSound");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void LayersScrollAndComeBackFromThePool () {
		Play("mainGame1", "wait 1");
		// 50 updates at the 200 per second that GameController sets give y 200.
		Assert.Equal(200, At("Layer1").y, 0.1f);
		Assert.False(GameObject.Find("Layer2").activeSelf);
		Play(null, "wait 1.2");
		Assert.True(GameObject.Find("Layer2").activeSelf);
		Assert.Equal(-1670.5f, At("Layer2").y, 0.1f);
		Play(null, "wait 8");
		// Rising at 200 per second, Layer1 passes y 2000 about ten seconds in and is turned off;
		// three seconds later the pool has handed it out again below 0.
		Assert.False(GameObject.Find("Layer1").activeSelf);
		Play(null, "wait 3");
		Assert.True(GameObject.Find("Layer1").activeSelf);
		Assert.True(At("Layer1").y < 0);
	}

	[Fact]
	public void ThreeBasesAtTopEndTheRun () {
		// Hits run no frame: a Base hit costs one base and a hit by Layer1 costs none.
		Play("mainGame2", "wait 3", "hit Top Base", "hit Top Layer1");
		Assert.Equal(2, GameController.totalBase);
		Play(null, "hit Top Base", "hit Top Base", "wait 0.04");
		Assert.Equal("GameOver", Application.loadedLevelName);
		// The run ends on the next frame's Update, after about 3.02 s of Update time, and the
		// score keeps the whole seconds, 3.
		Assert.Equal("3", Get<tk2dTextMesh>("Score").text);
	}

	[Fact]
	public void GameOverStoresOnlyABetterScore () {
		// Best stored is 5: a run of 7 is posted, shown beside the old best of 5 and stored, and a
		// later run of 6 leaves 7 stored and shown.
		CryptoPlayerPrefs.SetInt("score", 5);
		GameController.score = 7;
		Assert.Contains("score posted: 7", Play("GameOver"));
		Assert.Equal("7", Get<tk2dTextMesh>("Score").text);
		Assert.Equal("5", Get<tk2dTextMesh>("HighScore").text);
		Assert.Equal(7, CryptoPlayerPrefs.GetInt("score"));
		GameController.score = 6;
		Play("GameOver");
		Assert.Equal("7", Get<tk2dTextMesh>("HighScore").text);
		Assert.Equal(7, CryptoPlayerPrefs.GetInt("score"));
	}
}
