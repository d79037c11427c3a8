/*
 * On main-menu load, runs a one-time version check and, when it passes, grants 2500 cash and
 * brings older saves in line with newer track gating. The tracks are handled in three groups. For
 * each group, the first track is the gate. If the gate is not Locked, the group's block is
 * unlocked and the next four tracks are moved from Locked to Open. Each group is checked on its
 * own, so a player may get one, two, three or none of them.
 */
using UnityEngine;

public class MainMenuLevelChecker : MonoBehaviour
{
	void Awake()
	{
		// Awake comes before Start for components present when the scene loads, so a cash label
		// that reads the amount in its Start already sees the added 2500.
		this.CheckForUpdate130();
	}

	private void CheckForUpdate130()
	{
		// UpdateController answers true only the first time, and only for a player past the
		// tutorial, so the 2500 cash is given once.
		if (UpdateController.IsVersionUpdatedTo(UpdateController.v130))
		{
			Singletone<CashController>.instance.AddToPlayerCash(2500);
			// Example: if Track6 is Open or has any medal, the forest block is unlocked and Tracks
			// 7 to 10 are opened; if Track6 is still Locked, this group is left as it is.
			TrackTemplate tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track6);
			if (tpl.state != TrackState.Locked)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.forest);

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track7);
				// Only a Locked track is changed, so a track already at Bronze, Silver or Gold
				// keeps its rating.
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track8);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track9);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track10);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;
			}

			// This gate is checked whatever the forest group's result, so a player with Track11
			// open gets the yellowforest group even if Track6 were Locked.
			tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track11);
			if (tpl.state != TrackState.Locked)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.yellowforest);

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track12);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track13);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track14);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track15);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;
			}

			// The hell group follows the same rule, with Track16 as the gate for Tracks 17 to 20.
			tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track16);
			if (tpl.state != TrackState.Locked)
			{
				Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.hell);

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track17);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track18);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track19);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;

				tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track20);
				if (tpl.state == TrackState.Locked) tpl.state = TrackState.Open;
			}
		}
	}
}
