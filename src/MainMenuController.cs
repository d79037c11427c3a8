/*
 * Drives the main menu. UI events call the OnClick handlers, which switch between the welcome
 * screen, bike choice, level choice, settings and the store. Each element's Animation plays
 * forward to show it; hiding reverses it or plays its "_hide" clip. CurrState holds the current
 * screen (0 welcome, 2 store, 3 settings, 5 bike, 6 level), and LastState holds the one before,
 * which OnClickBack uses. Per-element OnScreen flags turn repeated Show or Hide calls into no-ops.
 * Leaving the welcome screen runs behind BlackScr, with the screen swap passed as its callback.
 */
using System;
using UnityEngine;

public class MainMenuController : Singletone<MainMenuController>
{
	private const string MAIN_MENU_CLICK_BUTTON = "Main menu button click";

	private const string MAIN_MENU_CLICK = "Main menu empty click";

	private const string CURRENT_BIKE = "Current bike";

	public GameObject WelcomeScreen;

	public GameObject ButtonPLay;

	public GameObject ButtonMultiplayer;

	public GameObject ButtonStore;

	public GameObject ButtonOptions;

	public GameObject ButtonCredits;

	public GameObject Credits;

	public GameObject ParticleScreen;

	public GameObject WelcomeScreenBackground;

	public GameObject ButtonBack;

	public GameObject ButtonTrack;

	public GameObject ButtonSettings;

	public GameObject MusicSettings;

	public GameObject ChooseLevel;

	public GameObject ChooseBike;

	public GameObject StoreScreen;

	public GameObject MoneyLabel;

	public GameObject MoneyButton;

	public BlackScreen BlackScr;

	public GameObject InfoBG;

	/// <summary>
	/// Menu entry state from PlayerData.MainMenuState: 0 shows the welcome buttons, 1 opens level
	/// choice, and 2 opens level choice scrolled to its next block.
	/// </summary>
	private int StartState;

	/// <summary>
	/// The screen shown before CurrState, kept by the CurrState setter; OnClickBack reads it to
	/// leave the store or settings.
	/// </summary>
	private int LastState;

	private int _currState;

	/// <summary>
	/// These flags record whether each element's show animation was the last one played, so Show
	/// and Hide only animate on a real change.
	/// </summary>
	private bool ButtonTrackOnScreen;

	private bool ButtonBackOnScreen;

	private bool ButtonSettingsOnScreen;

	private bool ChooseBikeOnScreen;

	private bool ChooseLevelOnScreen;

	private bool StoreOnScreen;

	private bool MoneyOnScreen;

	private bool SettingsOnScreen;

	private bool MoneyButtonOnScreen;

	/// <summary>
	/// Static, so it survives scene reloads. Billing, game services, analytics and immersive mode
	/// are set up on the first menu Start only.
	/// </summary>
	private static bool firstStart = true;

	public int CurrState
	{
		get
		{
			return _currState;
		}
		// Setting the same value again leaves LastState alone. For example, going 5, then 2, then
		// 2 still keeps 5 for Back.
		set
		{
			if (_currState != value)
			{
				LastState = _currState;
				_currState = value;
			}
		}
	}

	private void Start()
	{
		StartState = Singletone<PlayerData>.instance.MainMenuState;
		switch (StartState)
		{
		case 0:
			ShowAllWelcomeScreenButtons();
			break;
		case 1:
			WelcomeScreen.SetActive(false);
			ParticleScreen.SetActive(false);
			WelcomeScreenBackground.SetActive(false);
			ShowChooseLevelsAll();
			// Reset after use, so the next menu load opens the welcome screen unless something
			// sets the state again.
			Singletone<PlayerData>.instance.MainMenuState = 0;
			break;
		case 2:
			WelcomeScreen.SetActive(false);
			ParticleScreen.SetActive(false);
			WelcomeScreenBackground.SetActive(false);
			ShowChooseLevelsAll();
			ChooseLevel.GetComponentInChildren<ScrollViewPartController>().SetNextBlockPosition();
			Singletone<PlayerData>.instance.MainMenuState = 0;
			break;
		}
		if (firstStart)
		{
			Singletone<BillingManager>.instance.Init();
			Singletone<GameServiceManager>.instance.Connect();
			AnalyticManager.Init();
			ImmersiveMode.instance.EnableImmersiveMode();
			firstStart = false;
		}
	}

