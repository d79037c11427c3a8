/*
 * Drives the in-race HUD and the pause and win menus, and forwards the on-screen control buttons
 * to GamePlayController.instance. Escape toggles pause by submitting PauseButton or PlayButton,
 * and the IsPaused flag decides which one. Pause and Play set that flag and open or close Menu by
 * playing its animation forward or backward. Leaving the race goes through RestartTrack or
 * GoMainMenu, which restore the time scale and load a scene through LevelLoader.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameUIController : Singletone<GameUIController>
{
    public GameObject Menu;
    public GameObject WinScreen;

    public Button PauseButton;
    public Button PlayButton;


    public Timer timer;
    public InfoLabel InfoLabel;

    /// <summary>
    /// Indices 0 and 1 are toggled as the go/break pair and 2 and 3 as the left/right pair, so the
    /// list needs at least four entries; HideUI and ShowUI touch every entry.
    /// </summary>
    public List<GameObject> UI= new List<GameObject>();

    /// <summary>
    /// Counts only the restarts made while the player is alive, and GoMainMenu sends it to
    /// analytics.
    /// </summary>
    private int RestartCounter;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsPaused)
            {
                // OnSubmit runs the button's click handlers as if it were pressed, so Escape takes
                // the same path as tapping the button.
                PlayButton.OnSubmit(null);
            }
            else
            {
                PauseButton.OnSubmit(null);
            }
        }
    }
    
    #region BUTTONS CRAZY UI
    public void ShowGoBreak()
    {
        UI[0].SetActive(true);
        UI[1].SetActive(true);
    }

    public void HideGoBreak()
    {
        UI[0].SetActive(false);
        UI[1].SetActive(false);
    }

    public void ShowLeftRight()
    {
        UI[2].SetActive(true);
        UI[3].SetActive(true);
    }

    public void HideLeftRight()
    {
        UI[2].SetActive(false);
        UI[3].SetActive(false);
    }

    public void PlayClickSound()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
    }
    #endregion

    #region START RACE

    public void StartRace()
    {
        InfoLabel.ShowLabelWhite("go");
        timer.StartTimer();
    }
   
    #endregion
    #region GoToMenu

    public void RestartTrack()
    {
        Time.timeScale = 1;    
        LevelLoader.instance.LoadLevel(Application.loadedLevelName);
    }

    public void RestartLevel()
    {
        if (GamePlayController.instance.IsDead)
        {
            // A restart requested while dead is ignored and not counted.
            return;
        }
        RestartCounter++;

        GamePlayController.instance.RestartLevel();
    }

    public void Play()
    {
        IsPaused = false; 
        PlayAnimationBackward(Menu);
    }

    /// <summary>
    /// Appended to the scene name to form the analytics event name, so a scene named Level1 sends
    /// "Level1 restarts to checkpoint".
    /// </summary>
    private string TRACK_COUNT = " restarts to checkpoint";
    private string LAST_CHECKPOINT = " last checkpoint";

    public void GoMainMenu()
    {
        AnalyticManager.SendEvent(Application.loadedLevelName + TRACK_COUNT, RestartCounter.ToString());
        AnalyticManager.SendEvent(Application.loadedLevelName + LAST_CHECKPOINT, GamePlayController.instance.CheckPointCounter.ToString());

        Time.timeScale = 1;
        PlayerData.instance.MainMenuState = 1;
        LevelLoader.instance.LoadLevel("MainMenu");
    }
    #endregion
    private bool IsPaused = false;
    public void Pause()
    {
        IsPaused = true;
        PlayAnimationForward(Menu);
        
    }

    public void FinishRace()
    {
        HideUI();
        timer.StopTimer();
        PlayAnimationForward(WinScreen);
    }

    #region CONTROL KEY EVENTS
    public void TitlLeft()
    {
        GamePlayController.instance.TitlLeft();
    }

    public void TitlLeftReleace()
    {
        GamePlayController.instance.TitlLeftReleace();
    }


    public void TitRight()
    {
        GamePlayController.instance.TitRight();
    }

    public void TitRightReleace()
    {
        GamePlayController.instance.TitRightReleace();
    }

    public void DownJump()
    {
        GamePlayController.instance.DownJump();
    }

    public void DownJumpReleace()
    {
        GamePlayController.instance.DownJumpReleace();
    }
    #endregion
    #region GO BREAK

    public void Gas()
    {
        GamePlayController.instance.Gas();
    }

    public void ReelaseGas()
    {
        GamePlayController.instance.ReelaseGas();
    }

    public void Break()
    {
        GamePlayController.instance.Break();
    }

    public void ReelaseBreak()
    {
        GamePlayController.instance.ReelaseBreak();
    }

    #endregion


    public void HideUI()
    {
       foreach(GameObject item in UI )
       {
           item.SetActive(false);
       }
    }

    public void ShowUI()
    {
        foreach (GameObject item in UI)
        {
            item.SetActive(true);
        }
    }

    private void PlayAnimationForward(GameObject obj)
    {
        // Both helpers drive the clip whose state name equals the object's name. Forward starts at
        // time 0 with speed 1 to open the object, and backward starts at time 1 with speed -1, so
        // the same clip plays in reverse to close it.
        obj.animation[obj.animation.name].normalizedTime = 0f;
        obj.animation[obj.animation.name].speed = 1;
        obj.animation.Play();
    }

    private void PlayAnimationBackward(GameObject obj)
    {
        obj.animation[obj.animation.name].normalizedTime = 1f;
        obj.animation[obj.animation.name].speed = -1;
        obj.animation.Play();
    }
}
