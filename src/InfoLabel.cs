/*
 * Shows a localized message on this object's Text, white as given or red with a "+ " prefix, then
 * replays the object's animation from its start; Start must have fetched the Text before either
 * Show call.
 */
using UnityEngine;
using UnityEngine.UI;
public class InfoLabel : MonoBehaviour 
{
	Text Label;

	void Start()
	{
		Label = GetComponent<Text>();
	}
	
	public void ShowLabelWhite(string txt)
	{
		Label.color = Color.white;
		Label.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(txt); 
		PlayAnimationForward(gameObject);
	}
	public void ShowLabelRed(string txt)
	{
		Label.color = Color.red;
		Label.text = "+ " + SA_Singleton<LocalizationController>.instance.GetLocalizedString(txt); 
		PlayAnimationForward(gameObject);
	}
	private void PlayAnimationForward(GameObject obj)
	{
		// animation.name is the GameObject's name, so a clip with that name must exist.
		obj.animation[obj.animation.name].normalizedTime = 0;
		obj.animation[obj.animation.name].speed = 1;
		obj.animation.Play();
	}
	
	private void PlayAnimationBackward(GameObject obj)
	{
		obj.animation[obj.animation.name].normalizedTime = 1;
		obj.animation[obj.animation.name].speed = -1;
		obj.animation.Play();		
	}

}
