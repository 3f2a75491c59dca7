/*
 * Menu tests start a fresh scene through Play, then check the main menu's buttons, the interactor
 * messages printed at start, the prefs written on a first launch and the music fade. The sound
 * setting is checked across a rebuild that keeps the prefs file, and the back key is driven
 * through Program.Main with typed input lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void StartShowsMenuFadesMusicInAndSetsFirstLaunchPrefs()
	{
		Play.Start ();
		string strShow = Play.Run ("show");
		Assert.Contains ("MainMenu(Clone)/Play", strShow);
		Assert.Contains ("MainMenu(Clone)/SoundOff", strShow);
		Assert.Contains ("MainMenu(Clone)/LeaderBoard", strShow);
		Assert.DoesNotContain ("SoundOn", strShow);
		// Printed holds everything since Start, so these catch lines written while the scene was
		// built, which the show command's own output would miss.
		Assert.Contains ("UnityInteractor: eHIDE_BANNER_AD", Play.Printed ());
		Assert.Contains ("UnityInteractor: eGOOGLE_ANALYTICS 5 MainMenu", Play.Printed ());
		Assert.Equal (1, PlayerPrefs.GetInt ("FirstTime"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Equal (3, PlayerPrefs.GetInt ("RateCount"));

		AudioSource music = GameObject.Find ("SoundHandler").GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal ("GameBGM", music.clip.name);
		// The volume is under 0.1 right after start, about half after 50 more frames and full
		// after 110, so the music fades in rather than starting loud.
		Assert.True (music.volume < 0.1f);
		Play.Run ("wait 50");
		Assert.InRange (music.volume, 0.45f, 0.6f);
		Play.Run ("wait 60");
		Assert.Equal (1, music.volume);

		SpriteRenderer tail = GameObject.Find ("PlayerMenu").GetComponent<PlayerMenu> ()._goTail.GetComponent<SpriteRenderer> ();
		Color color = tail.color;
		Play.Run ("wait 31");
		Assert.NotEqual (color, tail.color);
	}

	[Fact]
	public void SoundOffIsSavedAndSoundOnPlaysAgain()
	{
		Play.Start ();
		AudioSource music = GameObject.Find ("SoundHandler").GetComponent<AudioSource> ();
		Play.Run ("click SoundOff");
		Assert.False (music.isPlaying);
		Assert.Null (GameObject.Find ("SoundOff"));
		Assert.NotNull (GameObject.Find ("SoundOn"));

		// Keeping the prefs file carries the saved sound setting into the new scene, whose music
		// source must be found again.
		Play.Start (true);
		music = GameObject.Find ("SoundHandler").GetComponent<AudioSource> ();
		Assert.False (music.isPlaying);
		Assert.Contains ("No active button SoundOff", Play.Run ("click SoundOff"));
		Play.Run ("click SoundOn");
		Assert.True (music.isPlaying);
		Assert.NotNull (GameObject.Find ("SoundOff"));
		Assert.Contains ("No active button SoundOn", Play.Run ("click SoundOn"));
	}

	[Fact]
	public void LeaderBoardSendsItsRequest()
	{
		Play.Start ();
		Assert.Contains ("UnityInteractor: eSHOW_SCORE", Play.Run ("click LeaderBoard"));
	}

	[Fact]
	public void BackAsksToQuitThenQuitsTheProgram()
	{
		Play.Start ();
		System.Console.SetIn (new StringReader ("key Escape\nkey Escape\nshow\n"));
		Program.Main (new string[0]);
		Assert.Matches ("UnityInteractor: eAPP_QUIT  [01]\n", Play.Printed ());
		Assert.True (Application._bQuit);
		Assert.DoesNotContain ("Music", Play.Printed ());
	}
}
