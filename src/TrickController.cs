/*
 * Detects tricks from the bike's wheel contacts each frame and adds their points to a running
 * total. InitLabel has to run before the first Update, because ResetCount uses Timer. Update
 * counts a wheelie while exactly one wheel is grounded and tracks rotation while both wheels are
 * off the ground to count front and back flips. Landing on both wheels banks the pending score.
 * Death, or CheckForTricks being false, clears the pending trick every frame.
 */
using UnityEngine;

public class TrickController : SAC_Singleton<TrickController>
{
	private const string NoseWheelie = "nosewheelie";

	private const string BackWheelie = "wheelie";

	private const string FrontFlip = "frontflip";

	private const string BackFlip = "backflip";

	private BikeControl Bike;

	private BikeParts BikeParts;

	private TrickLabel Timer;

	private Wheel2D ForwardWheel;

	private Wheel2D BackWheel;

	private bool IsCountingWhelly;

	private bool isInAir;

	private bool WasFlip;

	private float StrartDistanceCount;

	private float WhellyDistance;

	private int FrontFlipCount;

	private int BackFlipCount;

	private float AirPoint;

	private float TimeCount;

	private int TotalScore;

	private int CurrentTrickScore;

	private bool checkForTricks;

	private Vector3 lastFwd;

	private float curAngleZ;

	private int lastCheckpointScores;

	public int GetTrickScore
	{
		get
		{
			return TotalScore;
		}
	}

	public bool CheckForTricks
	{
		get
		{
			return checkForTricks;
		}
		set
		{
			checkForTricks = value;
		}
	}

	private void Update()
	{
		if (Singletone<GamePlayController>.instance.IsDead || !checkForTricks)
		{
			ResetCount();
		}
		else
		{
			if (Bike == null)
			{
				return;
			}
			if (!ForwardWheel.IsGrounded && BackWheel.IsGrounded)
			{
				TimeCount += Time.deltaTime;
				WhellyDistance = AddDistanceCounter();
				// A wheelie needs more than 1 s on one wheel and more than 3 units of x travel.
				// For example, 4.2 units scores ceil(4.2) = 5 times the configured points.
				if (TimeCount > 1f && WhellyDistance > 3f)
				{
					CurrentTrickScore = Mathf.CeilToInt(WhellyDistance) * SA_Singleton<TricksConfig>.instance.GetTrickTemplate(NoseWheelie).Points;
					Timer.SetDistanceFormated(AddDistanceCounter(), CurrentTrickScore);
					Timer.SetNameByName(SA_Singleton<TricksConfig>.instance.GetTrickTemplate(BackWheelie).Name);
					Timer.ShowTimer();
					// If the bike flew during the wheelie, the airborne stretch is removed from
					// the distance by moving the start point. For example, start 0, takeoff at 5
					// and now 9 gives start 4 and distance 5.
					if (isInAir)
					{
						SubDistanceCounter();
						isInAir = false;
					}
				}
			}
			else if (ForwardWheel.IsGrounded && !BackWheel.IsGrounded)
			{
				TimeCount += Time.deltaTime;
				WhellyDistance = AddDistanceCounter();
				if (TimeCount > 1f && WhellyDistance > 3f)
				{
					CurrentTrickScore = Mathf.CeilToInt(WhellyDistance) * SA_Singleton<TricksConfig>.instance.GetTrickTemplate(NoseWheelie).Points;
					Timer.SetDistanceFormated(AddDistanceCounter(), CurrentTrickScore);
					Timer.SetNameByName(SA_Singleton<TricksConfig>.instance.GetTrickTemplate(NoseWheelie).Name);
					Timer.ShowTimer();
					if (isInAir)
					{
						SubDistanceCounter();
						isInAir = false;
					}
				}
			}
			else if (!ForwardWheel.IsGrounded && !BackWheel.IsGrounded)
			{
				// A takeoff point is recorded only when a wheelie distance is already being
				// measured.
				if (IsCountingWhelly)
				{
					AddFlyPoint();
				}
				Vector3 forward = Bike.transform.forward;
				// Adds the signed angle between this frame's forward vector and lastFwd, negated
				// when the cross product's z is negative. lastFwd moves only after a change of
				// more than 0.01 degrees, so small steps add up rather than being lost.
				float angle = Vector3.Angle(forward, lastFwd);
				if (angle > 0.01f)
				{
					if (Vector3.Cross(forward, lastFwd).z < 0f)
					{
						angle = -angle;
					}
					curAngleZ += angle;
					lastFwd = forward;
				}
				// A total past a full turn restarts the count and re-arms flip detection.
				if (Mathf.Abs(curAngleZ) > 360f)
				{
					curAngleZ = 0f;
					WasFlip = false;
				}
				// A flip counts once as the total passes through 175 to 185 degrees, positive for
				// front and negative for back. WasFlip blocks a recount until the total passes 360
				// or the bike lands. The score is the flip count times the points, so a second
				// front flip makes it 2 × points.
				if (curAngleZ > 175f && curAngleZ < 185f && !WasFlip)
				{
					WasFlip = true;
					FrontFlipCount++;
					CurrentTrickScore = FrontFlipCount * SA_Singleton<TricksConfig>.instance.GetTrickTemplate(FrontFlip).Points;
					Timer.SetNameByName(SA_Singleton<TricksConfig>.instance.GetTrickTemplate(FrontFlip).Name);
					Timer.SetFlipkCount(FrontFlipCount, CurrentTrickScore);
					if (FrontFlipCount == 1)
					{
						Timer.ShowTimer();
					}
					else
					{
						Timer.RelaunchTimer();
					}
				}
				if (curAngleZ < -175f && curAngleZ > -185f && !WasFlip)
				{
					WasFlip = true;
					BackFlipCount++;
					CurrentTrickScore = BackFlipCount * SA_Singleton<TricksConfig>.instance.GetTrickTemplate(BackFlip).Points;
					Timer.SetNameByName(SA_Singleton<TricksConfig>.instance.GetTrickTemplate(BackFlip).Name);
					Timer.SetFlipkCount(BackFlipCount, CurrentTrickScore);
					if (BackFlipCount == 1)
					{
						Timer.ShowTimer();
					}
					else
					{
						Timer.RelaunchTimer();
					}
				}
			}
			else if (ForwardWheel.IsGrounded && BackWheel.IsGrounded)
			{
				SaveScore();
			}
		}
	}

