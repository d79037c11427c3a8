/*
 * Track block kinds; PlayerData builds each unlock key as "Block_" plus the member name.
 */
using UnityEngine;

public enum TrackBlocks
{
	Cube_1 = 0,
	forest,
	yellowforest,
	hell,
	Cube_2,
	Stairs_1,
	Stairs_2,
	Stairs_3,
	Stairs_4,
	Plank,
	
	Empty,
}
