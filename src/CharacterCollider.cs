using UnityEngine;

/// <summary>
/// The rider's body: touching anything that is not part of the bike is a crash.
/// </summary>
public class CharacterCollider : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.GetComponent<BikeColliderPart>() == null)
		{
			Singletone<GamePlayController>.instance.RiderCrashed();
		}
	}
}
