/*
 * Shows the player's bikes one at a time on a platform, which spins when the mouse is dragged, and
 * the arrow keys cycle through the bikes. Each newly loaded bike is parented to the platform, and
 * its wheels are frozen 1.5 seconds later. Until then bRotatingAvailable stays false, which blocks
 * both switching and starting a new drag. The chosen bike's name is written back to PlayerData so
 * that the next Start restores it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GarageController : MonoBehaviour
{
	#region internals
	const float SCALE_FACTOR = 0.33f;

	bool bRotatingAvailable = false;
	bool bRotating = false;

	Vector3 _mouseOldPos;

	public GameObject platform = null;

	List<string> _playerMotos;
	GameObject _currentMoto;

	int _currentMotoIndex;
	float _deltax = 0f;
	float _dampVelocity = 0f;
	float _smoothTime = 0.25f;

	#endregion

	#region methods

	void Awake()
	{
			_playerMotos = Singletone<GameConfig>.instance.Motos;
	}

	// Use this for initialization
	void Start()
	{
		if (_playerMotos.Count == 0)
		{
			return;
		}
		
		string currentMotoNameFromStorage = PlayerData.instance.CurrentMotoName;

		// Falls back to index 0 when the stored name is empty or not in the list.
		if (!currentMotoNameFromStorage.Equals(string.Empty) && _playerMotos.IndexOf(currentMotoNameFromStorage) != -1)
		{
			_currentMotoIndex = _playerMotos.IndexOf(PlayerData.instance.CurrentMotoName);
		}

		_currentMoto = LoadCarPrefab(_playerMotos[_currentMotoIndex]);
		_currentMoto.SetActive(false);
		SetMotoStartValues();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyUp(KeyCode.RightArrow) && bRotatingAvailable)
		{
			// Wraps around: with three bikes, Right from index 2 goes to 0, and Left from index 0
			// goes to 2.
			_currentMotoIndex = _currentMotoIndex < _playerMotos.Count - 1 ? _currentMotoIndex + 1 : 0;
			ChangeMoto();
		}
		if (Input.GetKeyUp(KeyCode.LeftArrow) && bRotatingAvailable)
		{
			_currentMotoIndex =  _currentMotoIndex > 0 ? _currentMotoIndex - 1 : _playerMotos.Count - 1;
			ChangeMoto();
		}

		if(Input.GetMouseButtonDown(0) && bRotatingAvailable)
		{
			bRotating = true;
			_mouseOldPos = Input.mousePosition;
		}

		// After release, mousePos equals the old position, so the target is zero. _deltax then
		// decays toward zero and the platform coasts to a stop.
		if(bRotating || Mathf.Abs(_dampVelocity) > 0.0001f)
		{
			Vector3 mousePos;
			if(bRotating)
			{
				mousePos = Input.mousePosition;
			}
			else
			{
				mousePos = _mouseOldPos;
			}

			// Dragging 30 pixels right in one frame gives a target of -9.9 degrees for that frame,
			// smoothed over 0.25 seconds.
			float targetdeltax = (_mouseOldPos.x - mousePos.x) * SCALE_FACTOR;
			_deltax = Mathf.SmoothDamp(_deltax, targetdeltax, ref _dampVelocity, _smoothTime);
			platform.transform.Rotate (Vector3.up, _deltax, Space.World);
			_mouseOldPos = mousePos;
		}

		if(Input.GetMouseButtonUp(0))
		{
			bRotating = false;
			_mouseOldPos = Input.mousePosition;
		}
	}

	GameObject LoadCarPrefab(string prefabName)
	{
		return Instantiate(Resources.Load<GameObject>("Vehicles/" + prefabName)) as GameObject;
	}

	void ChangeMoto()
	{
		// Input stays locked until FreezeMoto runs for the new bike.
		bRotatingAvailable = false;
		Destroy(_currentMoto);
		_currentMoto = LoadCarPrefab(_playerMotos[_currentMotoIndex]);
		SetMotoStartValues();
		PlayerData.instance.CurrentMotoName = _playerMotos[_currentMotoIndex];
		Debug.Log("Change moto");
	}

	void SetMotoStartValues()
	{
		Vector3 position = _currentMoto.transform.position;
		_currentMoto.transform.position = position;
		_currentMoto.transform.parent = platform.transform;
		_currentMoto.SetActive (true);
		Invoke("FreezeMoto", 1.5f);
	}

	void FreezeMoto()
	{
		BikeControl bike = _currentMoto.GetComponent<BikeControl>();
		foreach (Wheel2D wheel in bike.parts.wheels)
		{
			wheel.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			wheel.suspension.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		}

		bRotatingAvailable = true;
	}

	void StartRace()
	{
		LevelLoader.instance.LoadLevel("BrireRoPreview");
	}
	#endregion
}
