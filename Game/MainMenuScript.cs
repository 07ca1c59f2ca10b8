/// <summary>
/// Runs the game's main menu and aircraft store with Unity's immediate-mode GUI, which redraws
/// every frame from OnGUI. Start seeds PlayerPrefs on first run, fills LockedArray with the indices
/// of unowned aircraft from per-name pref flags, shows only the aircraft at count, and places the
/// LeanTween button rectangles that MainMenu later slides into view. OnGUI chooses one of three
/// screens from showMainMenu and showExit: the main menu, the exit dialog or the store. The field
/// count is the shared selection index into Arr_Helicopters and HelicopterDesc. Update keeps that
/// object active, while the menu and store buttons hide the other aircraft and spend the dollar and
/// coin balances kept in PlayerPrefs. Start has to run before OnGUI, because it fills the styles,
/// textures, rectangles and LockedArray that OnGUI reads.
/// </summary>
[System.Serializable]
public class MainMenuScript : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Screen width and height, read once in Start. Most of the layout below scales from them, so a
    /// resolution change after Start only affects the few rectangles that read Screen.width and
    /// Screen.height directly.
    /// </summary>
    private int w;

    private int h;

    /// <summary>
    /// These LeanTween rectangles are read by the buttons on every GUI event. Start places most of
    /// them off-screen, and MainMenu tweens them into view once.
    /// </summary>
    private LTRect PlayBtnRect;

    private LTRect StoreBtnRect;

    private LTRect ShareBtnRect;

    private LTRect MoreBtnRect;

    private LTRect SoundBtnRect;

    public UnityEngine.GUIStyle TextStyle;

    public UnityEngine.GUIStyle PlayGUIStyle;

    public UnityEngine.GUIStyle StoreGUIStyle;

    public UnityEngine.GUIStyle MoreGUIStyle;

    public UnityEngine.GUIStyle ShareGUIStyle;

    public UnityEngine.GUIStyle SoundGUIStyle;

    public UnityEngine.GUIStyle NextGUIStyle;

    public UnityEngine.GUIStyle PrevGUIStyle;

    public UnityEngine.AudioClip ClickSound;

    /// <summary>
    /// Together with showExit, this picks the screen in OnGUI: the main menu when it is true, the
    /// exit dialog when only showExit is true, and the store when both are false.
    /// </summary>
    private bool showMainMenu;

    private bool showExit;

    private float Timer;

    private float Timer_Delay = 1;

    private AppLevelData AppLDATA;

    /// <summary>
    /// Set the first time MainMenu draws, so the slide-in tweens start only once per scene load.
    /// Coming back from the store or the exit dialog does not replay them.
    /// </summary>
    private bool animated;

    /// <summary>
    /// Starts true on each load and is flipped by the sound button. It is not read from
    /// AudioListener.pause or from prefs.
    /// </summary>
    private bool SoundOn = true;

    public UnityEngine.GUIStyle BackBtnGUIStyle;

    public UnityEngine.GUIStyle TextGUIStyle;

    private UnityEngine.Texture2D MissilesTex;

    private UnityEngine.Texture2D RocketsTex;

    private UnityEngine.Texture2D GunTex;

    private UnityEngine.Texture2D DropBombsTex;

    private UnityEngine.Texture2D BigMissileTex;

    private UnityEngine.Texture2D DetailsBgTex;

    public UnityEngine.Texture2D MainMenuBg;

    public UnityEngine.Texture2D Title;

    public UnityEngine.Texture2D TextBg;

    /// <summary>
    /// One row per aircraft index 0 to 4, in the same order as Arr_Helicopters. The columns are the
    /// title, the description, the speed, range and weight values, and the length and engine
    /// values; HelicoterDetails fills them.
    /// </summary>
    public string[,] HelicopterDesc = new string[5, 4];

    private UnityEngine.Rect DialogBoxRect;

    private UnityEngine.Texture2D DialogBgTex;

    private UnityEngine.Texture2D ExitTex;

    public UnityEngine.GUIStyle QuitStyle;

    public UnityEngine.GUIStyle TryMeStyle;

    /// <summary>
    /// Index of the aircraft on display, shared by MainMenu, StoreUI and Update. It is reset to 0
    /// when the store is entered or left.
    /// </summary>
    private int count;

    /// <summary>
    /// Each object's name serves two purposes: it is the PlayerPrefs ownership key and the key into
    /// AppLevelData.HelicoptersRank. Start reads indices 0 to 4 directly, so at least five entries
    /// are needed.
    /// </summary>
    public UnityEngine.GameObject[] Arr_Helicopters;

    /// <summary>
    /// Holds boxed int indices of aircraft whose ownership flag is 0. islocked tests membership,
    /// and each purchase removes its index.
    /// </summary>
    public System.Collections.ArrayList LockedArray;

    public UnityEngine.GUIStyle LockedTex;

    public UnityEngine.GUIStyle ClickToUnLockedTex;

    /// <summary>
    /// Set when the ad-unlock button is pressed in the store. StoreUI grants the coin reward on the
    /// first GUI event that sees a Unity ad showing, then clears this flag.
    /// </summary>
    private bool isShow;

    /// <summary>
    /// Set by Escape. Update clears it after showing the other interstitial once no Unity ad is
    /// reported as showing.
    /// </summary>
    private bool isExit;

    public virtual void Start()
    {
        // Resets timeScale to 1, so time-based updates in this scene run at normal speed even if
        // an earlier scene left it changed.
        UnityEngine.Time.timeScale = 1;
        UnityEngine.PlayerPrefs.SetString("Quit", "Fasle");
        UnityEngine.MonoBehaviour.print("Showing Banner and Interstitial Ad at Main Menu......");
        AdsManager.ShowAdmobInterstitial();
        AdsManager.ShowBanner();
        // Cached before PositionsAndTextureLoaded, because DialogBoxRect and every button
        // rectangle are built from these values.
        w = UnityEngine.Screen.width;
        h = UnityEngine.Screen.height;
        AppLDATA = AppLevelData.GetInstance();
        LockedArray = new System.Collections.ArrayList();
        showMainMenu = true;
        showExit = false;
        count = 0;
        TextStyle.fontSize = AppLevelData.GetFontSize(34);
        // A zero "FirstStart" means no prefs were saved yet. Only the first aircraft is owned,
        // both balances start at zero, health is full, and everything is saved at once.
        if (UnityEngine.PlayerPrefs.GetInt("FirstStart") == 0)
        {
            // These key names must match the names of the Arr_Helicopters objects. The loop below
            // reads ownership by object name, while StoreUI reads and writes the same keys as
            // literals.
            UnityEngine.PlayerPrefs.SetInt("Gunship", 1);
            UnityEngine.PlayerPrefs.SetInt("BlackHawk", 0);
            UnityEngine.PlayerPrefs.SetInt("Mi24", 0);
            UnityEngine.PlayerPrefs.SetInt("Tiger", 0);
            UnityEngine.PlayerPrefs.SetInt("F16", 0);
            UnityEngine.PlayerPrefs.SetInt("FirstStart", 1);
            UnityEngine.PlayerPrefs.SetInt("TotalDoller", 0);
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", 0);
            UnityEngine.PlayerPrefs.SetInt("TotalHealth", 100);
            UnityEngine.PlayerPrefs.Save();
        }
        // An aircraft counts as locked when its name's pref is 0, which includes a key that was
        // never set, since GetInt then returns 0. If only the first object's flag is 1,
        // LockedArray ends up holding 1, 2, 3 and 4.
        for (int i = 0; i < 5; i++)
        {
            if (UnityEngine.PlayerPrefs.GetInt(Arr_Helicopters[i].name) == 0)
            {
                LockedArray.Add(i);
            }
        }
        // Hides every aircraft except index count (0 here). Update reactivates the selected one on
        // every frame.
        for (int i = 0; i < Arr_Helicopters.Length; i++)
        {
            if (i != count)
            {
                Arr_Helicopters[i].SetActive(false);
            }
        }
        // PlayerHelicopter is the selection that the next scene reads. It is reassigned wherever
        // the main menu changes count.
        AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
        // Loads styles and textures and builds DialogBoxRect from w and h, which is why it comes
        // after the screen size is cached.
        PositionsAndTextureLoaded();
        HelicoterDetails();
        // The arguments are x, y, width and height as fractions of the screen. Play starts at x =
        // 1.3w, past the right edge, and MainMenu tweens it to 0.764w. More and Sound start at y =
        // 1.25h, below the screen, and rise to 0.74h. Store moves from 0.01w to 0.105w, and Share
        // from -0.25w to 0.02w.
        PlayBtnRect = new LTRect(w * 1.3f, h * 0.74f, w * 0.147f, h * 0.24f);
        MoreBtnRect = new LTRect(w * 0.53f, h * 1.25f, w * 0.147f, h * 0.24f);
        ShareBtnRect = new LTRect(w * -0.25f, h * 0.02f, w * 0.1f, h * 0.1f);
        StoreBtnRect = new LTRect(w * 0.01f, h * 0.74f, w * 0.147f, h * 0.24f);
        SoundBtnRect = new LTRect(w * 0.33f, h * 1.25f, w * 0.147f, h * 0.24f);
    }
    public virtual void Update()
    {
        // Because the selected aircraft is reactivated every frame, the store's Prev and Next only
        // need to deactivate the others; the newly selected object comes back on the next Update.
        Arr_Helicopters[count].SetActive(true);
        // Escape, which Unity also reports for the Android back button, switches OnGUI to the exit
        // dialog and requests a Unity interstitial.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            AdsManager.ShowUnityInterstitial();
            showMainMenu = false;
            showExit = true;
            isExit = true;
        }
        // Runs on the first frame after Escape on which Advertisement.isShowing is false. If the
        // Unity ad has not started yet, that can be the same frame. It then shows the other
        // interstitial once and clears isExit.
        if (!UnityEngine.Advertisements.Advertisement.isShowing && isExit)
        {
            AdsManager.ShowAdmobInterstitial();
            isExit = false;
        }
    }
    public virtual void OnGUI()
    {
        // The main menu takes priority. Inside the else branch showMainMenu is already false, so
        // the choice comes down to showExit.
        if (showMainMenu)
        {
            this.MainMenu();
        }
        else
        {
            if (!showMainMenu && showExit)
            {
                ExitDialog();
            }
            else
            {
                StoreUI();
            }
        }
    }
    public virtual void MainMenu()
    {
        // Widths here are multiples of h, so these textures keep their proportions on any aspect
        // ratio, while the x positions still scale with w.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, h * 0.86f, h * 1.8f, h * 0.11f), MainMenuBg);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.12f, h * 0.125f, h * 0.98f, h * 0.225f), Title);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.773f, h * 0.04f, h * 0.353f, h * 0.05f), TextBg);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.773f, h * 0.11f, h * 0.353f, h * 0.05f), TextBg);
        // The balances are read from PlayerPrefs on each GUI event, so a purchase or ad reward
        // shows up immediately.
        UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.78f, h * 0.05f, w * 0.2f, h * 0.2f), "Total Dollers $" + UnityEngine.PlayerPrefs.GetInt("TotalDoller"), TextStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.78f, h * 0.12f, w * 0.2f, h * 0.2f), "Total Coins: " + UnityEngine.PlayerPrefs.GetInt("TotalCoins"), TextStyle);
        // Each tween moves one LTRect over 1 second with easeOutQuad. The buttons below read .rect
        // every event, so they slide as the tween changes it.
        if (!animated)
        {
            animated = true;
            LeanTween.move(PlayBtnRect, new UnityEngine.Vector2(w * 0.764f, PlayBtnRect.y), 1).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(MoreBtnRect, new UnityEngine.Vector2(MoreBtnRect.x, h * 0.74f), 1).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(SoundBtnRect, new UnityEngine.Vector2(SoundBtnRect.x, h * 0.74f), 1).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(StoreBtnRect, new UnityEngine.Vector2(w * 0.105f, StoreBtnRect.y), 1).setEase(LeanTweenType.easeOutQuad);
            LeanTween.move(ShareBtnRect, new UnityEngine.Vector2(w * 0.02f, ShareBtnRect.y), 1).setEase(LeanTweenType.easeOutQuad);
        }
        // Loads the selection scene. AppLevelData.PlayerHelicopter already names the aircraft
        // currently on display.
        if (UnityEngine.GUI.Button(PlayBtnRect.rect, string.Empty, PlayGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            UnityEngine.Application.LoadLevel("SelectionMenu");
        }
        // Hides the current aircraft and selects index 0. With both screen flags now false, OnGUI
        // draws StoreUI from the next event, and Update turns index 0 back on.
        if (UnityEngine.GUI.Button(StoreBtnRect.rect, string.Empty, StoreGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            Arr_Helicopters[count].SetActive(false);
            count = 0;
            showMainMenu = false;
        }
        if (UnityEngine.GUI.Button(ShareBtnRect.rect, string.Empty, ShareGUIStyle))
        {
            // Shares the game's title and its store page through SocialNetworks.
            audio.PlayOneShot(ClickSound);
            SocialNetworks.ShareURL("Heli War Gunship Strike", "https://play.google.com/store/apps/details?id=com.weltafen.heli.war.gunship.strike");
        }
        if (UnityEngine.GUI.Button(MoreBtnRect.rect, string.Empty, MoreGUIStyle))
        {
            audio.PlayOneShot(ClickSound);
            // Opens the developer's store listing outside the game.
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=Game+Canvas");
        }
        if (UnityEngine.GUI.Button(SoundBtnRect.rect, string.Empty, SoundGUIStyle))
        {
            // The click sound is requested before the listener is paused. Pausing AudioListener
            // silences all audio, and the button texture swaps to match the new state.
            audio.PlayOneShot(ClickSound);
            if (SoundOn)
            {
                SoundOn = false;
                UnityEngine.AudioListener.pause = true;
                SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_off");
            }
            else
            {
                SoundOn = true;
                UnityEngine.AudioListener.pause = false;
                SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_on");
            }
        }
        // Prev is drawn only when count is above 0. It steps back once, then keeps stepping down
        // past locked indices. For example, with count 3 and LockedArray {1, 2}, it goes 2, then
        // 1, then stops at 0.
        if (count != 0 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, PrevGUIStyle))
        {
            if (count > 0)
            {
                count--;
            }
            else
            {
                count = Arr_Helicopters.Length;
            }
            while (islocked(count))
            {
                if (count > 0)
                {
                    count--;
                }
                else
                {
                    count = 4;
                }
            }
            // Only the new selection stays active; the rest are hidden at once.
            for (int i = 0; i < Arr_Helicopters.Length; i++)
            {
                if (i != count)
                {
                    Arr_Helicopters[i].SetActive(false);
                }
                else
                {
                    Arr_Helicopters[i].SetActive(true);
                }
            }
            AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
        }
        // Next is hidden when no owned aircraft lies above count. It steps forward, skipping
        // locked ones.
        if (System.Linq.Enumerable.Any(System.Linq.Enumerable.Range(count + 1, 4 - count), i => !islocked(i)) && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, NextGUIStyle))
        {
            // The button only appears when one of the indices count+1 through 4 is unlocked; for
            // count 1 the range is 2, 3, 4. So the loop below always stops on that unlocked index
            // before it would reach the wrap to 0.
            if (count < 4)
            {
                count++;
            }
            else
            {
                count = 0;
            }
            while (islocked(count))
            {
                if (count < 4)
                {
                    count++;
                }
                else
                {
                    count = 0;
                }
            }
            for (int i = 0; i < Arr_Helicopters.Length; i++)
            {
                if (i != count)
                {
                    Arr_Helicopters[i].SetActive(false);
                }
                else
                {
                    Arr_Helicopters[i].SetActive(true);
                }
            }
            AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
        }
    }
    public virtual void StoreUI()
    {
        // Indices 1 and 2 are priced in dollars and 3 and 4 in coins, so only the relevant balance
        // is shown. Index 0 shows neither.
        if (count == 1 || count == 2)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.773f, h * 0.04f, h * 0.353f, h * 0.05f), TextBg);
            UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.78f, h * 0.05f, w * 0.2f, h * 0.2f), "Total Dollers $" + UnityEngine.PlayerPrefs.GetInt("TotalDoller"), TextStyle);
        }
        else
        {
            if (count == 3 || count == 4)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.768f, h * 0.04f, h * 0.353f, h * 0.05f), TextBg);
                UnityEngine.GUI.Label(new UnityEngine.Rect(w * 0.78f, h * 0.05f, w * 0.2f, h * 0.2f), "Total Coins: " + UnityEngine.PlayerPrefs.GetInt("TotalCoins"), TextStyle);
            }
        }
        // The weapon icons come from the rank stored under the aircraft's name. Rank 1 shows two
        // icons in one row at 0.81h, and rank 2 adds bombs to that row. Rank 3 moves that
        // three-icon row to 0.86h and puts missiles above it at 0.73h, and ranks 4 and 5 also add
        // the big missile to the upper row.
        if ((int)AppLevelData.HelicoptersRank[Arr_Helicopters[count].name] == 1)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.71f, h * 0.81f, h * 0.12f, h * 0.12f), RocketsTex);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.82f, h * 0.81f, h * 0.12f, h * 0.12f), GunTex);
        }
        else
        {
            if ((int)AppLevelData.HelicoptersRank[Arr_Helicopters[count].name] == 2)
            {
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.655f, h * 0.81f, h * 0.12f, h * 0.12f), DropBombsTex);
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.765f, h * 0.81f, h * 0.12f, h * 0.12f), RocketsTex);
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.875f, h * 0.81f, h * 0.12f, h * 0.12f), GunTex);
            }
            else
            {
                if ((int)AppLevelData.HelicoptersRank[Arr_Helicopters[count].name] == 3)
                {
                    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.765f, h * 0.73f, h * 0.12f, h * 0.12f), MissilesTex);
                    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.655f, h * 0.86f, h * 0.12f, h * 0.12f), DropBombsTex);
                    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.765f, h * 0.86f, h * 0.12f, h * 0.12f), RocketsTex);
                    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.875f, h * 0.86f, h * 0.12f, h * 0.12f), GunTex);
                }
                else
                {
                    if ((int)AppLevelData.HelicoptersRank[Arr_Helicopters[count].name] == 4 || (int)AppLevelData.HelicoptersRank[Arr_Helicopters[count].name] == 5)
                    {
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.71f, h * 0.73f, h * 0.12f, h * 0.12f), MissilesTex);
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.82f, h * 0.73f, h * 0.12f, h * 0.12f), BigMissileTex);
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.655f, h * 0.86f, h * 0.12f, h * 0.12f), DropBombsTex);
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.765f, h * 0.86f, h * 0.12f, h * 0.12f), RocketsTex);
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(w * 0.875f, h * 0.86f, h * 0.12f, h * 0.12f), GunTex);
                    }
                }
            }
        }
        // The back button's y and height are derived from w, not h. Pressing it returns to the
        // main menu, hides the current aircraft and selects index 0.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(w * 0.05f, w * 0.025f, w * 0.15f, w * 0.1f), string.Empty, BackBtnGUIStyle))
        {
            showMainMenu = true;
            Arr_Helicopters[count].SetActive(false);
            count = 0;
            // The menu shows index 0 again, so the next scene must read that aircraft too.
            AppLevelData.PlayerHelicopter = Arr_Helicopters[count].name;
        }
        // BeginGroup makes the rectangles inside it relative to detailsRect, so the label
        // positions below are fractions of the panel's size until EndGroup.
        UnityEngine.Rect detailsRect = new UnityEngine.Rect(w * 0.02f, h * 0.73f, w * 0.62f, h * 0.25f);
        UnityEngine.GUI.BeginGroup(detailsRect);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, detailsRect.width, detailsRect.height), DetailsBgTex);
        // TextGUIStyle is a single shared style that is changed between labels. Each label takes
        // the size and colour set just before it, so the order of these lines matters.
        TextGUIStyle.fontStyle = UnityEngine.FontStyle.Normal;
        TextGUIStyle.fontSize = AppLevelData.GetFontSize(32);
        TextGUIStyle.normal.textColor = new UnityEngine.Color(0.03f, 0.74f, 0.01f, 1);
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.01f, detailsRect.height * 0.07f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 0], TextGUIStyle);
        TextGUIStyle.fontSize = AppLevelData.GetFontSize(42);
        TextGUIStyle.normal.textColor = UnityEngine.Color.white;
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.02f, detailsRect.height * 0.21f, detailsRect.width * 0.45f, detailsRect.height), HelicopterDesc[count, 1], TextGUIStyle);
        TextGUIStyle.normal.textColor = new UnityEngine.Color(0.03f, 0.74f, 0.01f, 1);
        // The label columns and the value columns use the same line breaks, so
        // HelicopterDesc[count, 2] at 0.25 width and [count, 3] at 0.73 width line up row by row
        // with the labels.
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.02f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), "Top Speed: \nRange: \nWeight: ", TextGUIStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), "Length: \nEngine: \n", TextGUIStyle);
        TextGUIStyle.normal.textColor = UnityEngine.Color.white;
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.25f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 2], TextGUIStyle);
        UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.5f, detailsRect.width, detailsRect.height), HelicopterDesc[count, 3], TextGUIStyle);
        // The price row is shown only while that index's ownership flag is still 0. Once bought,
        // the row disappears.
        if (UnityEngine.PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1)
        {
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
            TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = UnityEngine.Color.white;
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "$500", TextGUIStyle);
        }
        if (UnityEngine.PlayerPrefs.GetInt("Mi24") == 0 && count == 2)
        {
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
            TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = UnityEngine.Color.white;
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "$1000", TextGUIStyle);
        }
        if (UnityEngine.PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
        {
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
            TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = UnityEngine.Color.white;
            UnityEngine.GUI.Button(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "500 Coins ", TextGUIStyle);
        }
        if (UnityEngine.PlayerPrefs.GetInt("F16") == 0 && count == 4)
        {
            TextGUIStyle.fontSize = AppLevelData.GetFontSize(34);
            TextGUIStyle.normal.textColor = new UnityEngine.Color(0.89f, 0.57f, 0.2f);
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.51f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "Price: ", TextGUIStyle);
            TextGUIStyle.normal.textColor = UnityEngine.Color.white;
            UnityEngine.GUI.Label(new UnityEngine.Rect(detailsRect.width * 0.73f, detailsRect.height * 0.75f, detailsRect.width, detailsRect.height), "1000 Coins", TextGUIStyle);
        }
        UnityEngine.GUI.EndGroup();
        // Only one branch of this chain can match, since count is a single index. For index 1 or
        // 2, a click on the lock checks the dollar balance. If it covers the price, the price is
        // deducted, the flag is set and saved, and the index is removed from LockedArray so
        // MainMenu can select it. With 750 dollars, buying index 1 leaves 250. If the balance is
        // short, nothing changes.
        if (UnityEngine.PlayerPrefs.GetInt("BlackHawk") == 0 && count == 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex))
        {
            if (UnityEngine.PlayerPrefs.GetInt("TotalDoller") >= 500)
            {
                UnityEngine.PlayerPrefs.SetInt("TotalDoller", UnityEngine.PlayerPrefs.GetInt("TotalDoller") - 500);
                UnityEngine.PlayerPrefs.SetInt("BlackHawk", 1);
                UnityEngine.PlayerPrefs.Save();
                LockedArray.RemoveAt(LockedArray.IndexOf(count));
            }
        }
        else
        {
            if (UnityEngine.PlayerPrefs.GetInt("Mi24") == 0 && count == 2 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex))
            {
                if (UnityEngine.PlayerPrefs.GetInt("TotalDoller") >= 1000)
                {
                    UnityEngine.PlayerPrefs.SetInt("TotalDoller", UnityEngine.PlayerPrefs.GetInt("TotalDoller") - 1000);
                    UnityEngine.PlayerPrefs.SetInt("Mi24", 1);
                    UnityEngine.PlayerPrefs.Save();
                    LockedArray.RemoveAt(LockedArray.IndexOf(count));
                }
            }
            else
            {
                if (UnityEngine.PlayerPrefs.GetInt("Tiger") == 0 && count == 3)
                {
                    // For indices 3 and 4, the lock image is drawn as a button, and a separate ad
                    // button is offered next to it.
                    UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex);
                    // Requests a Unity interstitial and marks it, so that the reward below is
                    // granted once the ad is showing.
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.83f, UnityEngine.Screen.height * 0.13f, UnityEngine.Screen.width * 0.16f, UnityEngine.Screen.height * 0.13f), string.Empty, ClickToUnLockedTex))
                    {
                        AdsManager.ShowUnityInterstitial();
                        isShow = true;
                    }
                    // Whenever the coin balance meets the price, it is deducted, the flag is set
                    // and saved, and the index leaves LockedArray. For example, 510 coins becomes
                    // 10 when unlocking index 3.
                    if (UnityEngine.PlayerPrefs.GetInt("TotalCoins") >= 500)
                    {
                        UnityEngine.PlayerPrefs.SetInt("TotalCoins", UnityEngine.PlayerPrefs.GetInt("TotalCoins") - 500);
                        UnityEngine.PlayerPrefs.SetInt("Tiger", 1);
                        UnityEngine.PlayerPrefs.Save();
                        LockedArray.RemoveAt(LockedArray.IndexOf(count));
                    }
                }
                else
                {
                    if (UnityEngine.PlayerPrefs.GetInt("F16") == 0 && count == 4)
                    {
                        UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.4f, UnityEngine.Screen.height * 0.35f, UnityEngine.Screen.width * 0.18f, UnityEngine.Screen.height * 0.26f), string.Empty, LockedTex);
                        if (UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.83f, UnityEngine.Screen.height * 0.13f, UnityEngine.Screen.width * 0.16f, UnityEngine.Screen.height * 0.13f), string.Empty, ClickToUnLockedTex))
                        {
                            AdsManager.ShowUnityInterstitial();
                            isShow = true;
                        }
                        if (UnityEngine.PlayerPrefs.GetInt("TotalCoins") >= 1000)
                        {
                            UnityEngine.PlayerPrefs.SetInt("TotalCoins", UnityEngine.PlayerPrefs.GetInt("TotalCoins") - 1000);
                            UnityEngine.PlayerPrefs.SetInt("F16", 1);
                            UnityEngine.PlayerPrefs.Save();
                            LockedArray.RemoveAt(LockedArray.IndexOf(count));
                        }
                    }
                }
            }
        }
        // Adds 10 coins once per ad-button press, on the first event that sees an ad showing. For
        // example, 495 coins becomes 505, which then meets the 500 price for index 3 on a later
        // event.
        if (UnityEngine.Advertisements.Advertisement.isShowing && isShow)
        {
            UnityEngine.PlayerPrefs.SetInt("TotalCoins", UnityEngine.PlayerPrefs.GetInt("TotalCoins") + 10);
            UnityEngine.PlayerPrefs.Save();
            isShow = false;
        }
        // The store's Prev and Next step by exactly one and do no locked check, so locked aircraft
        // can be reached here along with their prices. They only hide the other objects; Update
        // turns the new one on. PlayerHelicopter is not changed here.
        if (count != 0 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.05f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, PrevGUIStyle))
        {
            if (count > 0)
            {
                count--;
            }
            for (int i = 0; i < Arr_Helicopters.Length; i++)
            {
                if (i != count)
                {
                    Arr_Helicopters[i].SetActive(false);
                }
            }
        }
        // Next is hidden at the last index, so count stays within 0 to Length-1.
        if (count != Arr_Helicopters.Length - 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(UnityEngine.Screen.width * 0.85f, UnityEngine.Screen.height * 0.4f, UnityEngine.Screen.width * 0.1f, UnityEngine.Screen.height * 0.2f), string.Empty, NextGUIStyle))
        {
            if (count < 4)
            {
                count++;
            }
            for (int i = 0; i < Arr_Helicopters.Length; i++)
            {
                if (i != count)
                {
                    Arr_Helicopters[i].SetActive(false);
                }
            }
        }
    }
    public virtual void ExitDialog()
    {
        // A full-screen backdrop is drawn first, and the dialog group also covers the whole
        // screen, since DialogBoxRect is (0, 0, w, h). The button positions below are therefore
        // fractions of the screen size.
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, w, h), DialogBgTex);
        UnityEngine.GUI.BeginGroup(DialogBoxRect);
        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, DialogBoxRect.width, DialogBoxRect.height), ExitTex);
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(DialogBoxRect.width * 0.24f, DialogBoxRect.height * 0.77f, DialogBoxRect.width * 0.2f, DialogBoxRect.height * 0.12f), string.Empty, QuitStyle))
        {
            // Quit records the choice in prefs and quits.
            UnityEngine.PlayerPrefs.SetString("Quit", "True");
            UnityEngine.Application.Quit();
        }
        // Opens an external store page and returns to the main menu without replaying the slide-in
        // tweens.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(DialogBoxRect.width * 0.56f, DialogBoxRect.height * 0.77f, DialogBoxRect.width * 0.2f, DialogBoxRect.height * 0.12f), string.Empty, TryMeStyle))
        {
            UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.talnenix.commando.battlefield");
            showMainMenu = true;
            showExit = false;
        }
        UnityEngine.GUI.EndGroup();
    }
    public virtual void PositionsAndTextureLoaded()
    {
        // Each texture is loaded by its path under a Resources folder. If a path is missing,
        // Resources.Load returns null and the style is left with no background.
        StoreGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_off");
        StoreGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_on");
        StoreGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/store_on");
        PlayGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_off");
        PlayGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_on");
        PlayGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/play_on");
        MoreGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more_off");
        MoreGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more_on");
        MoreGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/more_on");
        ShareGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/share_off");
        ShareGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/share_on");
        ShareGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/share_on");
        // Only the normal state is set for Sound; the toggle in MainMenu replaces this texture on
        // each click.
        SoundGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/sound_on");
        NextGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_off");
        NextGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_on");
        NextGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Next_on");
        PrevGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_off");
        PrevGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_on");
        PrevGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Prev_on");
        BackBtnGUIStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_off");
        BackBtnGUIStyle.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_on");
        BackBtnGUIStyle.active.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("SelectionMenu/back_on");
        MissilesTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Missils_icon");
        RocketsTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/BigGun_Icons");
        GunTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Gun_Icon");
        DropBombsTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/DropBombs_icon");
        BigMissileTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Big_Missile_Icon");
        DetailsBgTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/store_dialog");
        LockedTex.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/Locklarge");
        ClickToUnLockedTex.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/UnlockAd");
        ClickToUnLockedTex.hover.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("StoreMenu/UnlockAd_h");
        // These three loads replace whatever textures were assigned to the public fields in the
        // inspector.
        MainMenuBg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenuBG");
        Title = (UnityEngine.Texture2D)UnityEngine.Resources.Load("Title");
        TextBg = (UnityEngine.Texture2D)UnityEngine.Resources.Load("TextBG");
        // Built from w and h, so this method must run after Start has cached the screen size.
        DialogBoxRect = new UnityEngine.Rect(0, 0, w, h);
        DialogBgTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("GamePlay/dialog_bg");
        ExitTex = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Exit_title");
        QuitStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/Quit");
        TryMeStyle.normal.background = (UnityEngine.Texture2D)UnityEngine.Resources.Load("MainMenu/tryme");
    }
    /// <summary>
    /// Row i describes the aircraft at Arr_Helicopters[i]. The value strings use "\n" so that each
    /// line sits beside the matching label line drawn in StoreUI.
    /// </summary>
    public virtual void HelicoterDetails()
    {
        HelicopterDesc[0, 0] = "Apache";
        HelicopterDesc[0, 1] = "Apache is a four-blade, twin-engine attack helicopter with \ntailwheel-type landing gear arrangement.";
        HelicopterDesc[0, 2] = "293 km/h \n2220 km \n4,218 kg";
        HelicopterDesc[0, 3] = "18 \nTurboshaft";
        HelicopterDesc[1, 0] = "Black Hawk";
        HelicopterDesc[1, 1] = "The Sikorsky UH-60 Black Hawk is a four-bladed,twin-engine, \nmedium-lift utility helicopter.";
        HelicopterDesc[1, 2] = "294 km/h \n2,220 km \n4,819 kg";
        HelicopterDesc[1, 3] = "19.76 m\nT700";
        HelicopterDesc[2, 0] = "Mi-24";
        HelicopterDesc[2, 1] = "The Mi-24 is a large helicopter gunship, attack helicopter and \nlow-capacity troop transport.";
        HelicopterDesc[2, 2] = "332 km/h \n450 km \n8,500 kg";
        HelicopterDesc[2, 3] = "17\nLHTEC T800";
        HelicopterDesc[3, 0] = "Tiger";
        HelicopterDesc[3, 1] = "The Eurocopter Tiger is four-bladed, twin-engined attack helicopter \nwhich first entered service in 2003. In Germany it's known as Tiger.";
        HelicopterDesc[3, 2] = "290 km/h \n800 km \n3060 kg";
        HelicopterDesc[3, 3] = "16 m \nMTR-390";
        HelicopterDesc[4, 0] = "F-16";
        HelicopterDesc[4, 1] = "F-16 Fighting Falcon is a single-engine multirole fighter aircraft \noriginally developed by General Dynamics.";
        HelicopterDesc[4, 2] = "2175 km/h \n4220 km \n8570 kg";
        HelicopterDesc[4, 3] = "15 m \nF110-GE-100";
    }
    /// <summary>
    /// ArrayList.Contains compares with Equals, and boxed ints compare by value, so an int index
    /// matches the boxed entries added in Start.
    /// </summary>
    public virtual bool islocked(int index)
    {
        return LockedArray.Contains(index);
    }
}
