/*
 * In Awake, picks the Image sprite from PlayerData.CurrentLocation; any value other than Sng or
 * Other leaves the sprite unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalePictureSwitch : MonoBehaviour 
{
	public Sprite SngImage;
	public Sprite OthersImage;
	void Awake () 
	{
		Image img = GetComponent<Image>();
		switch(PlayerData.CurrentLocation)
		{
			case UserLocation.Sng : 
				img.sprite = SngImage;
			break;
			
			case UserLocation.Other : 
				img.sprite = OthersImage;
			break;
		}
	}
	
}
