using UnityEngine;

/// <summary>
/// A block of the track list; the list scrolls from block to block in TrackBlocks order.
/// </summary>
public class TrackBlockUI : MonoBehaviour
{
	public TrackBlocks BlockName;
}