	/// <summary>
	/// Runs as the BlackScr callback from OnCLickPlayButton: it removes the welcome layers and
	/// opens bike choice.
	/// </summary>
	private void WelcomeScreenToBike()
	{
		WelcomeScreen.SetActive(false);
		ParticleScreen.SetActive(false);
		WelcomeScreenBackground.SetActive(false);
		ChooseBike.GetComponentInChildren<ScrollViewPartController>().CheckBike();
		ShowChooseBikeAll();
	}

	private void WelcomeScreenToSettings()
	{
		WelcomeScreen.SetActive(false);
		ParticleScreen.SetActive(false);
		WelcomeScreenBackground.SetActive(false);
		ShowSettingsAll();
	}

	private void WelcomeScreenToStore()
	{
		WelcomeScreen.SetActive(false);
		ParticleScreen.SetActive(false);
		WelcomeScreenBackground.SetActive(false);
		ShowStoreAll();
	}

	private void ShowWelcomeScreen()
	{
		WelcomeScreen.SetActive(true);
		ParticleScreen.SetActive(true);
		WelcomeScreenBackground.SetActive(true);
		ShowAllWelcomeScreenButtons();
		CurrState = 0;
	}

	/// <summary>
	/// The other elements hide at once, while the welcome layers and CurrState 0 apply only when
	/// BlackScr calls ShowWelcomeScreen back.
	/// </summary>
	public void ShowWelcomeScreenAll()
	{
		BlackScr.PlayBackScreen(ShowWelcomeScreen);
		HideStoreScreen();
		HideChooseBike();
		HideChooseLevel();
		HideTrackButton();
		HideBackButton();
		HideSettingsButton();
		HideMusicSettings();
		HideMoney();
	}

	public void ShowChooseBikeAll()
	{
		// CurrState is set before the Show calls because ShowTrackButton checks it.
		CurrState = 5;
		ShowChooseBike();
		ShowBackButton();
		ShowSettingsButton();
		ShowMoney();
		ShowMoneyButton();
		HideStoreScreen();
		HideChooseLevel();
		HideMusicSettings();
		ChooseBike.GetComponentInChildren<ScrollViewPartController>().CheckBike();
	}

	public void ShowChooseLevelsAll()
	{
		CurrState = 6;
		ShowChooseLevel();
		ShowBackButton();
		ShowSettingsButton();
		ShowMoney();
		ShowMoneyButton();
		HideStoreScreen();
		HideChooseBike();
		// The track button is shown only in bike choice, so it is hidden here.
		HideTrackButton();
		HideMusicSettings();
	}

	/// <summary>
	/// Settings hides money and the settings button itself, leaving Back.
	/// </summary>
	public void ShowSettingsAll()
	{
		CurrState = 3;
		ShowMusicSettings();
		ShowBackButton();
		HideStoreScreen();
		HideSettingsButton();
		HideChooseBike();
		HideChooseLevel();
		HideTrackButton();
		HideMoney();
	}

	/// <summary>
	/// The store keeps the money label but hides the money button.
	/// </summary>
	public void ShowStoreAll()
	{
		CurrState = 2;
		ShowBackButton();
		ShowStoreScreen();
		ShowMoney();
		HideMoneyButton();
		HideMusicSettings();
		HideSettingsButton();
		HideChooseBike();
		HideChooseLevel();
		HideTrackButton();
	}

