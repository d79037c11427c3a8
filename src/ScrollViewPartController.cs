/*
 * Runs a horizontal strip of parts that snaps so one part sits at the pivot centre. Parts register
 * themselves. Pointer down marks the nearest part as current, and dragging shifts the strip
 * through MoveTo(float). Pointer up snaps to the current part or its nearest neighbour with an
 * animated move. The snapped x is saved in PlayerPrefs under the parent's name and restored in
 * Start. Every nearest-part search also runs CheckBike, which updates the track button and the
 * current bike name.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class ScrollViewPartController : MonoBehaviour
{
	private RectTransform Pivot;
	private Vector2 PivotCenterPoint;
	private List<RectTransform> parts = new List<RectTransform>();
	private RectTransform current;
	private Button[] Buttons;
	Vector3 DownPoint = Vector3.zero;
	Vector3 UpPoint = Vector3.zero;

	public bool IsDisableButtons = false;

	void OnEnable()
	{
		TrackUI.OnAnimationEnd += this.OnAnimationEnd;
	}

	void OnDisable()
	{
		TrackUI.OnAnimationEnd -= this.OnAnimationEnd;
	}



	void Start()
	{
		// GetComponentInParent searches this object before its parents.
		Pivot = GetComponentInParent<RectTransform>();
		PivotCenterPoint = Pivot.rect.center;
		// The saved x is restored only when a key exists, because GetFloat would return 0 for a
		// missing key.
		if (PlayerPrefs.HasKey(transform.parent.name))
		{
			Vector2 move = new Vector2(StartPoint, transform.position.y);
			transform.position = move;
		}

		// Needs at least one registered part; parts[0] throws on an empty list.
		current = GetNearest();
		
		// This handler lives until OnDestroy, while the animation handler follows OnEnable and
		// OnDisable.
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += this.OnPurchaseFlowFinishedAction;
		Buttons = GetComponentsInChildren<Button>();
	}

	public void SetNextBlockPosition()
	{
		// Jumps at once, with no animation; for example, a pivot centre at 0 and the next block at
		// 4 shift the strip by -4. The current field is not updated here.
		float XDistance = PivotCenterPoint.x - GetNextBlock().position.x;
		Vector2 movePos = new Vector2(transform.position.x + XDistance, transform.position.y); 
		transform.position = movePos;
		StartPoint = movePos.x;
	}

	public void CheckBike()
	{
		// The part's name is used to find a GameObject. When that object has no BikeUI, bike is
		// null and nothing changes.
		BikeUI bike = GameObject.Find(current.name).GetComponent<BikeUI>();
		if (bike != null)
		{
			bike.UpdateState();
			// A locked or disabled bike hides the track button; any other bike shows it.
			if (bike.IsLocked || bike.isDisabled)
			{
				Singletone<MainMenuController>.instance.HideTrackButton();
			}
			else
			{
				Singletone<MainMenuController>.instance.ShowTrackButton();
			}
			Singletone<PlayerData>.instance.CurrentMotoName = bike.name;
		}
	}

	public void CheckBike(RectTransform current)
	{
		BikeUI bike = GameObject.Find(current.name).GetComponent<BikeUI>();
		if (bike != null)
		{
			bike.UpdateState();
			if (bike.IsLocked || bike.isDisabled)
			{
				Singletone<MainMenuController>.instance.HideTrackButton();
			}
			else
			{
				Singletone<MainMenuController>.instance.ShowTrackButton();
			}
			Singletone<PlayerData>.instance.CurrentMotoName = bike.name;
		}
	}

	public void OnAnimationEnd()
	{

	}

	public void EnableButtons()
	{
		// Both EnableButtons and DisableButtons do nothing unless IsDisableButtons is set, and
		// both need Buttons, which Start fills.
		if (!IsDisableButtons)
		{
			return;
		}
		Debug.Log("EnableButtons");
		foreach (Button button in Buttons)
		{
			TrackUI trackUi = button.GetComponent<TrackUI>();
			Image img = button.GetComponent<Image>();
			if (trackUi != null)
			{
				trackUi.isClickable = true;
				// TrackUI moves its label under the button here, and moves it out to the button's
				// parent in DisableButtons.
				trackUi.PutTextToButton();
			}
			if (img != null)
			{
				img.enabled = true;
			}
			button.enabled = true;
		}
	}

	public void DisableButtons()
	{
		if (!IsDisableButtons)
		{
			return;
		}
		Debug.Log("DisableButtons");
		foreach (Button button in Buttons)
		{
			TrackUI trackUi = button.GetComponent<TrackUI>();
			Image img = button.GetComponent<Image>();
			if (trackUi != null)
			{
				trackUi.isClickable = false;
				trackUi.GetTextFromButton();
			}
			if (img != null)
			{
				img.enabled = false;
				
			}
			button.enabled = false;
		}
	}

	public void Register(RectTransform rect)
	{
		parts.Add(rect);
	}

	public void OnPointerUp()
	{
		UpPoint = Input.mousePosition;
		// Horizontal travel under 5 pixels counts as a tap, so the strip is not moved and
		// TrackUI's own check decides the click.
		if(Mathf.Abs(UpPoint.x - DownPoint.x) < 5)
		{
		}
		else
		{
			float offset = PivotCenterPoint.x - current.position.x;
			if (Mathf.Abs(offset) > 2)
			{
				// Past an end, the strip snaps back. Example: with the centre at 0 and the first
				// part at 3, the offset is -3, so it returns to the first part. A middle part at 3
				// would instead hand over to the nearest other part.
				if (isFirst(current) && offset < 0 || isLast(current) && offset > 0)
				{
					MoveTo(current);
					return;
				}
				current = GetNearestExcept(current);
			}
			MoveTo(current); 
		}
	}

	public void OnPointerDown()
	{
		// Current is measured again from real positions, since the strip may have moved since the
		// last snap.
		current = GetNearest();
		DownPoint = Input.mousePosition;
	}
	bool isFirst(RectTransform cur)
	{
		// First and last are decided by x position, not by order of registration.
		RectTransform first = parts[0];
		foreach (var part in parts)
		{
			if(part.transform.position.x < first.transform.position.x)
			{
				first = part;
			}
		}
		if(first == cur) return true;
		return false;
	}
	bool isLast(RectTransform cur)
	{
		RectTransform last = parts[0];
		foreach (var part in parts)
		{
			if (part.transform.position.x > last.transform.position.x)
			{
				last = part;
			}
		}
		if (last == cur) return true;
		return false;
	}

	private RectTransform GetNextBlock()
	{
		RectTransform newCurrent = current;
		TrackBlockUI trackBlockUi = newCurrent.gameObject.GetComponent<TrackBlockUI>();
		// Current must carry a TrackBlockUI.
		int blockId = (int)trackBlockUi.BlockName;

		int nextBlockId = blockId + 1;


		// Example: block id 2 looks for block 3. Past the last defined block, current is returned,
		// so SetNextBlockPosition only centres it again.
		if (Enum.IsDefined(typeof(TrackBlocks), (TrackBlocks)nextBlockId))
		{

			TrackBlocks nextBlockName = (TrackBlocks)nextBlockId;

			foreach(var part in parts)
			{
				TrackBlockUI tBlock = part.GetComponent<TrackBlockUI>();
				if (tBlock != null)
				{
					// If several parts share the block name, the last one registered wins.
					if (tBlock.BlockName == nextBlockName)
					{
						newCurrent = part;
					}
				}
			}
		}
		return newCurrent;
	}

	RectTransform GetNearest()
	{
		RectTransform nearest = parts[0];
		// Screen width is the starting bound, so a part farther than that from centre is never
		// chosen; if none is that near, the first part is kept.
		float distance = Screen.width;
		foreach (var part in parts)
		{
			float curDistance = PivotCenterPoint.x - part.transform.position.x;
			if (Mathf.Abs(curDistance) < Mathf.Abs(distance))
			{
				distance = curDistance;
				nearest = part;
			}
		}
		// Each search also updates the track button and bike name for the part it picks.
		CheckBike(nearest);
		return nearest;
	}
	RectTransform GetNearestExcept(RectTransform ex)
	{
		// With no other part near, the excluded part stays chosen.
		RectTransform nearest = ex;
		float distance = Screen.width;
		foreach (var part in parts)
		{
			if(part==ex) continue;
			float curDistance = PivotCenterPoint.x - part.transform.position.x;
			if (Mathf.Abs(curDistance) < Mathf.Abs(distance))
			{
				distance = curDistance;
				nearest = part;
			}
		}

		CheckBike(nearest);
		return nearest;
	}

	/// <summary>
	/// Used by TrackUI while dragging; the shift is applied at once and not saved.
	/// </summary>
	public void MoveTo(float shift)
	{
		Vector2 movePos = new Vector2(transform.position.x + shift, transform.position.y); 
		transform.position = movePos;
	}
	private void MoveTo(RectTransform target)
	{
		float XDistance = PivotCenterPoint.x - target.position.x;
		Vector2 movePos = new Vector2(transform.position.x + XDistance, transform.position.y); 
		// The final x is saved before the animation starts, so a reload mid-move restores the
		// snapped spot.
		StartPoint = movePos.x;
		StartCoroutine(MovePart(movePos));
	}
	public float StartPoint
	{
		// The key is the parent's name, so controllers under parents with the same name share one
		// saved value.
		set { PlayerPrefs.SetFloat(transform.parent.name, value); }
		get { return PlayerPrefs.GetFloat(transform.parent.name); }
	}

	IEnumerator MovePart(Vector3 target)
	{
		float time = 0;
		while (time < 1)
		{
			// Each step lerps from the position already moved, so the strip closes in fast. At 3 ×
			// deltaTime per frame, the loop ends after about a third of a second.
			transform.position = Vector3.Lerp(transform.position, target, time);
			time += Time.deltaTime * 3;
			yield return null;
		}
	}

	void OnPurchaseFlowFinishedAction(UM_PurchaseResult res)
	{
		Debug.Log("OnPurchaseFlowFinishedAction");
		// The returned part is discarded, and current is not changed; only CheckBike's update is
		// used.
		GetNearestExcept(current);
	}

	void OnDestroy()
	{
		UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= this.OnPurchaseFlowFinishedAction;
	}
}
