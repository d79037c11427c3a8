/*
 * Describes one track's scene, star times, cash rewards and crash penalty, and keeps its best time
 * and state in PlayerPrefs under keys built from Name.
 */
using UnityEngine;

public enum TrackState
{
	FirstTime = 0,
	Launched = 1,
	PassedOut = 2,	
	Started = 3,
	Locked,
	Open,
	Bronze,
	Silver,
	Gold,
}

public class TrackTemplate
{
	public string Name;
	
	public string Scene;
	
	public int Star1Time;
	public int Star2Time;
	public int Star3Time;
	
	public int OneStarCash;
	public int TwoStarsCash;
	public int ThreeStarsCash;
	
	public int DefaultCash;

	public float CrashPenalty;	

	public int MaxPenalty;

	
    public float BestTimeInTicks 
	{
		get { return PlayerPrefs.GetFloat(Name + "_BestTime", 0.0f); }
		set { PlayerPrefs.SetFloat(Name + "_BestTime",  value); }
	}	
	
    public TrackState state 
	{
		get { 
			// A track never saved reads as FirstTime; changing Name loses the saved state and best
			// time.
			return (TrackState) PlayerPrefs.GetInt(Name + "_state", (int) TrackState.FirstTime); 
		}
		set { 
			PlayerPrefs.SetInt(Name + "_state", (int) value); 
		}
	}	
}