	/// <summary>
	/// Also turns trick checking on and measures rotation from the bike's current facing.
	/// </summary>
	public void InitBike(BikeControl bike)
	{
		Bike = bike;
		BikeParts = Bike.GetComponent<BikeParts>();
		ForwardWheel = BikeParts.forwardWheel;
		BackWheel = BikeParts.backWheel;
		checkForTricks = true;
		lastFwd = bike.transform.forward;
		curAngleZ = 0f;
	}

	public void InitLabel(TrickLabel timer)
	{
		Timer = timer;
	}

	public void SaveCheckpointScore()
	{
		lastCheckpointScores = TotalScore;
	}

	/// <summary>
	/// Restores the total saved by SaveCheckpointScore, dropping the points earned since then.
	/// </summary>
	public void BackToLastCheckpointScore()
	{
		TotalScore = lastCheckpointScores;
	}

	/// <summary>
	/// Returns the x distance since the wheelie began; the first call after a reset records the
	/// starting x. For example, start 10 and now 14.5 gives 4.5.
	/// </summary>
	private float AddDistanceCounter()
	{
		if (!IsCountingWhelly)
		{
			StrartDistanceCount = Bike.transform.position.x;
		}
		IsCountingWhelly = true;
		return Mathf.Abs(Bike.transform.position.x - StrartDistanceCount);
	}

	private void SubDistanceCounter()
	{
		StrartDistanceCount += Bike.transform.position.x - AirPoint;
	}

	private void AddFlyPoint()
	{
		if (!isInAir)
		{
			AirPoint = Bike.transform.position.x;
		}
		isInAir = true;
	}

	/// <summary>
	/// Clears the pending trick but not curAngleZ or lastFwd, which only InitBike and SaveScore
	/// reset.
	/// </summary>
	private void ResetCount()
	{
		CurrentTrickScore = 0;
		FrontFlipCount = 0;
		BackFlipCount = 0;
		WhellyDistance = 0f;
		TimeCount = 0f;
		IsCountingWhelly = false;
		isInAir = false;
		WasFlip = false;
		Timer.HideTimerInTime(1f);
	}

	/// <summary>
	/// Runs on every frame with both wheels grounded; after the first such frame CurrentTrickScore
	/// is 0, so a trick is added once.
	/// </summary>
	private void SaveScore()
	{
		TotalScore += CurrentTrickScore;
		ResetCount();
		// Back on the ground, the next jump's rotation is measured from the bike's facing now.
		curAngleZ = 0f;
		lastFwd = Bike.transform.forward;
	}
}
