/*
 * Builds every scene and prefab in code when the engine asks for it. Register maps scene names and
 * prefab paths to builder methods, taking the race scene names from the Tracks sheet. The builders
 * share small helpers: Make places an object at a local x and y, UI adds a RectTransform, Label
 * adds localization and Button wires onClick. Hold, Strip and Slider attach Pointer handlers that
 * Host drives. References between objects and controllers are assigned by hand as each tree is
 * built.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and prefabs, built in code with the game's components wired as the editor would: each
/// button's onClick, the pointer handlers, animations named like their objects, tags and layers.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("MainMenu", MainMenu);
		EngineHost.RegisterScene("Garage", Garage);
		// Every name read from column C from row 2 of the Tracks sheet gets the same Race layout.
		foreach (string scene in GoogleDocAPI.GetList<string>("Tracks", new GDCellRange("C2", GDRanageDirection.Collumn)))
			EngineHost.RegisterScene(scene, Race);
		EngineHost.RegisterPrefab("Prefabs/GameUI", GameUI);
		foreach (string bike in Enum.GetNames(typeof(Bikes)))
		{
			// Each bike is reachable under both prefab folders, and each lambda keeps its own bike
			// name.
			EngineHost.RegisterPrefab("Bikes/" + bike, () => Bike(bike));
			EngineHost.RegisterPrefab("Vehicles/" + bike, () => Bike(bike));
		}
	}

	/// <summary>
	/// Parents first and then sets localPosition, so x and y are relative to the parent; z is
	/// always 0.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, float x, float y, params Type[] types)
	{
		GameObject go = new GameObject(name, types);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0f);
		return go;
	}

	private static GameObject UI(string name, GameObject parent, float x, float y, params Type[] types)
	{
		// The RectTransform marks the object as a UI part, which Host.Visible holds to the screen
		// width.
		return Make(name, parent, x, y, types.Concat(new[] { typeof(RectTransform) }).ToArray());
	}

	private static GameObject Animated(GameObject go)
	{
		// An added Animation keeps the object off screen for Host.Visible until a clip plays.
		go.AddComponent<Animation>();
		return go;
	}

	private static GameObject Label(string name, GameObject parent, float x, float y, string token)
	{
		GameObject go = UI(name, parent, x, y, typeof(Text));
		// A null token leaves the label without a LabelLocalizator.
		if (token != null)
			go.AddComponent<LabelLocalizator>().token = token;
		return go;
	}

	private static GameObject Button(string name, GameObject parent, float x, float y, string token, Action onClick)
	{
		GameObject go = Label(name, parent, x, y, token);
		go.AddComponent<Button>().onClick.AddListener(onClick);
		return go;
	}

	/// <summary>
	/// A button held down: one handler on press, the other on release.
	/// </summary>
	private static GameObject Hold(string name, GameObject parent, float x, float y, Action down, Action up)
	{
		// Gets a Button but is driven by Pointer Down and Up; GameUI leaves such buttons out of
		// the click sound.
		GameObject go = UI(name, parent, x, y, typeof(Button));
		Pointer pointer = go.AddComponent<Pointer>();
		pointer.Down = down;
		pointer.Up = up;
		return go;
	}

	/// <summary>
	/// A scroll view: dragging the strip moves its content, which snaps to a part on release.
	/// </summary>
	private static ScrollViewPartController Strip(string name, GameObject parent)
	{
		GameObject strip = UI(name, parent, 0, 0);
		// The strip takes the pointer, while the content holds the controller and the parts
		// callers add. Its rect spans the screen width centred on its origin and is 200 high: on
		// an 800-wide screen, x runs from -400 to 400 and y from -100 to 100.
		GameObject content = UI(name + "Content", strip, 0, 0);
		((RectTransform)content.transform).rect = new Rect(-Screen.width / 2, -100, Screen.width, 200);
		ScrollViewPartController controller = content.AddComponent<ScrollViewPartController>();
		Pointer pointer = strip.AddComponent<Pointer>();
		pointer.Down = controller.OnPointerDown;
		// Drag hands MoveTo the x move since the last pointer event.
		pointer.Drag = controller.MoveTo;
		pointer.Up = controller.OnPointerUp;
		return controller;
	}

	private static MySlider Slider(string name, GameObject parent, float y)
	{
		// The label's token is the lower-cased name, e.g. sound for Sound.
		Label(name + "Label", parent, -300, y, name.ToLower());
		GameObject go = UI(name + "Slider", parent, 0, y);
		MySlider slider = go.AddComponent<MySlider>();
		// Min and Max sit 200 left and right of the slider, and the handle starts halfway between
		// them.
		slider.Min = (RectTransform)UI(name + "Min", go, -200, 0).transform;
		slider.Max = (RectTransform)UI(name + "Max", go, 200, 0).transform;
		slider.Handler = (RectTransform)UI(name + "Handle", go, 0, 0).transform;
		// Only the handle takes the pointer: pressing it starts a move and releasing it stops the
		// move.
		Pointer pointer = slider.Handler.gameObject.AddComponent<Pointer>();
		pointer.Down = slider.StartMove;
		pointer.Up = slider.StopMove;
		return slider;
	}

	private static void MainMenu()
	{
		// Button lambdas capture menu and read it only when clicked, so they reach the controller
		// created at the end of this method.
		MainMenuController menu = null;
		Make("Camera", null, 0, 0, typeof(Camera)).tag = "MainCamera";
		GameObject background = Make("WelcomeScreenBackground", null, 0, 0);
		GameObject particles = Make("ParticleScreen", null, 0, 0);
		GameObject welcome = UI("WelcomeScreen", null, 0, 0);
		LocalePictureSwitch logo = UI("Logo", welcome, 0, 150, typeof(Image)).AddComponent<LocalePictureSwitch>();
		logo.SngImage = Resources.Load<Sprite>("UI/logo_sng");
		logo.OthersImage = Resources.Load<Sprite>("UI/logo_other");
		GameObject play = Animated(Button("ButtonPLay", welcome, 0, 60, "play", () => menu.OnCLickPlayButton()));
		GameObject multiplayer = Animated(Button("ButtonMultiplayer", welcome, 0, 20, "multiplayer", null));
		GameObject store = Animated(Button("ButtonStore", welcome, 0, -20, "store", () => menu.OnCLickStore()));
		GameObject options = Animated(Button("ButtonOptions", welcome, 0, -60, "options", () => menu.OnCLickOptionsButton()));
		GameObject credits = Animated(Button("ButtonCredits", welcome, 0, -100, "credits", () => menu.OnCLickCreditsButton()));
		Button("ButtonFacebook", welcome, -350, -200, null, () => menu.OnClickFacebook());
		Button("ButtonVK", welcome, -250, -200, null, () => menu.OnClickVK());
		Button("ButtonInfo", welcome, 350, -200, "info", () => menu.OnClickINFO());
		// The credits screen is itself a root button, whose click leaves credits.
		GameObject creditsScreen = Animated(Button("Credits", null, 0, 0, "credits", () => menu.OnCLickForOutCredits()));
		GameObject info = UI("Info", null, 0, 0);
		GameObject infoBackground = Animated(Button("InfoBG", info, 0, 0, "info", () => menu.OnClickINFOHide()));
		// Info starts inactive, so it and its background stay off screen until activated.
		info.SetActive(false);

		GameObject chooseBike = Animated(UI("ChooseBike", null, 0, 0));
		ScrollViewPartController bikes = Strip("BikeStrip", chooseBike);
		string[] names = Enum.GetNames(typeof(Bikes));
		for (int i = 0; i < names.Length; i++)
		{
			// Cards sit 300 apart along the strip and are named after their Bikes member, which
			// BikeUI parses back.
			GameObject card = UI(names[i], bikes.gameObject, 300 * i, 0, typeof(ScrollViewPart));
			BikeUI bike = card.AddComponent<BikeUI>();
			// Only the MotoC_02 card is marked disabled.
			bike.isDisabled = names[i] == Bikes.MotoC_02.ToString();
			bike.LockOverlay = Button(names[i] + "Lock", card, 0, 0, null, () => menu.OnClickLock());
			bike.LockOverlay.AddComponent<Image>().sprite = ResourcesManager.LoadUISprite("lock_icon");
			// The lock overlay starts inactive; BikeUI.UpdateState turns it on for a locked bike.
			bike.LockOverlay.SetActive(false);
			BikeStatsBar stats = UI(names[i] + "Stats", card, 0, -80).AddComponent<BikeStatsBar>();
			// Five stat cells, 20 apart, all inactive at first.
			for (int cell = 0; cell < 5; cell++)
			{
				stats.Cells.Add(UI(names[i] + "Stat" + cell, stats.gameObject, 20 * cell, 0));
				stats.Cells[cell].SetActive(false);
			}
		}

		GameObject chooseLevel = Animated(UI("ChooseLevel", null, 0, 0));
		ScrollViewPartController tracks = Strip("TrackStrip", chooseLevel);
		// Four blocks of five tracks, with track number 5 * block + slot: block 2, slot 3 is track
		// 13. Slots sit 120 apart from x -240 to 240.
		for (int b = 0; b < 4; b++)
		{
			// Blocks are 750 apart and take consecutive TrackBlocks values counted from Cube_1.
			GameObject block = UI("Block_" + (TrackBlocks.Cube_1 + b), tracks.gameObject, 750 * b, 0, typeof(ScrollViewPart));
			block.AddComponent<TrackBlockUI>().BlockName = TrackBlocks.Cube_1 + b;
			for (int t = 0; t < 5; t++)
			{
				Track track = (Track)(5 * b + t);
				TrackUI button = UI(track.ToString(), block, 120 * t - 240, 0, typeof(Button), typeof(Animator)).AddComponent<TrackUI>();
				button.scrollView = tracks;
				button.track = track;
				// The name sits 40 above the button, and the three stars sit 40 below at x -40, 0
				// and 40.
				button.TextFiled = UI(track + "Name", button.gameObject, 0, 40, typeof(Text)).GetComponent<Text>();
				button.Image1 = UI(track + "Star1", button.gameObject, -40, -40, typeof(Image)).GetComponent<Image>();
				button.Image2 = UI(track + "Star2", button.gameObject, 0, -40, typeof(Image)).GetComponent<Image>();
				button.Image3 = UI(track + "Star3", button.gameObject, 40, -40, typeof(Image)).GetComponent<Image>();
				// Press calls OnClick, any drag calls OnDrag without the distance, and release
				// calls OnPointerUp.
				Pointer pointer = button.gameObject.AddComponent<Pointer>();
				pointer.Down = button.OnClick;
				pointer.Drag = dx => button.OnDrag();
				pointer.Up = button.OnPointerUp;
			}
		}

		GameObject settings = Animated(UI("MusicSettings", null, 0, 0));
		MySlider sound = Slider("Sound", settings, 50);
		MySlider music = Slider("Music", settings, -50);
		// Buttons are spaced 100 apart by the language's enum value, so a value of 0 sits at x
		// -150; the text shows the enum name.
		foreach (LangCode lang in new[] { LangCode.EN, LangCode.RU, LangCode.UA, LangCode.BY })
		{
			LocalizatioButton button = Button("Lang" + lang, settings, 100 * (int)lang - 150, -150, null, null).AddComponent<LocalizatioButton>();
			button.lang = lang;
			button.GetComponent<Text>().text = lang.ToString();
			button.GetComponent<Button>().onClick.AddListener(button.OnLocalizationClick);
		}
		// Gets both sliders and the main menu music clip.
		MusicSettingsController musicSettings = settings.AddComponent<MusicSettingsController>();
		musicSettings.SoundSlider = sound;
		musicSettings.MusicSlider = music;
		musicSettings.MainMenuMusic = Resources.Load<AudioClip>("Sound/Music/MainMenu");

		GameObject storeScreen = Animated(UI("StoreScreen", null, 0, 0));
		Button("BuyButton", storeScreen, 0, 50, "buy", () => menu.OnClickBuy());
		UIFreeMoneyForClick freeMoney = Button("FreeMoney", storeScreen, 0, -50, "free_money", null).AddComponent<UIFreeMoneyForClick>();
		// The free money amount is a Text 150 to the right of its button.
		freeMoney.moneyLabel = UI("FreeMoneyAmount", freeMoney.gameObject, 150, 0, typeof(Text)).GetComponent<Text>();
		freeMoney.GetComponent<Button>().onClick.AddListener(freeMoney.FreeClick);

		GameObject back = Animated(Button("ButtonBack", null, -350, 200, "back", () => menu.OnClickBack()));
		GameObject trackButton = Animated(Button("ButtonTrack", null, 300, -200, "track", () => menu.OnClickTrack()));
		GameObject settingsButton = Animated(Button("ButtonSettings", null, 350, 200, null, () => menu.OnClickSettings()));
		GameObject money = Animated(UI("MoneyLabel", null, 200, 200, typeof(Text), typeof(MoneyLabelUI)));
		GameObject moneyButton = Animated(Button("MoneyButton", null, 270, 200, null, () => menu.OnCLickStore()));
		GameObject black = Animated(UI("BlackScreen", null, 0, 0));
		BlackScreen blackScreen = black.AddComponent<BlackScreen>();
		// The black screen starts inactive; BlackScreen turns it on for a fade.
		black.SetActive(false);
		Make("LevelChecker", null, 0, 0, typeof(MainMenuLevelChecker));

		// The controller comes last, so every field set below refers to an object already built.
		menu = Make("MainMenu", null, 0, 0).AddComponent<MainMenuController>();
		menu.WelcomeScreen = welcome;
		menu.ButtonPLay = play;
		menu.ButtonMultiplayer = multiplayer;
		menu.ButtonStore = store;
		menu.ButtonOptions = options;
		menu.ButtonCredits = credits;
		menu.Credits = creditsScreen;
		menu.ParticleScreen = particles;
		menu.WelcomeScreenBackground = background;
		menu.ButtonBack = back;
		menu.ButtonTrack = trackButton;
		menu.ButtonSettings = settingsButton;
		menu.MusicSettings = settings;
		menu.ChooseLevel = chooseLevel;
		menu.ChooseBike = chooseBike;
		menu.StoreScreen = storeScreen;
		menu.MoneyLabel = money;
		menu.MoneyButton = moneyButton;
		menu.BlackScr = blackScreen;
		menu.InfoBG = infoBackground;
	}

	private static void Garage()
	{
		// The garage camera sits 2 above the origin; the platform is handed to GarageController.
		Make("Camera", null, 0, 2, typeof(Camera)).tag = "MainCamera";
		GameObject platform = Make("Platform", null, 0, 0);
		Make("Garage", null, 0, 0).AddComponent<GarageController>().platform = platform;
	}

	private static T Trigger<T>(string name, float x) where T : Component
	{
		// A root object with a BoxCollider at x on the ground line, holding the trigger behaviour.
		return Make(name, null, x, 0, typeof(BoxCollider)).AddComponent<T>();
	}

	private static void Race()
	{
		GameObject target = Make("CameraTarget", null, 0, 0, typeof(BikeFollowObject));
		GameObject camera = Make("Camera", null, 0, 2, typeof(Camera));
		camera.tag = "MainCamera";
		GamePlayCamera follow = camera.AddComponent<GamePlayCamera>();
		follow.target = target.transform;
		// The camera stays 2 above and 10 behind the target, which follows the BIKE-tagged object.
		follow.positionOffset = new Vector3(0f, 2f, -10f);
		Make("GameUILoader", null, 0, 0, typeof(GameUILoader));
		Make("Ground", null, 0, 0, typeof(BoxCollider));
		// Its position at y 1 is the spawn point that GamePlayController.Start reads.
		Make("GamePlayController", null, 0, 1, typeof(GamePlayController));
		// Triggers are laid out along x: start at 3, tutorial hints at 5 and 20, checkpoints at 50
		// and 100, finish at 150.
		Trigger<StartPointTriger>("StartPoint", 3);
		TutorialController tutorial = Make("Tutorial", null, 0, 0).AddComponent<TutorialController>();
		tutorial.first = Label("HintGas", tutorial.gameObject, 0, 0, "hint_gas");
		tutorial.second = Label("HintTilt", tutorial.gameObject, 0, 0, "hint_tilt");
		// Both hints start inactive, and both tutorial triggers share one TutorialController.
		tutorial.first.SetActive(false);
		tutorial.second.SetActive(false);
		Trigger<TutorialTrigger>("TutorialTrigger1", 5).T_C = tutorial;
		Trigger<TutorialTrigger>("TutorialTrigger2", 20).T_C = tutorial;
		Trigger<CheckPointTriger>("CheckPoint1", 50);
		Trigger<CheckPointTriger>("CheckPoint2", 100);
		Trigger<FinishPointTriger>("FinishPoint", 150);
		// The restart coordinate of 200 lies past the finish at 150.
		Make("RestartController", null, 0, 0).AddComponent<RestartController>().restartCoord = 200f;
	}

	private static GameObject GameUI()
	{
		GameObject root = UI("GameUI", null, 0, 0, typeof(TimeController));
		TimeController time = root.GetComponent<TimeController>();
		GameUIController ui = root.AddComponent<GameUIController>();
		// Pause and resume each pair the UI change with freezing or unfreezing time on the same
		// root's TimeController.
		ui.PauseButton = Button("PauseButton", root, 350, 200, null, () => { ui.Pause(); time.FreezeGame(); }).GetComponent<Button>();
		ui.Menu = Animated(UI("Menu", root, 0, 0));
		ui.PlayButton = Button("PlayButton", ui.Menu, 0, 50, "resume", () => { ui.Play(); time.UnfreezeGame(); }).GetComponent<Button>();
		Button("RestartTrackButton", ui.Menu, 0, 0, "restart", ui.RestartTrack);
		Button("MainMenuButton", ui.Menu, 0, -50, "main_menu", ui.GoMainMenu);
		ui.WinScreen = Animated(Label("WinScreen", root, 0, 100, "finish"));
		UI("WinCash", ui.WinScreen, 0, -50, typeof(Text), typeof(MoneyLabelUI));
		Button("WinRestartButton", ui.WinScreen, -100, -100, "restart", ui.RestartTrack);
		Button("WinMainMenuButton", ui.WinScreen, 100, -100, "main_menu", ui.GoMainMenu);
		// Each hold button passes a press handler and a release handler and is kept in ui.UI.
		ui.UI.Add(Hold("GasButton", root, 300, -200, ui.Gas, ui.ReelaseGas));
		ui.UI.Add(Hold("BrakeButton", root, -300, -200, ui.Break, ui.ReelaseBreak));
		ui.UI.Add(Hold("LeftButton", root, -200, -200, ui.TitlLeft, ui.TitlLeftReleace));
		ui.UI.Add(Hold("RightButton", root, -100, -200, ui.TitRight, ui.TitRightReleace));
		ui.UI.Add(Hold("JumpButton", root, 200, -200, ui.DownJump, ui.DownJumpReleace));
		Button("RestartButton", root, 250, 200, "restart", ui.RestartLevel);
		// Includes inactive buttons and has to run after the last Button is built; buttons driven
		// by a Pointer get no click sound.
		foreach (Button tap in root.GetComponentsInChildren<Button>(true).Where(b => b.GetComponent<Pointer>() == null))
			tap.onClick.AddListener(ui.PlayClickSound);
		// ui.timer is the Timer whose CurrentTime FinishRace reads.
		ui.timer = UI("Timer", root, 0, 200, typeof(Text), typeof(Timer)).GetComponent<Timer>();
		ui.InfoLabel = Animated(UI("InfoLabel", root, 0, 100, typeof(Text), typeof(InfoLabel))).GetComponent<InfoLabel>();
		TrickLabel trick = Animated(UI("TrickLabel", root, 0, 150, typeof(Text))).AddComponent<TrickLabel>();
		trick.NameLabel = UI("TrickName", trick.gameObject, 0, 20, typeof(Text)).GetComponent<Text>();
		trick.ScoreLabel = UI("TrickScore", trick.gameObject, 0, -20, typeof(Text)).GetComponent<Text>();
		RaceNameLabel raceName = UI("RaceName", root, -300, 200, typeof(Text)).AddComponent<RaceNameLabel>();
		// The race name label writes into its own Text.
		raceName.TimerLabel = raceName.GetComponent<Text>();
		return root;
	}

	/// <summary>
	/// A bike facing +x: frame and wheels with their suspensions, and the rider jointed to the seat.
	/// </summary>
	private static GameObject Bike(string name)
	{
		GameObject root = Make(name, null, 0, 0, typeof(Rigidbody), typeof(BikeParts));
		// The tag lets BikeFollowObject find the bike.
		root.tag = Tags.BIKE;
		// Turns the root 90 degrees about y to face +x.
		root.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		Rigidbody body = root.GetComponent<Rigidbody>();
		body.mass = 100f;
		GameObject frame = Make("Frame", root, 0, 0, typeof(BikeCollidersManager));
		Make("FrameCollider", frame, 0, 0.5f, typeof(BoxCollider), typeof(BikeCollider));
		BikeParts parts = root.GetComponent<BikeParts>();
		// The wheels sit 1 ahead of and 1 behind the frame centre; wheels lists forward then back,
		// and braking walks that array.
		parts.forwardWheel = Wheel("ForwardWheel", frame, 1f, body);
		parts.backWheel = Wheel("BackWheel", frame, -1f, body);
		parts.wheels = new[] { parts.forwardWheel, parts.backWheel };
		root.AddComponent<BikeControl>().parts = parts;
		// The emitter sits at the back wheel's x of -1.
		Make("WheelEmiter", root, -1f, 0f, typeof(Renderer)).AddComponent<WheelEmiterPosition>().wheel = parts.backWheel;
		Rider rider = Make("Rider", root, 0, 0).AddComponent<Rider>();
		// The body starts at seat height 1.2 and the legs at peg height 0.6, both jointed to the
		// bike body.
		GameObject riderBody = RiderPart("Body", rider.gameObject, Make("Seat", root, 0, 1.2f), body);
		riderBody.AddComponent<CharacterCollider>();
		rider.RigidBody = riderBody.GetComponent<Rigidbody>();
		RiderPart("Legs", rider.gameObject, Make("Pegs", root, 0, 0.6f), body).AddComponent<LegsCharacterCollider>();
		// The head at 1.7 follows the rider body.
		Make("Head", rider.gameObject, 0, 1.7f).AddComponent<BodyFollow>().target = riderBody.transform;
		return root;
	}

	private static Wheel2D Wheel(string name, GameObject frame, float x, Rigidbody bike)
	{
		Wheel2D wheel = Make(name, frame, x, 0, typeof(Rigidbody), typeof(BoxCollider)).AddComponent<Wheel2D>();
		// The suspension sits 0.5 above its wheel under the bike root; its connector links the
		// bike body and tracks the wheel's transform.
		wheel.suspension = Make(name + "Suspension", bike.gameObject, x, 0.5f, typeof(Rigidbody));
		BodyConnector connector = wheel.suspension.AddComponent<BodyConnector>();
		connector.connectedBody = bike;
		connector.posRef = wheel.transform;
		return wheel;
	}

	private static GameObject RiderPart(string name, GameObject rider, GameObject posRef, Rigidbody bike)
	{
		// Copies only posRef's local y: a Seat at 1.2 gives a part at x 0, height 1.2 under the
		// rider.
		GameObject part = Make(name, rider, 0, posRef.transform.localPosition.y, typeof(Rigidbody), typeof(BoxCollider), typeof(ConfigurableJoint), typeof(JointBreakController));
		CharacterConnector connector = part.AddComponent<CharacterConnector>();
		connector.connectedBody = bike;
		connector.posRef = posRef.transform;
		return part;
	}
}
