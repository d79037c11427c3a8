using System;
using UnityEngine;

/// <summary>
/// A horizontal slider whose value from 0 to 1 follows the handle's x between the Min and Max
/// markers. StartMove and StopMove bracket a drag, and FixedUpdate moves the handle under the mouse
/// while the drag lasts. MoveHandlerByValue does the reverse and places the handle from the value.
/// </summary>
public class MySlider : MonoBehaviour {

	public RectTransform Handler;
	public RectTransform Min;
	public RectTransform Max;

	bool isMoveing = false;

	Vector3 HandlerPoint;
	Vector3 MinPoint;
	Vector3 MaxPoint;

	float sliderValue;
	public float SliderValue
	{
		get {
			return sliderValue;
		}
		set {
			// The event fires only on a real change, and before the field is stored, so a handler
			// reading SliderValue still sees the old value.
			if (sliderValue != value) {
				OnValueChanged(value);
				sliderValue = value;
			}
		}
	}

	/// <summary>
	/// The empty default delegate lets the setter raise the event with no subscribers without a
	/// null check.
	/// </summary>
	public event Action<float> OnValueChanged = delegate {};

	void Start()
	{
		MinPoint = Min.transform.position;
		MaxPoint = Max.transform.position;

		// The handle's screen y and depth are kept, so that dragging changes only x.
		HandlerPoint = Camera.main.WorldToScreenPoint(Handler.transform.position);

		// Setting SliderValue later does not move the handle; MoveHandlerByValue must be called
		// again.
		MoveHandlerByValue();
	}

	void FixedUpdate()
	{
		if (isMoveing)
		{
			// Only the mouse x is used, so the handle stays on its row at the depth captured in
			// StartMove.
			Vector3 screenPoint = new Vector3(Input.mousePosition.x, HandlerPoint.y, HandlerPoint.z);
			Vector3 posInWorld  = Camera.main.ScreenToWorldPoint(screenPoint);

			// Example: with Min at x -2 and Max at x 2, a mouse mapping to x 3 is clamped to 2,
			// giving value 1.
			posInWorld.x = Mathf.Clamp(posInWorld.x, MinPoint.x, MaxPoint.x);
			Handler.transform.position = posInWorld;
			SliderValue = GetDistanceInValue(MinPoint, Handler.transform.position, MaxPoint);
		}
	}

	public void StartMove()
	{
		HandlerPoint = Camera.main.WorldToScreenPoint(Handler.transform.position);
		isMoveing = true;
	}

	public void StopMove()
	{
		isMoveing = false;
	}

	public void MoveHandlerByValue()
	{
		float distance = GetDistanceFromValue(MinPoint, SliderValue, MaxPoint);
		Handler.transform.position = new Vector3(distance, Handler.transform.position.y, Handler.transform.position.z);
	}

	float GetDistanceFromValue(Vector3 start, float val, Vector3 end)
	{
		// Lerp clamps val to 0..1; for example, 0.25 between -2 and 2 gives x -1.
		return Mathf.Lerp(start.x, end.x, val);
	}

	float GetDistanceInValue(Vector3 start, Vector3 current, Vector3 end)
	{
		return Mathf.InverseLerp(start.x, end.x, current.x);
	}
}
