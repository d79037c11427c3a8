using UnityEngine;

/// <summary>
/// Turns the driver's input into forces: gas drives the back wheel, brake slows both wheels and tilt
/// turns the bike body.
/// </summary>
public class BikeControl : MonoBehaviour
{
	public BikeParts parts;

	public float motorTorque = 40f;
	public float brakeTorque = 20f;
	public float tiltTorque = 30f;

	public bool gas;
	public bool brake;

	/// <summary>
	/// 1 leans back, -1 leans forward.
	/// </summary>
	public float tilt;

	void FixedUpdate()
	{
		if (gas)
		{
			parts.backWheel.rigidbody.AddTorque(Vector3.back * motorTorque);
		}
		if (brake)
		{
			foreach (Wheel2D wheel in parts.wheels)
			{
				wheel.rigidbody.AddTorque(-wheel.rigidbody.angularVelocity * brakeTorque);
			}
		}
		if (tilt != 0f)
		{
			rigidbody.AddTorque(Vector3.forward * tilt * tiltTorque);
		}
	}
}
