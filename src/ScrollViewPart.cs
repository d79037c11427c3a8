/*
 * Registers its own RectTransform in Awake with the nearest ScrollViewPartController in its
 * hierarchy, so the controller's list is filled before the controller's Start reads it.
 */
using UnityEngine;

public class ScrollViewPart : MonoBehaviour {

	void Awake()
	{
		GetComponentInParent<ScrollViewPartController>().Register(GetComponent<RectTransform>());
	}
}
