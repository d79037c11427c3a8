using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public enum Track
{
	Track1 = 0,
	Track2,
	Track3,
	Track4,
	Track5,
	Track6,
	Track7,
	Track8,
	Track9,
	Track10,
	Track11,
	Track12,
	Track13,
	Track14,
	Track15,
	Track16,
	Track17,
	Track18,
	Track19,
	Track20,
}

/// <summary>
/// Track templates from the Tracks sheet, read once: A track, B name, C scene, D-F star times in
/// seconds, G-J cash for one, two and three stars and without stars, K crash penalty, L max penalty.
/// </summary>
public class TracksConfig : SA_Singleton<TracksConfig>
{
	private Dictionary<string, TrackTemplate> templates;

	public TrackTemplate GetTrackTemplate(Track track)
	{
		if (templates == null)
		{
			templates = new Dictionary<string, TrackTemplate>();
			List<string> tracks = GoogleDocAPI.GetList<string>("Tracks", new GDCellRange("A2", GDRanageDirection.Collumn));
			for (int i = 0; i < tracks.Count; i++)
			{
				List<string> row = GoogleDocAPI.GetList<string>("Tracks", new GDCellRange("B" + (i + 2)));
				TrackTemplate tpl = new TrackTemplate();
				tpl.Name = row[0];
				tpl.Scene = row[1];
				tpl.Star1Time = int.Parse(row[2]);
				tpl.Star2Time = int.Parse(row[3]);
				tpl.Star3Time = int.Parse(row[4]);
				tpl.OneStarCash = int.Parse(row[5]);
				tpl.TwoStarsCash = int.Parse(row[6]);
				tpl.ThreeStarsCash = int.Parse(row[7]);
				tpl.DefaultCash = int.Parse(row[8]);
				tpl.CrashPenalty = float.Parse(row[9], CultureInfo.InvariantCulture);
				tpl.MaxPenalty = int.Parse(row[10]);
				templates[tracks[i]] = tpl;
			}
		}
		return templates[track.ToString()];
	}
}
