/*
 * Drives the main menu scene through host events and checks what shows on screen, what PlayerData
 * and PlayerPrefs keep, and which lines the game prints. Each test starts from empty PlayerPrefs.
 * Start reloads the scene as a new run while prefs survive, so tests that call Start twice check
 * what lasts across runs. Screen changes pass through a fade that needs frames, which is why
 * clicks are often followed by "frames 30", 0.6 s of game time at 0.02 s a frame.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MenuButtonsPassThroughTheBlackScreenAndBackFollowsTheStates()
	{
		Start("MainMenu");
		Assert.True(OnScreen("ButtonPLay") && OnScreen("ButtonCredits"));
		// Options shows the black screen first, and the old menu stays up until the fade frames
		// run.
		Do("click ButtonOptions");
		Assert.True(OnScreen("BlackScreen") && OnScreen("ButtonPLay"));
		Do("frames 30");
		Assert.True(OnScreen("MusicSettings") && !OnScreen("ButtonPLay") && !OnScreen("BlackScreen"));
		Do("click ButtonBack", "frames 30", "click ButtonStore", "frames 30");
		Assert.True(OnScreen("StoreScreen") && !OnScreen("MusicSettings"));
		// Inside the bike and track lists, Back steps back one screen at a time with no fade
		// frames: settings, then track list, then bike list.
		Do("click ButtonBack", "frames 30", "click ButtonPLay", "frames 30", "click ButtonTrack", "click ButtonSettings");
		Assert.True(OnScreen("MusicSettings") && !OnScreen("TrackStrip"));
		Do("click ButtonBack");
		Assert.True(OnScreen("TrackStrip") && !OnScreen("MusicSettings"));
		Do("click ButtonBack");
		Assert.True(OnScreen("BikeStrip") && !OnScreen("TrackStrip"));
		Do("click ButtonBack", "frames 30", "click ButtonCredits");
		Assert.True(OnScreen("Credits") && !OnScreen("ButtonPLay"));
		// A click on the credits panel closes it. The info panel opens over the menu, and a click
		// on it removes the object, so Find returns null.
		Do("click Credits", "click ButtonInfo");
		Assert.True(OnScreen("ButtonPLay") && !OnScreen("Credits") && OnScreen("InfoBG"));
		Do("click InfoBG", "click ButtonFacebook", "click ButtonVK");
		Assert.Null(Find("InfoBG"));
		// OpenURL only logs, so the social buttons are checked by their output lines.
		Assert.Contains("open url: https://www.facebook.com/", output.ToString());
		Assert.Contains("open url: https://vk.com/", output.ToString());
	}

	[Fact]
	public void DraggingTheBikeListSnapsToTheNextBikeAndSavesIt()
	{
		Start("MainMenu", "click ButtonPLay", "frames 30");
		Assert.True(OnScreen("ButtonTrack"));
		// A 120 drag to the left, once released, snaps the strip within 20 frames so the next bike
		// sits at x 0 and becomes the saved choice.
		Do("down MotoA_00 0 0", "drag MotoA_00 -120 0", "up MotoA_00 -120 0", "frames 20");
		Assert.Equal(0f, Find("MotoA_01").transform.position.x, 1);
		Assert.Equal("MotoA_01", PlayerData.instance.CurrentMotoName);
		// MotoA_01 is locked in fresh prefs, so the track button hides, and a click on its lock
		// plays the wrong sound.
		Assert.False(OnScreen("ButtonTrack"));
		Do("click MotoA_01Lock");
		Assert.Equal(1, Count("sound: Button_wrong"));
		// A 200 drag to the right snaps back to the open first bike, and the button returns.
		Do("down MotoA_01 0 0", "drag MotoA_01 200 0", "up MotoA_01 200 0", "frames 20");
		Assert.Equal("MotoA_00", PlayerData.instance.CurrentMotoName);
		Assert.True(OnScreen("ButtonTrack"));
	}

	[Fact]
	public void ADisabledBikeHidesTheTrackButtonEvenWhenUnlocked()
	{
		PlayerData.instance.UnlockBike(Bikes.MotoC_02);
		// The strip position is preset in prefs so the menu opens on this bike. Even unlocked, it
		// hides both the track button and its lock.
		PlayerPrefs.SetFloat("BikeStrip", -2400f);
		Start("MainMenu", "click ButtonPLay", "frames 30");
		Assert.Equal("MotoC_02", PlayerData.instance.CurrentMotoName);
		Assert.False(OnScreen("ButtonTrack") || OnScreen("MotoC_02Lock"));
	}

	[Fact]
	public void TrackButtonsShowStarsAndOnlyOpenTracksLoad()
	{
		// States are set before Start because the menu builds the buttons from them: untouched
		// shows three empty stars, Silver two golden, Locked a lock in the third slot.
		SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track2).state = TrackState.Silver;
		SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track3).state = TrackState.Locked;
		Start("MainMenu", "click ButtonPLay", "frames 30", "click ButtonTrack");
		Assert.Equal("Cube 1", Text("Track1Name"));
		Assert.Equal(new[] { "star empty", "star empty", "star empty" }, new[] { "Track1Star1", "Track1Star2", "Track1Star3" }.Select(Sprite));
		Assert.Equal(new[] { "star_golden", "star_golden", "star_empty" }, new[] { "Track2Star1", "Track2Star2", "Track2Star3" }.Select(Sprite));
		Assert.Equal(new[] { "star_invisible", "star_invisible", "lock_icon" }, new[] { "Track3Star1", "Track3Star2", "Track3Star3" }.Select(Sprite));
		// A locked track answers with the wrong sound and loads nothing. An open one loads its
		// level.
		Do("click Track3");
		Assert.Equal(1, Count("sound: Button_wrong"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Do("click Track2");
		Assert.Equal("Level2", Application.loadedLevelName);
	}

	[Fact]
	public void ASavedMenuStateOpensTheTrackListAndTwoScrollsToTheNextBlock()
	{
		// MainMenuState is read at start and cleared to 0. State 2 opens the list at the block
		// holding Track6, and the list is still there when reached by hand on the next run.
		PlayerData.instance.MainMenuState = 1;
		Start("MainMenu");
		Assert.True(OnScreen("TrackStrip") && OnScreen("Track1") && !OnScreen("ButtonPLay"));
		Assert.Equal(0, PlayerData.instance.MainMenuState);
		PlayerData.instance.MainMenuState = 2;
		Start("MainMenu");
		Assert.True(OnScreen("Track6") && !OnScreen("Track1"));
		Start("MainMenu", "click ButtonPLay", "frames 30", "click ButtonTrack");
		Assert.True(OnScreen("Track6"));
	}

	[Fact]
	public void SlidersSaveTheVolumesAndSetThemOnTheSounds()
	{
		Start("MainMenu", "click ButtonOptions", "frames 30");
		// The sound handle dragged fully left gives 0, also set as the master volume. The music
		// handle at 100 gives 0.75, applied to the playing menu music.
		Do("down SoundHandle 0 50", "drag SoundHandle -197 50", "up SoundHandle -197 50");
		Assert.Equal(0f, PlayerData.instance.SoundVolume);
		Assert.Equal(0f, ESoundManager.masterVolume);
		Do("down MusicHandle 0 -50", "drag MusicHandle 100 -50", "up MusicHandle 100 -50");
		Assert.Equal(0.75f, PlayerData.instance.MusicVolume, 3);
		AudioSource music = EngineHost.Objects.Select(go => go.GetComponent<AudioSource>()).First(a => a != null && a.isPlaying);
		Assert.Equal("MainMenu", music.clip.name);
		Assert.Equal(0.75f, music.volume, 3);
	}

	[Fact]
	public void LabelsFollowTheSavedOrSystemLanguage()
	{
		// LANG belongs to the whole process, so the finally block clears it.
		Environment.SetEnvironmentVariable("LANG", "ru_RU.UTF-8");
		try
		{
			Start("MainMenu");
			Assert.Equal("Играть", Text("ButtonPLay"));
			Assert.Equal("logo_sng", Sprite("Logo"));
			// The Ukrainian choice is saved and outranks an English LANG on the next run, while
			// the logo still follows the system language. An unknown key comes back unchanged.
			Do("click ButtonOptions", "frames 30", "click LangUA");
			Assert.Equal("Звук", Text("SoundLabel"));
			Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
			Start("MainMenu");
			Assert.Equal("Грати", Text("ButtonPLay"));
			Assert.Equal("logo_other", Sprite("Logo"));
			Assert.Equal("no_such_key", LocalizationController.instance.GetLocalizedString("no_such_key"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("LANG", null);
		}
	}

	[Fact]
	public void FreeMoneyPaysOnceAcrossRestartsAndTheLabelFollows()
	{
		// The money label puts a space after the dollar sign and the free amount does not. Free
		// money pays once, even after a restart, and its amount label is then gone.
		Start("MainMenu", "click ButtonStore", "frames 30");
		Assert.Equal("$ 0", Text("MoneyLabel"));
		Assert.Equal("$100", Text("FreeMoneyAmount"));
		Do("click FreeMoney", "click FreeMoney");
		Assert.Equal("$ 100", Text("MoneyLabel"));
		Start("MainMenu", "click ButtonStore", "frames 30", "click FreeMoney");
		Assert.Null(Find("FreeMoneyAmount"));
		Assert.Equal("$ 100", Text("MoneyLabel"));
	}

	[Fact]
	public void BuyAnswersUnpaidAndTheBikeListRefreshes()
	{
		Start("MainMenu", "click ButtonStore", "frames 30");
		Assert.Null(Find("MotoA_01Lock"));
		// Billing answers unpaid: the bike list rebuilds with the lock back, and cash stays 0.
		Do("click BuyButton");
		Assert.Equal(1, Count("billing: maddaddy is not paid"));
		Assert.NotNull(Find("MotoA_01Lock"));
		Assert.Equal(0, CashController.instance.Cash);
	}

	[Fact]
	public void TheUpdateRewardPaysFinishedPlayersOnceAndOpensStartedBlocks()
	{
		// The first run pays 2500 and opens the locked Track7. Gold Track8 keeps its state,
		// Track12 stays locked, and forest opens but yellowforest does not. The second run pays
		// nothing more.
		PlayerData.instance.TutorialEnded = true;
		TracksConfig tracks = SA_Singleton<TracksConfig>.instance;
		tracks.GetTrackTemplate(Track.Track6).state = TrackState.Open;
		tracks.GetTrackTemplate(Track.Track7).state = TrackState.Locked;
		tracks.GetTrackTemplate(Track.Track8).state = TrackState.Gold;
		tracks.GetTrackTemplate(Track.Track11).state = TrackState.Locked;
		tracks.GetTrackTemplate(Track.Track12).state = TrackState.Locked;
		Start("MainMenu");
		Assert.Equal(2500, CashController.instance.Cash);
		Assert.Equal(TrackState.Open, tracks.GetTrackTemplate(Track.Track7).state);
		Assert.Equal(TrackState.Gold, tracks.GetTrackTemplate(Track.Track8).state);
		Assert.Equal(TrackState.Locked, tracks.GetTrackTemplate(Track.Track12).state);
		Assert.True(PlayerData.instance.IsBlockUnlocked(TrackBlocks.forest) && !PlayerData.instance.IsBlockUnlocked(TrackBlocks.yellowforest));
		Start("MainMenu");
		Assert.Equal(2500, CashController.instance.Cash);
	}

	[Fact]
	public void TheUpdateRewardNeverReachesPlayersWhoHadNotFinishedTheTutorial()
	{
		// A first run with the tutorial unfinished uses up the reward check, so finishing the
		// tutorial later earns nothing.
		Start("MainMenu");
		PlayerData.instance.TutorialEnded = true;
		Start("MainMenu");
		Assert.Equal(0, CashController.instance.Cash);
	}

	[Fact]
	public void ServicesStartOncePerRunAndClicksAreReported()
	{
		// firstStart is static and outlives EngineHost.Reset, so reflection sets it back to make
		// this run count as the first.
		typeof(MainMenuController).GetField("firstStart", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
		Start("MainMenu", "click ButtonOptions", "frames 30", "click ButtonSettings", "click ButtonBack");
		LevelLoader.instance.LoadLevel("Level1");
		Do("frames 1", "click PauseButton", "click MainMenuButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// Coming back from a level to the menu starts none of these services again, so each line
		// appears once.
		foreach (string line in new[] { "billing: connected", "sign-in: no player is signed in", "analytics: started", "immersive mode: on" })
			Assert.Equal(1, Count(line));
		Assert.Equal(1, Count("analytics: Main menu button click = Back"));
		// An empty click is reported with its world point. ScreenToWorldPoint returns its input,
		// so this is the screen point.
		Assert.Contains("analytics: Main menu empty click = (0.0, -60.0, 0.0)", output.ToString());
	}
}
