using System;
using UnityEngine;

/// <summary>
/// One race: spawns the chosen bike at this object's position, passes the driver's input to it,
/// keeps the last checkpoint, respawns after a crash and pays out at the finish.
/// </summary>
public class GamePlayController : Singletone<GamePlayController>
{
	public float bendMass = 3f;
	public float jumpStrength = 0.5f;
	public float respawnDelay = 2f;

	public BikeControl Bike;

	public bool IsDead;

	public bool IsRaceFinished;

	public int CheckPointCounter;

	private Vector3 respawnPoint;

	private Rider rider;

	void Start()
	{
		respawnPoint = transform.position;
		SpawnBike();
	}

	private void SpawnBike()
	{
		// A player who never chose a bike rides the first one, which is always unlocked.
		string moto = Singletone<PlayerData>.instance.CurrentMotoName;
		Bike = ResourcesManager.LoadPlayersPrefab(moto == string.Empty ? Bikes.MotoA_00.ToString() : moto);
		Bike.transform.position = respawnPoint;
		rider = Bike.GetComponentInChildren<Rider>();
		SAC_Singleton<TrickController>.instance.InitBike(Bike);
	}

	public void StartRace()
	{
		Singletone<GameUIController>.instance.StartRace();
	}

	public void RegisterNewCheckpoint(Vector3 position)
	{
		respawnPoint = position;
		CheckPointCounter++;
		SAC_Singleton<TrickController>.instance.SaveCheckpointScore();
	}

	#region CONTROLS
	public void Gas()
	{
		Bike.gas = true;
	}

	public void ReelaseGas()
	{
		Bike.gas = false;
	}

	public void Break()
	{
		Bike.brake = true;
	}

	public void ReelaseBreak()
	{
		Bike.brake = false;
	}

	public void TitlLeft()
	{
		Bike.tilt = 1f;
	}

	public void TitlLeftReleace()
	{
		Bike.tilt = 0f;
	}

	public void TitRight()
	{
		Bike.tilt = -1f;
	}

	public void TitRightReleace()
	{
		Bike.tilt = 0f;
	}

	public void DownJump()
	{
		rider.BendDown(bendMass);
	}

	public void DownJumpReleace()
	{
		rider.Jump(jumpStrength);
	}
	#endregion

	/// <summary>
	/// The rider falls, and a fresh bike comes after respawnDelay seconds.
	/// </summary>
	public void RiderCrashed()
	{
		if (IsDead || IsRaceFinished)
		{
			return;
		}
		IsDead = true;
		rider.FallDown();
		Invoke("RestartLevel", respawnDelay);
	}

	public void RestartLevel()
	{
		Destroy(Bike.gameObject);
		SpawnBike();
		IsDead = false;
		SAC_Singleton<TrickController>.instance.BackToLastCheckpointScore();
	}

	/// <summary>
	/// Stars by the race time against the track's star times; the state is saved only when better.
	/// </summary>
	public void FinishRace()
	{
		if (IsRaceFinished)
		{
			return;
		}
		IsRaceFinished = true;
		SAC_Singleton<TrickController>.instance.CheckForTricks = false;
		Singletone<GameUIController>.instance.FinishRace();
		float time = Singletone<GameUIController>.instance.timer.CurrentTime;
		foreach (Track track in Enum.GetValues(typeof(Track)))
		{
			TrackTemplate tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(track);
			if (tpl.Scene != Application.loadedLevelName)
			{
				continue;
			}
			TrackState state = tpl.state;
			int cash = tpl.DefaultCash;
			if (time <= tpl.Star3Time)
			{
				state = TrackState.Gold;
				cash = tpl.ThreeStarsCash;
			}
			else if (time <= tpl.Star2Time)
			{
				state = TrackState.Silver;
				cash = tpl.TwoStarsCash;
			}
			else if (time <= tpl.Star1Time)
			{
				state = TrackState.Bronze;
				cash = tpl.OneStarCash;
			}
			if (state > tpl.state)
			{
				tpl.state = state;
			}
			Singletone<CashController>.instance.AddToPlayerCash(cash + SAC_Singleton<TrickController>.instance.GetTrickScore);
		}
	}
}
