using UnityEngine;

/// <summary>
/// Empty marker: a first-person camera anchor on a bike.
/// </summary>
public class FPSCampPointer : MonoBehaviour
{

}
