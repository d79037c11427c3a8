using UnityEngine;

public class JointBreakController : MonoBehaviour
{
	/// <summary>
	/// Removes this object's joint, so the part falls free.
	/// </summary>
	public void Break()
	{
		Destroy(GetComponent<Joint>());
	}
}
