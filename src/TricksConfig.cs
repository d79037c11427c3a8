/*
 * Reads trick templates from the Tricks sheet once, on first request, then serves them by id.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Trick templates from the Tricks sheet, read once: A id, B name, C points.
/// </summary>
public class TricksConfig : SA_Singleton<TricksConfig>
{
	private Dictionary<string, TrickTemplate> templates;

	public TrickTemplate GetTrickTemplate(string id)
	{
		if (templates == null)
		{
			templates = new Dictionary<string, TrickTemplate>();
			// Ids run down column A from row 2 to the first empty cell; offsets 1 and 2 read names
			// from B and points from C.
			GDCellRange ids = new GDCellRange("A2", GDRanageDirection.Collumn);
			Dictionary<string, string> names = GoogleDocAPI.GetDictionary<string, string>("Tricks", new GDCellDictionaryRange(ids, 1));
			Dictionary<string, int> points = GoogleDocAPI.GetDictionary<string, int>("Tricks", new GDCellDictionaryRange(ids, 2));
			foreach (string trick in names.Keys)
			{
				TrickTemplate tpl = new TrickTemplate();
				tpl.ID = trick;
				tpl.Name = names[trick];
				tpl.Points = points[trick];
				templates[trick] = tpl;
			}
		}
		// An unknown id throws KeyNotFoundException.
		return templates[id];
	}
}
