/*
 * Draws a twelve-tile level select screen with the immediate-mode GUI and starts a level while the
 * pointer is held over an unlocked tile. Start shows ads, caches the screen size, sizes the menu
 * area and loads textures, then builds two fixed tables: one of touch areas and one of lock icon
 * places. OnGUI runs for each GUI event. It records whether the button is held and where, then
 * draws each tile through DrawLevelButton, which reads the unlock progress from PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class SelectionMenuScript : MonoBehaviour {
	public GUITexture BackgroundGUITex;
	private Texture2D TitleTex;
	private Texture2D FrameTex;
	private Texture2D LevelActiveTex;
	private Texture2D LockTex;
	public Texture2D[] LevelTexArr;
	public Texture2D[] LevelHoverTexArr;
	public GUIStyle LevelBtnsGUIStyle;
	public GUIStyle BackBtnGUIStyle;
	public GUIStyle TextGUIStyle;
	private bool DrawHover;
	private Vector2 TouchPos;
	private Texture2D LoadingTex;
	private float w;
	private float h;
	private Rect menuRect;
	private bool showLoading;
	public Rect[] BtnRects;
	public Rect[] LockRects;
	
	public virtual void Start (){
		print("Showing Banner and Heyzap Ad At Level Selection.........");
		AdsManager.ShowUnityInterstitial();
		AdsManager.ShowBanner();
		// w and h are read only once here, so the layout stays as it is if the screen size changes
		// later.
		w=Screen.width;
		h=Screen.height;
		showLoading=false;
		BackgroundGUITex.pixelInset=new Rect(0,0,w,h);
		// menuRect spans 5% to 95% of the width and 10% to 90% of the height (h*0.5-h*0.4 = 0.1h),
		// so on a 1280×720 screen it is at 64, 72 and measures 1152×576.
		menuRect=new Rect((w*0.05f),(h*0.5f)-h*0.4f,w*0.9f,h*0.8f);
		TitleTex=(Texture2D)Resources.Load("SelectionMenu/mission-strip");
		FrameTex=(Texture2D)Resources.Load("SelectionMenu/dialog");
		LevelActiveTex=(Texture2D)Resources.Load("SelectionMenu/hover");
		LockTex=(Texture2D)Resources.Load("StoreMenu/lock");
		BackBtnGUIStyle.normal.background=(Texture2D)Resources.Load("SelectionMenu/back_off");
		BackBtnGUIStyle.hover.background=(Texture2D)Resources.Load("SelectionMenu/back_on");
		BackBtnGUIStyle.active.background=(Texture2D)Resources.Load("SelectionMenu/back_on");
		LoadingTex=(Texture2D)Resources.Load("SelectionMenu/Loading");
		// Touch areas are in screen fractions: x from the menu's left edge, y from the screen top,
		// as TouchPos is measured, so both tables must change with any tile layout change.
		BtnRects=new Rect[12];
		BtnRects[0]=new Rect(w*0.033f,h*0.2f,w*0.15f,h*0.15f);
		BtnRects[1]=new Rect(w*0.255f,h*0.2f,w*0.15f,h*0.15f);
		BtnRects[2]=new Rect(w*0.470f,h*0.2f,w*0.15f,h*0.15f);
		BtnRects[3]=new Rect(w*0.685f,h*0.2f,w*0.15f,h*0.15f);
		BtnRects[4]=new Rect(w*0.033f,h*0.4f,w*0.15f,h*0.15f);
		BtnRects[5]=new Rect(w*0.255f,h*0.4f,w*0.15f,h*0.15f);
		BtnRects[6]=new Rect(w*0.470f,h*0.4f,w*0.15f,h*0.15f);
		BtnRects[7]=new Rect(w*0.685f,h*0.4f,w*0.15f,h*0.15f);
		BtnRects[8]=new Rect(w*0.033f,h*0.6f,w*0.15f,h*0.15f);
		BtnRects[9]=new Rect(w*0.255f,h*0.6f,w*0.15f,h*0.15f);
		BtnRects[10]=new Rect(w*0.470f,h*0.6f,w*0.15f,h*0.15f);
		BtnRects[11]=new Rect(w*0.685f,h*0.6f,w*0.15f,h*0.15f);
		// Lock icons are drawn inside the menu group, so LockRects are offsets from the menu's
		// top-left corner rather than from the screen; index level-1 selects each tile's entry.
		LockRects=new Rect[12];
		LockRects[0]=new Rect(w*0.155f,h*0.29f,w*0.16f,h*0.13f);
		LockRects[1]=new Rect(w*0.262f,h*0.105f,w*0.16f,h*0.13f);
		LockRects[2]=new Rect(w*0.478f,h*0.105f,w*0.16f,h*0.13f);
		LockRects[3]=new Rect(w*0.694f,h*0.105f,w*0.16f,h*0.13f);
		LockRects[4]=new Rect(w*0.045f,h*0.31f,w*0.16f,h*0.13f);
		LockRects[5]=new Rect(w*0.262f,h*0.31f,w*0.16f,h*0.13f);
		LockRects[6]=new Rect(w*0.478f,h*0.31f,w*0.16f,h*0.13f);
		LockRects[7]=new Rect(w*0.694f,h*0.31f,w*0.16f,h*0.13f);
		LockRects[8]=new Rect(w*0.045f,h*0.515f,w*0.16f,h*0.13f);
		LockRects[9]=new Rect(w*0.262f,h*0.515f,w*0.16f,h*0.13f);
		LockRects[10]=new Rect(w*0.486f,h*0.515f,w*0.16f,h*0.13f);
		LockRects[11]=new Rect(w*0.694f,h*0.515f,w*0.16f,h*0.13f);
		
	}
	
	/// <summary>
	/// Holding the button shows the hover state; TouchPos flips the y axis (GUI y points down) and
	/// subtracts only the menu's left edge, to match BtnRects.
	/// </summary>
	public virtual void OnGUI (){
		if(Input.GetMouseButton(0)){
			DrawHover=true;
			TouchPos=new Vector2(Input.mousePosition.x-menuRect.x,h-Input.mousePosition.y);
		}else{
			DrawHover=false;
		}
		// The back button sits in the lower left of the screen, outside the menu group, and
		// returns to the MainMenu scene.
		if(GUI.Button(new Rect(w*0.05f,h*0.8f,w*0.1f,h*0.1f),string.Empty,BackBtnGUIStyle)){
			Application.LoadLevel("MainMenu");
		}
		// Tiles are laid out four per row in three rows; their x and y are fractions of the menu
		// size.
		GUI.BeginGroup(menuRect);
		DrawLevelButton(1,0.04f,0.13f);
		DrawLevelButton(2,0.28f,0.13f);
		DrawLevelButton(3,0.52f,0.13f);
		DrawLevelButton(4,0.76f,0.13f);
		DrawLevelButton(5,0.04f,0.39f);
		DrawLevelButton(6,0.28f,0.39f);
		DrawLevelButton(7,0.52f,0.39f);
		DrawLevelButton(8,0.76f,0.39f);
		DrawLevelButton(9,0.04f,0.65f);
		DrawLevelButton(10,0.28f,0.65f);
		DrawLevelButton(11,0.52f,0.65f);
		DrawLevelButton(12,0.76f,0.65f);
		GUI.EndGroup();
		// Drawn after the group ends, so this strip is placed in screen coordinates near the
		// bottom right.
		if(showLoading){
			GUI.DrawTexture(new Rect(w*0.69f,h-(h*0.06f),w*0.27f,h*0.03f),LoadingTex);
		}
	}
	
	/// <summary>
	/// level runs from 1 to 12, and level-1 indexes LevelTexArr, LevelHoverTexArr, BtnRects and
	/// LockRects, so each array needs at least twelve entries for this layout. Tile height is 0.1
	/// of the menu width, giving a 2:1 tile: on 1280×720, level 1 is at 46.08, 74.88 inside the
	/// menu and measures 230.4×115.2.
	/// </summary>
	public virtual void DrawLevelButton(int level,float x,float y){
		Rect tempRect=new Rect(x*menuRect.width,y*menuRect.height,menuRect.width*0.2f,menuRect.width*0.1f);
		bool locked=false;
		// A level is unlocked when the stored "Level" value is at least its number; with no saved
		// value, the default of 1 keeps only level 1 open.
		if(PlayerPrefs.GetInt("Level",1)>=level){locked=false;}else{locked=true;}
		TextGUIStyle.fontSize=AppLevelData.GetFontSize(32);
		if(locked==false){
			LevelBtnsGUIStyle.normal.background=LevelTexArr[level-1];
			GUI.DrawTexture(tempRect,LevelTexArr[level-1]);
			// Selection happens while the button is held over the tile's touch area, not on
			// release. For level 1 on 1280×720, the tile starts at screen x 0.036w and y 0.204h,
			// and BtnRects[0] starts at 0.033w, 0.2h, so the two line up.
			if(DrawHover==true && BtnRects[level-1].Contains(TouchPos)==true){
				GUI.DrawTexture(tempRect,LevelHoverTexArr[level-1]);
				showLoading=true;
				// The scene build index is level+1, so level 1 opens index 2; showLoading is set
				// just before this, for the strip that OnGUI draws.
				Application.LoadLevel(level+1);
			}
			GUI.BeginGroup(tempRect);
			GUI.EndGroup();
		}else{
			LevelBtnsGUIStyle.normal.background=LevelTexArr[level-1];
			
			GUI.DrawTexture(tempRect,LevelTexArr[level-1]);
			// Locked tiles still show the hover image but never load a level; the lock icon is
			// drawn over the tile last.
			if(DrawHover==true && BtnRects[level-1].Contains(TouchPos)==true){
				GUI.DrawTexture(tempRect,LevelHoverTexArr[level-1]);
			}
			GUI.BeginGroup(tempRect);
			GUI.EndGroup();
			GUI.DrawTexture(LockRects[level-1],LockTex);
		}
	}
}
