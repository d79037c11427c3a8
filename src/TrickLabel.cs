/*
 * Drives an on-screen trick readout: Awake grabs the Text and registers with TrickController,
 * Start scales fonts to screen width, and setters fill the name and the distance or multiplier
 * line. Show and hide calls play the animation forward or backward, guarded by OnScreen so repeats
 * do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrickLabel : MonoBehaviour {
	private Text TimerLabel;
	public Text NameLabel;
	public Text ScoreLabel;
	
	private bool TimerTurnedOn 	= false;
	private float startTime 	= 0.0f;
	private float currTime 		= 0.0f;
	
	private bool OnScreen		= false;
	
	
	
	void Awake ()
	{
		if (TimerLabel == null)
		{
			TimerLabel  		= GetComponent<Text>();
		}
		
		SAC_Singleton<TrickController>.instance.InitLabel(this);
	}
	
	// Use this for initialization
	void Start () {
		// Integer division: a 1080-pixel-wide screen gives 36 for the timer and 54 for the name.
		TimerLabel.fontSize = Mathf.FloorToInt(Screen.width/30);
		NameLabel.fontSize 	= Mathf.FloorToInt(Screen.width/20);
		
	}
	
	public void SetNameByID(string ID)
	{
		NameLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(ID);
	}
	
	public void SetNameByName(string name)
	{
		NameLabel.text = name;
	}
	
	public void SetDistanceFormated(float distance, int currentCash)
	{	
		// {1:d1} prints cash with at least one digit, so distance 12.5 and cash 5 give "distance
		// :12.50 +$5".
		TimerLabel.text 	= string.Format("distance :{0:F2} +${1:d1}", distance, currentCash);
	}
	
	public void SetEmpty()
	{
		TimerLabel.text = string.Empty;
	}
	
	public void SetFlipkCount(int count, int currentCash)
	{	
		TimerLabel.text  	= string.Format("multiplier x{0:d1} +${1:d1}", count, currentCash);
	}	
	
	public void ShowTimer()
	{
		if (OnScreen)
			return;
		
		OnScreen = true;
		PlayAnimationForward();
	}
	
	public void ShowTimerAndHideInTime(int time)
	{
		if (OnScreen)
			return;
		
		OnScreen = true;
		PlayAnimationForward();		
		
		// Invoke takes seconds; HideTimer then plays backward only if nothing hid the label first.
		Invoke("HideTimer", time);
	}	
	
	public void RelaunchTimer()
	{
		// Replays the show animation without touching OnScreen.
		PlayAnimationForward();				
	}
	
	public void HideTimerInTime(float time)
	{
		if (!OnScreen)
			return;
		
		OnScreen = false;
		// OnScreen clears at once, so a ShowTimer during the delay plays forward and cancels this
		// pending hide.
		Invoke("PlayAnimationBackward", time);
	}
	
	public void HideTimer()
	{
		if (!OnScreen)
			return;
		
		OnScreen = false;
		
		PlayAnimationBackward();	
	}
	
	private void PlayAnimationForward()
	{
		// A hide still waiting from HideTimerInTime would play over this show.
		CancelInvoke("PlayAnimationBackward");
		gameObject.animation[gameObject.animation.name].normalizedTime 	= 0;
		gameObject.animation[gameObject.animation.name].speed 			= 1;
		gameObject.animation.Play(gameObject.animation.name);
	}
	
	private void PlayAnimationBackward()
	{
		gameObject.animation[gameObject.animation.name].normalizedTime 	= 1;
		gameObject.animation[gameObject.animation.name].speed 			= -1;
		gameObject.animation.Play();		
	}
	
}
