/*
 * Draws an eight-tile level select screen inside a titled frame with the immediate-mode GUI, and
 * loads a level when an unlocked tile's button is clicked. Start caches the screen size, derives
 * the menu, title and frame areas, and loads the textures. OnGUI records the held pointer in
 * menu-local coordinates and draws each tile through DrawLevelButton, which reads unlock progress
 * from PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class SelectionMenuScript1 : MonoBehaviour {
	public GUITexture BackgroundGUITex;
	private Texture2D TitleTex;
	private Texture2D FrameTex;
	private Texture2D LevelActiveTex;
	private Texture2D LockTex;
	public Texture2D[] LevelTexArr;
	public GUIStyle LevelBtnsGUIStyle;
	public GUIStyle BackBtnGUIStyle;
	public GUIStyle TextGUIStyle;
	private bool DrawHover;
	private Vector2 TouchPos;
	private Texture2D LoadingTex;
	private float w;
	private float h;
	private Rect menuRect;
	private Rect TitleRect;
	private Rect FrameRect;
	private bool showLoading;
	
	public virtual void Start (){
		w=Screen.width;
		h=Screen.height;
		showLoading=false;
		BackgroundGUITex.pixelInset=new Rect(0,0,w,h);
		// The menu covers 5–95% of the width and 10–90% of the height; the title and frame heights
		// are taken from the menu width, so both keep their aspect ratio.
		menuRect=new Rect((w*0.05f),(h*0.5f)-h*0.4f,w*0.9f,h*0.8f);
		TitleRect=new Rect(0,0,menuRect.width,(menuRect.width*0.048f));
		FrameRect=new Rect(0,(menuRect.height*0.1f),(menuRect.width),(menuRect.width*0.6f));
		TitleTex=(Texture2D)Resources.Load("SelectionMenu/TitleFrame");
		FrameTex=(Texture2D)Resources.Load("SelectionMenu/dialog");
		LevelActiveTex=(Texture2D)Resources.Load("SelectionMenu/hover");
		LockTex=(Texture2D)Resources.Load("SelectionMenu/lock");
		BackBtnGUIStyle.normal.background=(Texture2D)Resources.Load("SelectionMenu/back_off");
		BackBtnGUIStyle.hover.background=(Texture2D)Resources.Load("SelectionMenu/back_on");
		BackBtnGUIStyle.active.background=(Texture2D)Resources.Load("SelectionMenu/back_on");
		LoadingTex=(Texture2D)Resources.Load("SelectionMenu/Loading");
	}
	
	public virtual void OnGUI (){
		if(Input.GetMouseButton(0)){
			DrawHover=true;
			// Subtracting both menu offsets after flipping y puts TouchPos in the menu group's own
			// coordinates, so it can be tested directly against each tile's rect.
			TouchPos=new Vector2(Input.mousePosition.x-menuRect.x,(h-Input.mousePosition.y)-menuRect.y);
		}else{
			DrawHover=false;
		}
		// The back button sits in the top-left corner; its position and size scale only with the
		// screen width.
		if(GUI.Button(new Rect(w*0.01f,w*0.01f,w*0.1f,w*0.038f),string.Empty,BackBtnGUIStyle)){
			Application.LoadLevel("MainMenu");
		}
		GUI.BeginGroup(menuRect);
		GUI.DrawTexture(TitleRect,TitleTex);
		GUI.DrawTexture(FrameRect,FrameTex);
		// Eight tiles, four per row in two rows, are placed at fractions of the menu size.
		DrawLevelButton(1,0.045f,0.23f);
		DrawLevelButton(2,0.28f,0.23f);
		DrawLevelButton(3,0.515f,0.23f);
		DrawLevelButton(4,0.75f,0.23f);
		DrawLevelButton(5,0.045f,0.6f);
		DrawLevelButton(6,0.28f,0.6f);
		DrawLevelButton(7,0.515f,0.6f);
		DrawLevelButton(8,0.75f,0.6f);
		GUI.EndGroup();
		if(showLoading){
			GUI.DrawTexture(new Rect(w*0.69f,h-(h*0.06f),w*0.27f,h*0.03f),LoadingTex);
		}
	}
	
	public virtual void DrawLevelButton(int level,float x,float y){
		// Tile size comes from the menu width only (0.21 by 0.15): on 1280×720 the menu is 1152
		// wide, so level 1 sits at 51.84, 132.48 in menu coordinates and measures 241.92×172.8.
		// level-1 indexes LevelTexArr, so the array needs at least eight entries.
		Rect tempRect=new Rect(x*menuRect.width,y*menuRect.height,menuRect.width*0.21f,menuRect.width*0.15f);
		bool locked=false;
		// A level is unlocked when the stored "Level" value is at least its number; the default of
		// 1 opens only level 1.
		if(PlayerPrefs.GetInt("Level",1)>=level){locked=false;}else{locked=true;}
		TextGUIStyle.fontSize=AppLevelData.GetFontSize(32);
		if(locked==false){
			LevelBtnsGUIStyle.normal.background=LevelTexArr[level-1];
			// Unlocked tiles are real buttons that load on click, and the scene build index equals
			// the level number.
			if(GUI.Button(tempRect,string.Empty,LevelBtnsGUIStyle)){
				showLoading=true;
				Application.LoadLevel(level);
			}
			// The hover overlay is drawn after the button, so it appears on top while the pointer
			// is held over the tile.
			if(DrawHover==true && tempRect.Contains(TouchPos)==true){
				GUI.DrawTexture(tempRect,LevelActiveTex);
			}
			GUI.BeginGroup(tempRect);
			// The label sits in the tile's bottom fifth, 13% in from its left, in tile-local
			// coordinates inside the group.
			GUI.Label(new Rect(tempRect.width*0.13f,tempRect.height*0.8f,tempRect.width,tempRect.height*0.2f),"Mission - "+(level),TextGUIStyle);
			GUI.EndGroup();
		}else{
			LevelBtnsGUIStyle.normal.background=LevelTexArr[level-1];
			
			GUI.DrawTexture(tempRect,LevelTexArr[level-1]);
			if(DrawHover==true && tempRect.Contains(TouchPos)==true){
				GUI.DrawTexture(tempRect,LevelActiveTex);
			}
			GUI.BeginGroup(tempRect);
			GUI.Label(new Rect(tempRect.width*0.13f,tempRect.height*0.8f,tempRect.width,tempRect.height*0.2f),"Mission - "+(level),TextGUIStyle);
			GUI.EndGroup();
			// The lock icon is a square 0.08 of the menu width, offset from the tile corner by
			// 0.063 of the width and 0.05 of the height; level 1 on 1280×720 gives 124.42, 161.28
			// and a 92.16 square.
			GUI.DrawTexture(new Rect((x+0.063f)*menuRect.width,(y+0.05f)*menuRect.height,(menuRect.width*0.08f),(menuRect.width*0.08f)),LockTex);
		}
	}
}
