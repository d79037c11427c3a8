/*
 * A track button in the scrolling strip. Start loads the track's template and shows its name and
 * three star sprites by state. Press, drag and release are passed on to ScrollViewPartController.
 * A release that stays within SHIFT_DELTA of the press on both axes counts as a click, which
 * starts the press animation and notifies MainMenuController.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class TrackUI : MonoBehaviour
{
	/// <summary>
	/// Measured in world units on each axis. Example: a press at (1.00, 0.50) and a release at
	/// (1.05, 0.52) is a click; a release at x 1.10 is not.
	/// </summary>
	const float SHIFT_DELTA = 0.075f;

	public ScrollViewPartController scrollView;
	public Track track;
	public	bool BlockIsOpen = false;

	float startX;
	float startY;
    Vector3 startPos = Vector3.zero;
	public bool isClickable = true;

	public Text TextFiled;
	public Image Image1;
	public Image Image2;
	public Image Image3;

	/// <summary>
	/// Shared by all TrackUI instances. The empty default lets it be raised with no listeners.
	/// </summary>
	public static event Action OnAnimationEnd = delegate {  };

	TrackTemplate _tpl;


	void Start()
	{
		_tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(track);
		TextFiled.text = _tpl.Name;

        // These defaults stay only when the state matches none of the cases below.
        string star1 = "star empty";
        string star2 = "star empty";
        string star3 = "star empty";
		switch (_tpl.state)
		{
			// Locked hides the first two stars and shows a lock in the third slot.
			case TrackState.Locked:
                star1 = "star_invisible";
                star2 = "star_invisible";
                star3 = "lock_icon";
                
				break;
			case TrackState.Open:
                star1 = "star_empty";
                star2 = "star_empty";
                star3 = "star_empty";
				break;
			// Bronze, Silver and Gold fill one, two and three golden stars in turn.
			case TrackState.Bronze:
                star1 = "star_golden";
                star2 = "star_empty";
                star3 = "star_empty";
				break;
			case TrackState.Silver:
                star1 = "star_golden";
                star2 = "star_golden";
                star3 = "star_empty";
				break;
			case TrackState.Gold:
                star1 = "star_golden";
                star2 = "star_golden";
                star3 = "star_golden";
				break;
		}
        Image1.sprite = ResourcesManager.LoadUISprite(star1);
        Image2.sprite = ResourcesManager.LoadUISprite(star2);
        Image3.sprite = ResourcesManager.LoadUISprite(star3);
	}
	/// <summary>
	/// Open track
	/// </summary>
    public void OpenTrack()
    {
        _tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(track);
        // Only a Locked track changes. An open or medalled track keeps its state and its sprites.
        if (_tpl.state == TrackState.Locked)
        {
            _tpl.state = TrackState.Open;
            BlockIsOpen = true;
            Image1.sprite = ResourcesManager.LoadUISprite("star_empty");
            Image2.sprite = ResourcesManager.LoadUISprite("star_empty");
            Image3.sprite = ResourcesManager.LoadUISprite("star_empty");

        }
    }

	public TrackTemplate tpl
	{
		get
		{
			return _tpl;
		}
	}

	public void AnimationEnded()
	{
		OnAnimationEnd();
	}

	public void PutTextToButton()
	{
		// Setting Transform.parent keeps the label's world position.
		TextFiled.transform.parent = transform;
	}

	public void GetTextFromButton()
	{
		TextFiled.transform.parent = transform.parent;
	}

	public void OnClick()
	{
		// The press point is both the origin for the click test and the start for drag deltas.
		startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

		startX = startPos.x;
		startY = startPos.y;
		scrollView.OnPointerDown();

	}

	public void OnDrag()
	{
		// Only the change since the last drag call is applied, and then the reference point moves.
		// Example: a move from x 1.0 to 1.3 shifts the strip by 0.3. startX and startY stay fixed
		// for the click test.
		scrollView.MoveTo(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - startPos.x);
		startPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);


	}

	public void OnPointerUp()
	{
		// The strip snaps first, whether or not this release turns out to be a click.
		scrollView.OnPointerUp();
		var endX = Camera.main.ScreenToWorldPoint(Input.mousePosition).x;
		var endY = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
		if (endX > startX - SHIFT_DELTA && endX < startX + SHIFT_DELTA && endY > startY - SHIFT_DELTA && endY < startY + SHIFT_DELTA)
		{
			var animator = GetComponent<Animator>();
			animator.SetBool("ButtonPressed",true);
			Singletone<MainMenuController>.instance.OnTrackButtonClikc(this);
		}
	}
}
