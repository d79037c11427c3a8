using UnityEngine;

using System.Collections.Generic;

public class BikeStatsBar : MonoBehaviour
{
	public List<GameObject> Cells = new List<GameObject>();
	

	
	public void SetStat(int stat)
	{
		// Activates at most Cells.Count cells, so a stat of 7 with five cells lights all five; the
		// cells past the stat are turned off.
		int count = stat;
		if(stat > Cells.Count)
		{
			count = Cells.Count;
		}
		
		for(int i =0;i< Cells.Count;i++)
		{
			Cells[i].SetActive(i < count);
		}
	}
}
