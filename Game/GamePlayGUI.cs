/*
 * Draws the touch HUD and the pause, failure and completion dialogs for a level using
 * immediate-mode GUI. Start caches the screen size, resets the static game state and time scale,
 * and loads button textures from Resources. Each OnGUI call first checks for a win (no target
 * objects left) or a loss (player health at or below 0), then dispatches on the static gameState
 * to draw play controls or a dialog. Play controls drive Helicopter_Script movement and static
 * fire flags on Helicopter_Weapon_Script, while level progress, money and death counts live in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class GamePlayGUI : MonoBehaviour
{

    public  Helicopter_Script HelicopterScript;
    public  Helicopter_Weapon_Script HelicopterWeaponScript;
    /// <summary>
    /// Screen width and height are captured once in Start; every rectangle is a fraction of these,
    /// so a resolution change mid-level is not picked up.
    /// </summary>
    float w, h;
    Rect MissileBtnRect, DropBombBtnRect;
    public  GUIStyle ForwardBtnStyle, BackwardBtnStyle, GunBtnStyle, MissileBtnStyle,
        RocketsBtnStyle, DropBombsBtnStyle;
    public  AudioClip TargetLockedClip;

    public GUIStyle PauseBtnStyle;
    /// <summary>
    /// Static, so it survives scene loads and is visible to other scripts; Start puts it back to
    /// PLAY on each level load.
    /// </summary>
    public static GameStates gameState = GameStates.PLAY;

    // PauseDialog Parameters

    Rect DialogBoxRect;
    Texture2D DialogBgTex, AccomplishedTex, FailedTex, PausedTex;
    public GUIStyle RestartBtnStyle, MenuBtnStyle, WVBtnStyle,
        ResumeBtnStyle, NextBtnStyle;

    Texture2D MissionCompleteTex, TapToFinishTex;
    public GUIStyle TransparentStyle;
    bool MissionCompleted;
    /// <summary>
    /// TapTimerDelay sets the blink period of the tap prompt: shown for one delay, hidden for the
    /// next.
    /// </summary>
    float MissionCmpltTimer, TapTimer, TapTimerDelay = 0.4f;
    int HelicopterRank;
    /// <summary>
    /// Static latch that stops one death from being counted more than once; cleared again in Start
    /// and on revive.
    /// </summary>
    public static bool ShowAd;
    /// <summary>
    /// Set when a revive ad is requested from the failure dialog, until FailedDialog restores
    /// health.
    /// </summary>
    public bool isShow;
    private bool kLight;

    public virtual void Start()
    {
        // The death counter restarts on every level load, so the every-fourth-death ad cadence in
        // OnGUI counts within one load.
        PlayerPrefs.SetInt("GameOver", 0);
        AdsManager.HideBanner();
        w = Screen.width;
        h = Screen.height;
        // Time scale and static fields outlive a scene reload, so the restart buttons rely on
        // these resets rather than setting them themselves.
        Time.timeScale = 1;
        gameState = GameStates.PLAY;
        ShowAd = false;

        // The chosen helicopter's rank decides which extra weapon buttons GamePlayButtons draws: 2
        // adds the bomb button, while 3 or 4 add both bombs and missiles.
        HelicopterRank =
            (int)AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter];

        // Positions mix width and height while sizes use height only, keeping the buttons square;
        // on 1920x1080 this rect sits at (1526.4, 715.2) with side 162.
        MissileBtnRect = new Rect(w*0.795f, h - w*0.19f,
            h*0.15f, h*0.15f);

        DropBombBtnRect = new Rect(w*0.89f, h - w*0.22f,
            h*0.15f, h*0.15f);


        // Each style shows the Off texture normally and the On texture while hovered or pressed; a
        // missing resource leaves that state without a background.
        ForwardBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Forward_Off");
        ForwardBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Forward_On");
        ForwardBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Forward_On");

        BackwardBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Backward_Off");
        BackwardBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Backward_On");
        BackwardBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Backward_On");

        GunBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/MachineGun_Off");
        GunBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/MachineGun_On");
        GunBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/MachineGun_On");

        RocketsBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Rockets_Off");
        RocketsBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Rockets_On");
        RocketsBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Rockets_On");

        DropBombsBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/DropBombs_Off");
        DropBombsBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/DropBombs_On");
        DropBombsBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/DropBombs_On");

        MissileBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Missiles_Off");
        MissileBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Missiles_On");
        MissileBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Missiles_On");

        PauseBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Pause_Off");
        PauseBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Pause_On");
        PauseBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Pause_On");

        // PauseDialog Textures and Styles
        DialogBoxRect = new Rect(w*0f, h*-0.32f,
            w*1f, h*1.6f);
        DialogBgTex = (Texture2D) Resources.Load("GamePlay/dialog_bg");
        AccomplishedTex =
            (Texture2D) Resources.Load("GamePlay/Accomplished_title");
        FailedTex = (Texture2D) Resources.Load("GamePlay/Failed_title");
        PausedTex = (Texture2D) Resources.Load("GamePlay/Pause_title");

        RestartBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/restart_off");
        RestartBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/restart_on");
        RestartBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/restart_on");

        MenuBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/home_off");
        MenuBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/home_on");
        MenuBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/home_on");

        WVBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/watch");
        WVBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/watch_hov");
        WVBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/watch_hov");

        ResumeBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/resume_off");
        ResumeBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/resume_on");
        ResumeBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/resume_on");

        NextBtnStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Next_off");
        NextBtnStyle.hover.background =
            (Texture2D) Resources.Load("GamePlay/Next_on");
        NextBtnStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Next_on");

        MissionCompleteTex =
            (Texture2D) Resources.Load("GamePlay/MissionComplete");
        TapToFinishTex =
            (Texture2D) Resources.Load("GamePlay/TapToFinish");
        TransparentStyle.normal.background =
            (Texture2D) Resources.Load("GamePlay/Transparent");
        TransparentStyle.active.background =
            (Texture2D) Resources.Load("GamePlay/Transparent");
    }

    /// <summary>
    /// Both timers advance only after the win is detected; they use scaled time, which stays at 1
    /// while the completion banner shows in PLAY state.
    /// </summary>
    public virtual void Update()
    {
        if (MissionCompleted)
        {
            MissionCmpltTimer += Time.deltaTime;
            TapTimer += Time.deltaTime;
        }
    }

    public virtual void OnGUI()
    {
        // Integer arithmetic makes this true exactly when TargetObjects has length 0; with 5
        // targets and none left, the check is 5 == 5 - 0.
        if (HelicopterWeaponScript.No_of_Targets ==
            HelicopterWeaponScript.No_of_Targets -
            HelicopterWeaponScript.TargetObjects.length)
        {
            // Level holds the highest unlocked level index, defaulting to 1, and is only raised
            // here: finishing loaded level 2 stores 3, while replaying level 1 leaves a stored 3
            // alone.
            if (PlayerPrefs.GetInt("Level", 1) < Application.loadedLevel + 1)
            {
                PlayerPrefs.SetInt("Level", Application.loadedLevel + 1);
                // Finishing level index 3 also sets the MI24 unlock key.
                if (Application.loadedLevel == 3)
                    PlayerPrefs.SetInt(AppLevelData.MI24_LOCKED_KEY, 1);
                PlayerPrefs.Save();
            }

           
            // Nothing here clears this flag; it turns on the completion banner and tap target
            // inside GamePlayButtons.
            MissionCompleted = true;
        }

        else if (Helicopter_Weapon_Script.HealthValue <= 0)
        {
            // ShowAd keeps a death from counting and showing an ad again on every frame while
            // health stays at or below 0.
            if (!ShowAd)
            {
                ShowAd = true;
                // Deaths 4, 8, 12 and so on within this load show AdsManager.ShowInterstitial; all
                // other deaths show the Unity interstitial.
                PlayerPrefs.SetInt("GameOver", PlayerPrefs.GetInt("GameOver") + 1);
                if (PlayerPrefs.GetInt("GameOver")%4 == 0)
                    AdsManager.ShowInterstitial();
                else
                    AdsManager.ShowUnityInterstitial();
            }
           
            // This runs every GUI frame while health is at or below 0, forcing FAILED back even if
            // a button set PLAY.
            Time.timeScale = 0;
            gameState = GameStates.FAILED;
        }

      

        // OnGUI may run several times per frame for layout and repaint events, so each branch must
        // be safe to repeat.
        switch (gameState)
        {
            case GameStates.PLAY:
                audio.mute = false;
                // PLAY reasserts a time scale of 1 on each call, which is what unfreezes the game
                // when Resume or a revive only changes gameState.
                Time.timeScale = 1;
                GamePlayButtons();
                break;

            case GameStates.PAUSED:
                audio.mute = true;
                PausedDialog();
                break;

            case GameStates.FAILED:
                audio.mute = true;
                FailedDialog();
                break;
            case GameStates.COMPLETED:
                audio.mute = true;
                AccomplishedDialog();
                break;
        }
    }


    public virtual void GamePlayButtons()
    {
        // The state change takes effect on the next GUI call, since the switch for this call has
        // already run.
        if (GUI.Button(new Rect(w*0.94f, h*0.01f, w*0.05f, w*0.039f),
            "", PauseBtnStyle))
        {
            AdsManager.ShowAdmobInterstitial();
            gameState = GameStates.PAUSED;
            Time.timeScale = 0;
        }

        // RepeatButton reports true on every GUI call while held, so movement is applied
        // continuously rather than once per tap.
        if (GUI.RepeatButton(new Rect(w*0.02f, h*0.63f, w*0.11f, w*0.11f),
            "", ForwardBtnStyle))
        {
            HelicopterScript.MoveForward();
        }

        if (GUI.RepeatButton(new Rect(w*0.06f, h*0.83f, w*0.09f, w*0.09f),
            "", BackwardBtnStyle))
        {
            HelicopterScript.MoveBackward();
        }

        // The fire flags are static and rewritten on every call, tracking whether the button is
        // held right now.
        if (GUI.RepeatButton(new Rect(w*0.87f, h*0.78f,
            h*0.2f, h*0.2f), "", GunBtnStyle))
        {
            Helicopter_Weapon_Script.fireBullets = true;
        }
        else
            Helicopter_Weapon_Script.fireBullets = false;

        if (GUI.RepeatButton(new Rect(w*0.77f, h*0.83f,
            h*0.15f, h*0.15f), "", RocketsBtnStyle))
        {
            Helicopter_Weapon_Script.fireRockets = true;
        }
        else
            Helicopter_Weapon_Script.fireRockets = false;

        if (HelicopterRank == 2)
        {
            // Weapon Groupup
            GUI.BeginGroup(DropBombBtnRect);

            // Inside a group, child rectangles are relative to the group's corner, so this button
            // fills DropBombBtnRect and the label puts the remaining count in its right fifth.
            if (GUI.Button(new Rect(0, 0, DropBombBtnRect.width,
                DropBombBtnRect.height), "", DropBombsBtnStyle))
            {
                audio.PlayOneShot(TargetLockedClip, 0.7f);
                HelicopterWeaponScript.AlliedAttack();
            }
            GUI.Label(
                new Rect(DropBombBtnRect.width*0.8f, DropBombBtnRect.height*0.35f,
                    DropBombBtnRect.width*0.2f, DropBombBtnRect.height*0.3f),
                "" + HelicopterWeaponScript.DropBombsCount);

            GUI.EndGroup();
            // Weapon groupup
        }

        if (HelicopterRank == 3 || HelicopterRank == 4)
        {
            

            // Weapon Groupup
            GUI.BeginGroup(DropBombBtnRect);

            if (GUI.Button(new Rect(0, 0, DropBombBtnRect.width,
                DropBombBtnRect.height), "", DropBombsBtnStyle))
            {
                audio.PlayOneShot(TargetLockedClip, 0.7f);
                HelicopterWeaponScript.AlliedAttack();
            }
            GUI.Label(
                new Rect(DropBombBtnRect.width*0.8f, DropBombBtnRect.height*0.35f,
                    DropBombBtnRect.width*0.2f, DropBombBtnRect.height*0.3f),
                "" + HelicopterWeaponScript.DropBombsCount);

            GUI.EndGroup();
            // Weapon groupup

            // Weapon Groupup
            GUI.BeginGroup(MissileBtnRect);

            // Same layout as the bomb button, showing GuidedMissileCount.
            if (GUI.Button(new Rect(0, 0,
                MissileBtnRect.width, MissileBtnRect.height),
                "", MissileBtnStyle))
            {
                HelicopterWeaponScript.FireMissile();
            }
            GUI.Label(
                new Rect(MissileBtnRect.width*0.8f, MissileBtnRect.height*0.35f,
                    MissileBtnRect.width*0.2f, MissileBtnRect.height*0.3f),
                ""+HelicopterWeaponScript.GuidedMissileCount);

            GUI.EndGroup();
            // Weapon groupup
        }



        if (MissionCompleted)
        {
            // The MissionComplete banner shows for the first 2 seconds after the win.
            if (MissionCmpltTimer < 2)
                GUI.DrawTexture(new Rect(w*0.5f - w*0.2f, h*0.01f, w*0.4f, w*0.03f), MissionCompleteTex);
            // The prompt blinks on a 0.8-second cycle: visible while TapTimer is under 0.4, hidden
            // from 0.4 to 0.8, then the timer restarts.
            if (TapTimer < TapTimerDelay)
                GUI.DrawTexture(new Rect(w*0.5f - w*0.1f, h*0.06f, w*0.2f, w*0.02f), TapToFinishTex);
            else if (TapTimer >= (TapTimerDelay*2))
                TapTimer = 0;
            // An invisible button over the banner area takes the tap to finish.
            if (GUI.Button(new Rect(w*0.5f - w*0.15f, h*0.04f, w*0.3f, w*0.06f), "", TransparentStyle))
            {
                // Money is credited at tap time; leaving PLAY stops GamePlayButtons from running,
                // so one tap awards the money once.
                PlayerPrefs.SetInt("TotalDoller", PlayerPrefs.GetInt("TotalDoller") + AppLevelData.doller);
                AdsManager.ShowUnityInterstitial();
                gameState = GameStates.COMPLETED;
            }
        }
    }

    /// <summary>
    /// Next loads the following build index, Restart reloads this one, and Menu loads MainMenu by
    /// name. Menu restores the time scale itself, since the level buttons rely on Start doing it in
    /// the reloaded scene.
    /// </summary>
    public virtual void AccomplishedDialog()
    {
        GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);

        // DialogBoxRect runs from 0.32 screen heights above the top to 1.28 below it, so children
        // placed at half its height land at 0.48 of the screen: on a 1080-pixel screen, y = 864 -
        // 345.6 = 518.4.
        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0, DialogBoxRect.height*0.15f,
            DialogBoxRect.width, DialogBoxRect.height*0.7f), AccomplishedTex);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.2f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", NextBtnStyle))
        {
            Application.LoadLevel(Application.loadedLevel + 1);
        }
        if (GUI.Button(new Rect(DialogBoxRect.width*0.44f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.66f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", MenuBtnStyle))
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }
        GUI.EndGroup();
    }

    public virtual void FailedDialog()
    {
        GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);

        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0, DialogBoxRect.height*0.15f,
            DialogBoxRect.width, DialogBoxRect.height*0.7f), FailedTex);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.28f,
            DialogBoxRect.height*0.4f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.58f,
            DialogBoxRect.height*0.4f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", MenuBtnStyle))
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }

        // Health below 1 means no revive has happened yet, so the tap requests an ad. Any higher
        // health sends the tap to PLAY, and the loss check in OnGUI no longer forces FAILED.
        if (GUI.Button(new Rect(DialogBoxRect.width*0.38f,
            DialogBoxRect.height*0.55f, DialogBoxRect.width*0.22f,
            DialogBoxRect.width*0.1f), "", WVBtnStyle))
        {
            if (Helicopter_Weapon_Script.HealthValue < 1)
            {
                AdsManager.ShowUnityInterstitial();
                isShow = true;
            }
            else
            {
                gameState = GameStates.PLAY;
            }


        }
        GUI.EndGroup();
        // Health is restored once an ad is playing and a revive was asked for; the next tap on the
        // watch button then leaves FAILED state.
        if (Advertisement.isShowing && isShow)
        {
            print("Calling........");
            Helicopter_Weapon_Script.HealthValue = 100;
            isShow = false;
            // The revived helicopter's next death counts again.
            ShowAd = false;
            PlayerPrefs.SetString("Health", "No");
        }
    }

    public IEnumerator ClearLightAfterDelay()
    {
        yield return new WaitForSeconds(2);
        print("Yeild Occur.....");
        kLight = false;
    }

    /// <summary>
    /// Resume only sets PLAY; the switch in OnGUI then unmutes audio and restores the time scale on
    /// the next call.
    /// </summary>
    public virtual void PausedDialog()
    {
        GUI.DrawTexture(new Rect(0, 0, w, h), DialogBgTex);

        GUI.BeginGroup(DialogBoxRect);
        GUI.DrawTexture(new Rect(0, DialogBoxRect.height*0.15f,
            DialogBoxRect.width, DialogBoxRect.height*0.7f), PausedTex);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.2f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", ResumeBtnStyle))
            gameState = GameStates.PLAY;

        if (GUI.Button(new Rect(DialogBoxRect.width*0.44f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", RestartBtnStyle))
            Application.LoadLevel(Application.loadedLevel);

        if (GUI.Button(new Rect(DialogBoxRect.width*0.66f,
            DialogBoxRect.height*0.5f, DialogBoxRect.width*0.14f,
            DialogBoxRect.width*0.11f), "", MenuBtnStyle))
        {
            Time.timeScale = 1;
            Application.LoadLevel("MainMenu");
        }
        GUI.EndGroup();
    }
}
