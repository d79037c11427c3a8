// Stand-in for a plug-in's singleton base class: the scene's object of T, else a new GameObject with T.
using UnityEngine;

public abstract class SAC_Singleton<T> : Singletone<T> where T : MonoBehaviour
{
}