	public void OnCLickPlayButton()
	{
		BlackScr.PlayBackScreen(WelcomeScreenToBike);
	}

	public void OnCLickOptionsButton()
	{
		BlackScr.PlayBackScreen(WelcomeScreenToSettings);
	}

	/// <summary>
	/// Credits change neither CurrState nor the black screen: the welcome buttons animate out while
	/// the credits animate in.
	/// </summary>
	public void OnCLickCreditsButton()
	{
		ShowCreditsScreen();
		HideAllWelcomeScreenButtons();
	}

	public void OnCLickForOutCredits()
	{
		HideCreditsScreen();
		ShowAllWelcomeScreenButtons();
	}

	public void OnCLickStore()
	{
		BlackScr.PlayBackScreen(WelcomeScreenToStore);
	}

	public void OnClickSettings()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Settings");
		ESoundManager.playSound("Sound/UI/Button_push");
		ShowSettingsAll();
	}

	/// <summary>
	/// The store (2) and settings (3) return to LastState when it is 0, 5 or 6. Bike choice (5) and
	/// state 4 go to welcome, level choice (6) goes to bike choice, and 0 and 1 do nothing. For
	/// example, welcome, then bike, then settings leaves LastState at 5, so Back reopens bike
	/// choice.
	/// </summary>
	public void OnClickBack()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Back");
		ESoundManager.playSound("Sound/UI/Button_push");
		switch (CurrState)
		{
		case 0:
			break;
		case 1:
			break;
		case 2:
			switch (LastState)
			{
			case 0:
				ShowWelcomeScreenAll();
				break;
			case 5:
				ShowChooseBikeAll();
				break;
			case 6:
				ShowChooseLevelsAll();
				break;
			}
			break;
		case 3:
			switch (LastState)
			{
			case 0:
				ShowWelcomeScreenAll();
				break;
			case 5:
				ShowChooseBikeAll();
				break;
			case 6:
				ShowChooseLevelsAll();
				break;
			}
			break;
		case 4:
			ShowWelcomeScreenAll();
			break;
		case 5:
			ShowWelcomeScreenAll();
			break;
		case 6:
			ShowChooseBikeAll();
			break;
		}
	}

	/// <summary>
	/// Presses on an unclickable button are ignored. A clickable one logs its track in upper case,
	/// then loads its scene unless it is locked, in which case only the wrong sound plays.
	/// </summary>
	public void OnTrackButtonClikc(TrackUI trackButton)
	{
		if (trackButton.isClickable)
		{
			AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, trackButton.track.ToString().ToUpper());
			if (trackButton.tpl.state != TrackState.Locked)
			{
				ESoundManager.playSound("Sound/UI/Button_push");
				LevelLoader.instance.LoadLevel(trackButton.tpl.Scene);
			}
			else
			{
				ESoundManager.playSound("Sound/UI/Button_wrong");
			}
		}
	}

	public void OnClickTrack()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Track");
		ESoundManager.playSound("Sound/UI/Button_push");
		// Logs the current bike name as the player moves on to level choice.
		AnalyticManager.SendEvent(CURRENT_BIKE, Singletone<PlayerData>.instance.CurrentMotoName);
		ShowChooseLevelsAll();
	}

	private void Update()
	{
		if (Input.GetButtonDown("Fire1"))
		{
			// Logs each primary press in the menu as the world point under Camera.main.
			AnalyticManager.SendEvent(MAIN_MENU_CLICK, Camera.main.ScreenToWorldPoint(Input.mousePosition).ToString());
		}
	}

	public void OnClickLock()
	{
		ESoundManager.playSound("Sound/UI/Button_wrong");
	}

	public void OnClickFacebook()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Facebook");
		Application.OpenURL("https://www.facebook.com/pages/Example-Page/0000000000");
	}

	public void OnClickVK()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "VK");
		Application.OpenURL("https://vk.com/example_page");
	}

	public void OnClickINFO()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Info");
		// The info panel's parent is turned on before the show animation plays; OnClickINFOHide
		// turns that parent off without a hide animation.
		InfoBG.transform.parent.gameObject.SetActive(true);
		ShowInfoScreen();
	}

	public void OnClickINFOHide()
	{
		InfoBG.transform.parent.gameObject.SetActive(false);
	}

	public void OnClickBuy()
	{
		AnalyticManager.SendEvent(MAIN_MENU_CLICK_BUTTON, "Buy");
		ESoundManager.playSound("Sound/UI/Button_push");
		Singletone<BillingManager>.instance.Purchase("maddaddy");
	}

	/// <summary>
	/// The welcome buttons have no OnScreen flags, so each call replays their animation.
	/// </summary>
	public void ShowAllWelcomeScreenButtons()
	{
		ShowPlay();
		ShowMultiplayer();
		ShowStore();
		ShowOptions();
		ShowCredits();
	}

	public void HideAllWelcomeScreenButtons()
	{
		HidePlay();
		HideMultiplayer();
		HideStore();
		HideOptions();
		HideCredits();
	}

	public void ShowInfoScreen()
	{
		PlayAnimationForward(InfoBG);
	}

	public void ShowPlay()
	{
		PlayAnimationForward(ButtonPLay);
	}

	public void HidePlay()
	{
		PlayAnimationBackward(ButtonPLay);
	}

	public void ShowMultiplayer()
	{
		PlayAnimationForward(ButtonMultiplayer);
	}

	public void HideMultiplayer()
	{
		PlayAnimationBackward(ButtonMultiplayer);
	}

	public void ShowStore()
	{
		PlayAnimationForward(ButtonStore);
	}

	public void HideStore()
	{
		PlayAnimationBackward(ButtonStore);
	}

	public void ShowOptions()
	{
		PlayAnimationForward(ButtonOptions);
	}

	public void HideOptions()
	{
		PlayAnimationBackward(ButtonOptions);
	}

	public void ShowCredits()
	{
		PlayAnimationForward(ButtonCredits);
	}

	public void HideCredits()
	{
		PlayAnimationBackward(ButtonCredits);
	}

	/// <summary>
	/// Showing money also shows the money button; HideMoney leaves that button as it is.
	/// </summary>
	public void ShowMoney()
	{
		if (!MoneyOnScreen)
		{
			MoneyOnScreen = true;
			PlayAnimationForward(MoneyLabel);
			ShowMoneyButton();
		}
	}

	public void HideMoney()
	{
		if (MoneyOnScreen)
		{
			MoneyOnScreen = false;
			PlayAnimationBackward(MoneyLabel);
		}
	}

	public void ShowMoneyButton()
	{
		if (!MoneyButtonOnScreen)
		{
			MoneyButtonOnScreen = true;
			PlayAnimationForward(MoneyButton);
		}
	}

	public void HideMoneyButton()
	{
		if (MoneyButtonOnScreen)
		{
			MoneyButtonOnScreen = false;
			PlayAnimationBackward(MoneyButton);
		}
	}

	public void ShowStoreScreen()
	{
		if (!StoreOnScreen)
		{
			StoreOnScreen = true;
			PlayAnimationForward(StoreScreen);
		}
	}

	/// <summary>
	/// Panels hide by playing their "_hide" clip forward, while buttons hide by running their show
	/// clip backward.
	/// </summary>
	public void HideStoreScreen()
	{
		if (StoreOnScreen)
		{
			StoreOnScreen = false;
			PlayAnimationHideForward(StoreScreen);
		}
	}

	public void ShowChooseBike()
	{
		if (!ChooseBikeOnScreen)
		{
			ChooseBikeOnScreen = true;
			PlayAnimationForward(ChooseBike);
		}
	}

	public void HideChooseBike()
	{
		if (ChooseBikeOnScreen)
		{
			ChooseBikeOnScreen = false;
			PlayAnimationHideForward(ChooseBike);
		}
	}

	public void ShowChooseLevel()
	{
		if (!ChooseLevelOnScreen)
		{
			ChooseLevelOnScreen = true;
			PlayAnimationForward(ChooseLevel);
		}
	}

	public void HideChooseLevel()
	{
		if (ChooseLevelOnScreen)
		{
			ChooseLevelOnScreen = false;
			PlayAnimationHideForward(ChooseLevel);
		}
	}

	/// <summary>
	/// Shows the track button only while CurrState is 5, bike choice.
	/// </summary>
	public void ShowTrackButton()
	{
		if (!ButtonTrackOnScreen && CurrState == 5)
		{
			ButtonTrackOnScreen = true;
			PlayAnimationForward(ButtonTrack);
		}
	}

	public void HideTrackButton()
	{
		if (ButtonTrackOnScreen)
		{
			ButtonTrackOnScreen = false;
			PlayAnimationBackward(ButtonTrack);
		}
	}

	public void ShowBackButton()
	{
		if (!ButtonBackOnScreen)
		{
			ButtonBackOnScreen = true;
			PlayAnimationForward(ButtonBack);
		}
	}

	public void HideBackButton()
	{
		if (ButtonBackOnScreen)
		{
			ButtonBackOnScreen = false;
			PlayAnimationBackward(ButtonBack);
		}
	}

	public void ShowSettingsButton()
	{
		if (!ButtonSettingsOnScreen)
		{
			ButtonSettingsOnScreen = true;
			PlayAnimationForward(ButtonSettings);
		}
	}

	public void HideSettingsButton()
	{
		if (ButtonSettingsOnScreen)
		{
			ButtonSettingsOnScreen = false;
			PlayAnimationBackward(ButtonSettings);
		}
	}

	public void ShowMusicSettings()
	{
		if (!SettingsOnScreen)
		{
			SettingsOnScreen = true;
			PlayAnimationForward(MusicSettings);
		}
	}

	public void HideMusicSettings()
	{
		if (SettingsOnScreen)
		{
			SettingsOnScreen = false;
			PlayAnimationHideForward(MusicSettings);
		}
	}

	public void ShowCreditsScreen()
	{
		PlayAnimationForward(Credits);
	}

	public void HideCreditsScreen()
	{
		PlayAnimationBackward(Credits);
	}

	private void PauseAnimation()
	{
	}

	private void ShowBlackScreen(Action act)
	{
		BlackScr.gameObject.SetActive(true);
		BlackScr.PlayBackScreen(act);
	}

	/// <summary>
	/// The show clip shares its name with the object (animation.name is the GameObject's name).
	/// Rewinding it to 0 at speed 1 restarts it from the beginning even when it is mid-play.
	/// </summary>
	private void PlayAnimationForward(GameObject obj)
	{
		obj.animation[obj.animation.name].normalizedTime = 0f;
		obj.animation[obj.animation.name].speed = 1f;
		obj.animation.Play(obj.animation.name);
	}

	/// <summary>
	/// Resets the show clip's state but plays the clip with the "_hide" suffix; for example, an
	/// object named Store plays Store_hide.
	/// </summary>
	private void PlayAnimationHideForward(GameObject obj)
	{
		obj.animation[obj.animation.name].normalizedTime = 0f;
		obj.animation[obj.animation.name].speed = 1f;
		obj.animation.Play(obj.animation.name + "_hide");
	}

	/// <summary>
	/// Puts the show clip at its end with speed -1, so it runs in reverse. Play() with no name
	/// starts the component's default clip, so that clip has to be the show clip for this to take
	/// effect.
	/// </summary>
	private void PlayAnimationBackward(GameObject obj)
	{
		obj.animation[obj.animation.name].normalizedTime = 1f;
		obj.animation[obj.animation.name].speed = -1f;
		obj.animation.Play();
	}
}
