using UnityEngine;

public class GameUILoader : MonoBehaviour {

 

	// Use this for initialization
	void Awake () {
        // Creating the GameUI prefab in Awake makes the race UI exist before other scripts' Start
        // runs.
        ResourcesManager.LoadObjectPrefab("GameUI");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
