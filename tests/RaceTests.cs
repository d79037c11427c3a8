/*
 * Plays Level1 and the Garage through host events, checking the race controller, bike rig, tricks,
 * pause, tutorial and what is paid and saved. The constructor marks the tutorial ended, so levels
 * start with every control shown unless a test clears prefs again. Time moves only through "frames
 * N", 0.02 s each while timeScale is 1, so frame counts stand for race times. "enter", "touch" and
 * "leave" fake triggers and contacts, and "move" and "turn" place the bike directly.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	private static GamePlayController Race { get { return GamePlayController.instance; } }

	private static TrackTemplate Track1 { get { return SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track1); } }

	public RaceTests()
	{
		PlayerData.instance.TutorialEnded = true;
	}

	[Fact]
	public void TheChosenBikeRacesFromStartToFinishAndIsPaid()
	{
		PlayerData.instance.CurrentMotoName = "MotoB_00";
		// The bike is moved to x 2 before any frame, and the camera is already there.
		Start("Level1", "move MotoB_00 2 1 0");
		Assert.True(OnScreen("PauseButton") && OnScreen("JumpButton"));
		Assert.Equal(2f, Find("Camera").transform.position.x);
		Do("enter StartPoint", "frames 49");
		Assert.Equal("GO!", Text("InfoLabel"));
		Assert.Equal("1.00", Text("Timer"));
		Do("enter CheckPoint1");
		Assert.Equal(1, Race.CheckPointCounter);
		// Ten frames after the finish add only 0.02 to the timer, so it stops right after the
		// finish. About one second earns Gold and $300.
		Do("enter FinishPoint", "frames 10");
		Assert.True(OnScreen("WinScreen") && !OnScreen("GasButton"));
		Assert.Equal("1.02", Text("Timer"));
		Assert.Equal(TrackState.Gold, Track1.state);
		Assert.Equal("$ 300", Text("WinCash"));
		// The win screen's menu button goes to the track list, not the main buttons.
		Do("click WinMainMenuButton");
		Assert.True(OnScreen("TrackStrip") && !OnScreen("ButtonPLay"));
	}

	[Fact]
	public void SlowerTimesEarnFewerStarsAndNeverLowerTheSavedState()
	{
		Track1.state = TrackState.Silver;
		// 2500 frames (50 s) pay 100 and keep the saved Silver. 3100 frames (62 s) pay 50 more,
		// and a second finish trigger pays nothing. 1000 frames (20 s) raise the state to Gold.
		Start("Level1", "enter StartPoint", "frames 2500", "enter FinishPoint");
		Assert.Equal(TrackState.Silver, Track1.state);
		Assert.Equal(100, CashController.instance.Cash);
		Start("Level1", "enter StartPoint", "frames 3100", "enter FinishPoint", "enter FinishPoint");
		Assert.Equal(150, CashController.instance.Cash);
		Start("Level1", "enter StartPoint", "frames 1000", "enter FinishPoint");
		Assert.Equal(TrackState.Gold, Track1.state);
	}

	[Fact]
	public void ButtonsDriveTheBikeAndTheRider()
	{
		// Gas spins the back wheel with negative z. That spin is negative, so ending above half of
		// it means five frames of braking removed more than half.
		Start("Level1", "down GasButton 300 -200");
		Assert.True(Race.Bike.gas);
		Assert.True(Find("BackWheel").rigidbody.angularVelocity.z < 0f);
		Do("up GasButton 300 -200", "down BrakeButton -300 -200");
		float spin = Find("BackWheel").rigidbody.angularVelocity.z;
		Do("frames 5", "up BrakeButton -300 -200");
		Assert.True(Find("BackWheel").rigidbody.angularVelocity.z > spin / 2);
		// Left gives the bike positive z angular velocity, right negative.
		Do("down LeftButton -200 -200", "frames 5");
		Assert.True(Race.Bike.rigidbody.angularVelocity.z > 0f);
		Do("up LeftButton -200 -200", "down RightButton -100 -200", "frames 20");
		Assert.True(Race.Bike.rigidbody.angularVelocity.z < 0f);
		// Holding jump makes the body mass 3. On release it is 1 again, and the body moves up at
		// 5.
		Do("up RightButton -100 -200", "down JumpButton 200 -200");
		Assert.Equal(3f, Find("Body").rigidbody.mass);
		Do("up JumpButton 200 -200", "frames 20");
		Assert.Equal(1f, Find("Body").rigidbody.mass);
		Assert.Equal(5f, Find("Body").rigidbody.velocity.y, 3);
	}

	[Fact]
	public void ACrashRespawnsAtTheCheckpointAndRestartsAreCounted()
	{
		// The body touching the frame collider is no crash, but touching ground is, and restart is
		// ignored while dead. The rider goes limp: legs move to the Rider layer and the body loses
		// its joint.
		Start("Level1", "enter CheckPoint1", "touch Body FrameCollider");
		Assert.False(Race.IsDead);
		BikeControl crashed = Race.Bike;
		Do("touch Body Ground", "click RestartButton");
		Assert.True(Race.IsDead);
		Assert.Equal(LayerMask.NameToLayer("Rider"), Find("Legs").layer);
		Assert.Null(Find("Body").GetComponent<Joint>());
		// After 100 frames the crashed bike is destroyed, and a new one waits at the checkpoint, x
		// 50.
		Do("frames 100");
		Assert.False(Race.IsDead || crashed);
		Assert.Equal(50f, Race.Bike.transform.position.x);
		Do("click RestartButton", "click PauseButton", "click MainMenuButton");
		// The restart count and last checkpoint are reported on leaving for the menu, one line
		// each.
		Assert.Equal(1, Count("analytics: Level1 restarts to checkpoint = 1"));
		Assert.Equal(1, Count("analytics: Level1 last checkpoint = 1"));
		Start("Level1");
		GamePlayController race = Race;
		// Moving past x 200 ends the race: the controller is destroyed and Level1 loads again.
		Do("move MotoA_00 201 0 0");
		Assert.False(race);
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void PauseFreezesTheRaceAndItsMenuRestartsOrLeaves()
	{
		Start("Level1", "click PauseButton");
		// Pause sets timeScale to 0, and Escape toggles the same menu. Restarting the track
		// replaces the controller and resumes time, as leaving for the menu does.
		Assert.True(OnScreen("Menu") && Time.timeScale == 0f);
		Assert.Equal(1, Count("sound: Button_push"));
		Do("click PlayButton");
		Assert.True(!OnScreen("Menu") && Time.timeScale == 1f);
		Do("key Escape");
		Assert.True(OnScreen("Menu") && Time.timeScale == 0f);
		Do("key Escape");
		Assert.True(!OnScreen("Menu") && Time.timeScale == 1f);
		GamePlayController race = Race;
		Do("click PauseButton", "click RestartTrackButton");
		Assert.True(!race && Race && Time.timeScale == 1f);
		Do("click PauseButton", "click MainMenuButton");
		Assert.True(OnScreen("TrackStrip") && Time.timeScale == 1f);
	}

	[Fact]
	public void TricksAreShownAndAddedOnLandingAndCheckpointsKeepTheScore()
	{
		// Riding on the back wheel for 55 frames while moving to x 4 shows a 20 wheelie, added
		// only when the front wheel lands. The checkpoint then keeps 20.
		Start("Level1", "enter StartPoint", "touch BackWheel Ground", "frames 55", "move MotoA_00 4 1 0");
		Assert.Equal("distance :4.00 +$20", Text("TrickLabel"));
		Assert.Equal("Wheelie", Text("TrickName"));
		Do("touch ForwardWheel Ground", "enter CheckPoint1");
		Assert.Equal(20, TrickController.instance.GetTrickScore);
		// A 90 then 180 turn in the air is a back flip worth 50, and landing gives 20 + 50 = 70.
		Do("leave BackWheel Ground", "leave ForwardWheel Ground", "turn MotoA_00 90", "turn MotoA_00 180");
		Assert.Equal("Back flip", Text("TrickName"));
		Assert.Equal("multiplier x1 +$50", Text("TrickLabel"));
		Do("touch BackWheel Ground", "touch ForwardWheel Ground");
		Assert.Equal(70, TrickController.instance.GetTrickScore);
		// Turning to 260 and landing adds nothing. Going 170 then 80 is a front flip, whose label
		// stays through 60 airborne frames, and landing gives 120.
		Do("leave BackWheel Ground", "leave ForwardWheel Ground", "turn MotoA_00 260", "touch BackWheel Ground", "touch ForwardWheel Ground");
		Do("leave BackWheel Ground", "leave ForwardWheel Ground", "turn MotoA_00 170", "turn MotoA_00 80", "frames 60");
		Assert.True(OnScreen("TrickLabel"));
		Assert.Equal("Front flip", Text("TrickName"));
		Do("touch BackWheel Ground", "touch ForwardWheel Ground");
		Assert.Equal(120, TrickController.instance.GetTrickScore);
		// A crash drops the score back to the 20 kept at the checkpoint. A flip done before the
		// next crash is shown but never added.
		Do("touch Body Ground", "frames 100", "turn MotoA_00 -90", "turn MotoA_00 -180");
		Assert.Equal("Front flip", Text("TrickName"));
		Assert.Equal(20, TrickController.instance.GetTrickScore);
		Do("touch Body Ground", "frames 100", "touch BackWheel Ground", "touch ForwardWheel Ground");
		Assert.Equal(20, TrickController.instance.GetTrickScore);
		Do("enter FinishPoint");
		// Gold pays 300 as in the first test, and the 20 remaining trick points make 320.
		Assert.Equal(320, CashController.instance.Cash);
	}

	[Fact]
	public void TheTutorialShowsTheControlsStepByStepOnce()
	{
		// DeleteAll clears the constructor's tutorial flag so the tutorial runs. Each trigger
		// pauses time and shows a hint until a tap anywhere: gas and brake first, then the turn
		// buttons, after which time resumes. The next run finds it done and drops it.
		PlayerPrefs.DeleteAll();
		Start("Level1");
		Assert.False(OnScreen("GasButton") || OnScreen("LeftButton"));
		Do("enter TutorialTrigger1");
		Assert.True(OnScreen("HintGas") && Time.timeScale == 0f);
		Do("down Ground 0 0");
		Assert.True(OnScreen("GasButton") && OnScreen("BrakeButton") && !OnScreen("LeftButton") && !OnScreen("HintGas"));
		Do("enter TutorialTrigger2", "down Ground 0 0");
		Assert.True(OnScreen("LeftButton") && OnScreen("RightButton") && Time.timeScale == 1f);
		Start("Level1");
		Assert.True(OnScreen("GasButton") && Find("Tutorial") == null);
	}

	[Fact]
	public void TheBikeRigIsWiredWhenSpawned()
	{
		Start("Level1");
		Rigidbody bike = Race.Bike.rigidbody;
		// Spawning gives each part its material, joins the body and front suspension to the bike,
		// seats the rider with the head 0.07 above the body and the legs on Rider_Legs, and hides
		// the wheel emitter.
		Assert.Equal("Bike Colliders Material", Find("BackWheel").GetComponent<Collider>().material.name);
		Assert.Equal("Bike Collider", Find("FrameCollider").GetComponent<Collider>().material.name);
		Assert.NotNull(Find("FrameCollider").GetComponent<BikeColliderPart>());
		Assert.Equal("Rider Material", Find("Body").GetComponent<Collider>().material.name);
		Assert.Same(bike, Find("Body").GetComponent<ConfigurableJoint>().connectedBody);
		Assert.Equal(Find("Seat").transform.position.y, Find("Body").transform.position.y);
		Assert.Same(bike, Find("ForwardWheelSuspension").GetComponent<FixedJoint>().connectedBody);
		Assert.Equal(Find("Body").transform.position.y + 0.07f, Find("Head").transform.position.y, 3);
		Assert.Equal(LayerMask.NameToLayer("Rider_Legs"), Find("Legs").layer);
		Assert.False(Find("WheelEmiter").GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void TheGarageSwitchesBikesOnceSettledAndSpinsThePlatform()
	{
		PlayerData.instance.CurrentMotoName = "MotoC_02";
		// Arrows wait until the bike settles: the first press leaves MotoC_02 on the platform.
		// After 80 frames its suspension is frozen, and right then goes to MotoA_00 and left back.
		Start("Garage", "key RightArrow");
		Assert.Same(Find("Platform").transform, Find("MotoC_02").transform.parent);
		Do("frames 80");
		Assert.Equal(RigidbodyConstraints.FreezeAll, Find("BackWheelSuspension").GetComponent<Rigidbody>().constraints);
		Do("key RightArrow");
		Assert.True(Find("MotoA_00") && !Find("MotoC_02"));
		Assert.Equal("MotoA_00", PlayerData.instance.CurrentMotoName);
		Do("frames 80", "key LeftArrow");
		Assert.Equal("MotoC_02", PlayerData.instance.CurrentMotoName);
		// A left drag keeps the platform spinning after release. By 200 frames it has stopped,
		// since ten more frames leave its forward direction unchanged.
		Do("frames 80", "down Platform 0 0", "drag Platform -30 0", "drag Platform -60 0", "up Platform -60 0");
		float spin = Find("Platform").transform.forward.x;
		Do("frames 200");
		float spun = Find("Platform").transform.forward.x;
		Do("frames 10");
		Assert.True(spun > spin && spin > 0f);
		Assert.Equal(spun, Find("Platform").transform.forward.x, 4);
	}
}
