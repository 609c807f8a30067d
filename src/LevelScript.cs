/*
 * Draws a two-page level picker over a background, scaled from a 1024 by 768 layout to the screen.
 * Start reads the highest unlocked level index from PlayerPrefs into savedLevel. OnGUI shows each
 * level button in its unlocked style only when savedLevel reaches that level's zero-based index,
 * and otherwise as an inert locked button. Picking a level stores the index in the static
 * currentlevel, sets Timer.timer and TargetScripts.MinimumEnemy for that level, saves progress and
 * loads the gameplay scene. Arrow buttons switch levelcount between the two pages, and a back
 * button returns to the menu.
 */
using UnityEngine;

public class LevelScript : MonoBehaviour {
	
	/// <summary>
	/// Level 1 has only this one style, because its button is never locked.
	/// </summary>
	public  GUIStyle onelevel;

	/// <summary>
	/// Each pair below lists the locked style first and the unlocked one second, for levels 2 to
	/// 12.
	/// </summary>
	public GUIStyle twolevel,unlocktwolevel;

	public GUIStyle threelevel,unlockthreelevel;

	public GUIStyle fourlevel,unlockfourlevel;

	public GUIStyle fivelevel, unlockfivelevel;

	public GUIStyle sixlevel, unlocksixlevel;

	public GUIStyle seventhlevel, unlockseventhlevel;

	public GUIStyle eightlevel, unlockeightlevel;

	public GUIStyle ninthlevel, unlockninthlevel;

	public GUIStyle tenlevel, unlocktenlevel;

	public GUIStyle elevenlevel, unlockelevenlevel;

	public GUIStyle twelevelevel, unlocktwelevelevel;


	/// <summary>
	/// Highest unlocked zero-based level index, read once in Start. A missing key reads as 0, so on
	/// a fresh install only level 1 is open.
	/// </summary>
	public int savedLevel;
	
	/// <summary>
	/// Page shown by OnGUI: 1 for levels 1 to 6 and 2 for levels 7 to 12. Any other value shows
	/// only the background and the back button.
	/// </summary>
	public int levelcount = 1;	//seviyeler sifir kalmasndiye byle Bug fixed
	public GUIStyle levelbackButtonStyle;
	
	public StartUpSoundController_Script startUpSoundController;
	public int i;
	public int score;
	/// <summary>
	/// Static, so the chosen index stays readable after the scene changes. Start resets it to 0
	/// each time this picker starts.
	/// </summary>
	public static int currentlevel;
	
	// ok Do low level things
	private float originalWidth = 1024f;
	/// <summary>
	/// Together with the width above, this is the reference resolution that every Rect in OnGUI is
	/// laid out in.
	/// </summary>
	private float originalHeight =768f;
	/// <summary>
	/// Per-axis ratio of the real screen to the reference size, recomputed on every OnGUI call.
	/// </summary>
	private Vector3 scale;
	public Texture levelbgTexture;
	public Texture levelbtnbgtTransparent;
	public GUISkin skin;
	public GUIStyle rightbuton, leftbuton;
	
	// Use this for initialization
	public void Start () {
		
	currentlevel = 0;
		
			
		// Read once, before any button is drawn. Locks therefore follow the progress stored when
		// the scene started, not writes made while it runs.
		savedLevel=PlayerPrefs.GetInt("currentlevel");
		
		
		// A sound controller must exist in a loaded scene, or every SendMessage call below fails
		// on a null reference.
		startUpSoundController= (StartUpSoundController_Script)GameObject.FindObjectOfType (typeof(StartUpSoundController_Script));
		

	}
	
	// Update is called once per frame
	public void Update () {
		
	}

    public void OnGUI() {
        // Example: on a 2048 by 1536 screen both factors are 2. The level 1 button at (170, 220)
        // then lands at (340, 440) and measures 366 by 324 pixels.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		
		GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight), levelbgTexture);	//level scene background
		// Page 1 holds levels 1 to 6 in two rows of three, at x 170, 400 and 630 and at y 220 and
		// 410.
		if(levelcount ==1){
		// GUI.Button is evaluated first, so the button is always drawn. The savedLevel check only
		// gates the click, and it passes for any non-negative stored value.
		if(GUI.Button(new Rect(170, 220,183 , 162), "" ,onelevel) && savedLevel >= 0){
   
                currentlevel =0;
				// Each level block sets its own timer and minimum enemy values here, before the
				// scene load, so they are already in place when the new scene starts.
				Timer.timer = 6;
				TargetScripts.MinimumEnemy = 1;
               
            // The same key feeds savedLevel, so a lower level keeps the stored progress.
            PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
				// Shows the large platform loading spinner while the gameplay scene loads.
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				Debug.Log("mY current lEVEL :" + PlayerPrefs.GetInt("currentlevel", 0));
				
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				 Application.LoadLevel("GamePlayScene");
				
    } 
    
	
	// Level 2 here
	
			if(savedLevel >=1){
	
				// Level 2 unlocks at savedLevel 1. Each later level N needs a savedLevel of at
				// least N - 1, which matches the index it stores in currentlevel.
				if(GUI.Button(new Rect(400, 220,183 , 162), "" ,unlocktwolevel))
				{
				
				currentlevel=1;
				Timer.timer = 15;
				TargetScripts.MinimumEnemy = 3;
				
				// Example: with savedLevel 3, choosing level 2 stores Max(1, 3) = 3, so replaying
				// an early level never locks later ones again.
				PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				Debug.Log("mY current lEVEL :" + PlayerPrefs.GetInt("currentlevel", 1));
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				
					
					Application.LoadLevel("GamePlayScene");
				
				
				
				
				}
			}else{
				
				// Locked variant: it uses the same Rect, but its click result is discarded, so
				// pressing it does nothing.
				GUI.Button(new Rect(400, 220,183 , 162), "" ,twolevel);
			}
				if(savedLevel>=2){
			
				if( GUI.Button(new Rect(630, 220,183 , 162), "" ,unlockthreelevel))
				{
					
				currentlevel=2;
				Timer.timer = 25;
				TargetScripts.MinimumEnemy = 5;
				PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
					
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
				
				}
				}else{
				GUI.Button(new Rect(630, 220,183 , 162), "" ,threelevel);
				
				}
			if(savedLevel >=3) {
				
				if(GUI.Button(new Rect(170, 410,183 , 162), "" ,unlockfourlevel)){
					currentlevel =3;
					Timer.timer = 70;
					TargetScripts.MinimumEnemy = 10;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
					
					
					
					startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
				}
				
			}else{
			GUI.Button(new Rect(170, 410,183 , 162), "" ,fourlevel);
				
				
			}
					
			if(savedLevel >=4){
				
				if(GUI.Button(new Rect(400, 410,183 , 162), "" ,unlockfivelevel))
				{
					currentlevel=4;
					Timer.timer = 40;
					TargetScripts.MinimumEnemy = 6;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
					
					
					
					startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
					
					
				}
				
			}else{
				
				GUI.Button(new Rect(400, 410,183 , 162), "" ,fivelevel);
				
			}
			if(savedLevel>=5){
				
				if(GUI.Button(new Rect(630, 410,183 , 162), "" ,unlocksixlevel)){
					 
					currentlevel=5;
					Timer.timer = 45;
					TargetScripts.MinimumEnemy = 8;
					
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
				
					
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
				Application.LoadLevel("GamePlayScene");
				
				}
				
			}else
			{
				GUI.Button(new Rect(630, 410,183 , 162), "" ,sixlevel);
			}
			
			
			// The page 2 block is checked after this one, so switching pages here draws page 2 in
			// the same OnGUI pass.
			if (GUI.Button(new Rect(840, 320,135 , 185), "" ,rightbuton)) levelcount = 2;
			
		}
		
		
		
		// Page 2 holds levels 7 to 12 in the same grid positions as page 1.
		if(levelcount ==2){
		
			if(savedLevel >=6){
				
				if (GUI.Button(new Rect(170, 220,183 , 162), "" ,unlockseventhlevel)){
					
					currentlevel=6;
					Timer.timer = 60;
					TargetScripts.MinimumEnemy = 12;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));	
					
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
					
					
				}
				
			}else{
			GUI.Button(new Rect(170, 220,183 , 162), "" ,seventhlevel);
				
			}
			
			
			
			if(savedLevel >=7){
			
				if( GUI.Button(new Rect(400, 220,183 , 162), "" ,unlockeightlevel)){
					currentlevel=7;
					Timer.timer = 70;
					TargetScripts.MinimumEnemy = 14;
				PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
				
				
				
				
				}
				
			}else{
			GUI.Button(new Rect(400, 220,183 , 162), "" ,eightlevel);
				
			}
			
			
			
			if(savedLevel >=8){
				
				if( GUI.Button(new Rect(630, 220,183 , 162), "" ,unlockninthlevel))
				{
					currentlevel=8;
					Timer.timer = 80;
					TargetScripts.MinimumEnemy = 8;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
				
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
					
					
				}
				
			}else{
				
				GUI.Button(new Rect(630, 220,183 , 162), "" ,ninthlevel);
				
				
			}
			
			
			if(savedLevel >=9){
				if(GUI.Button(new Rect(170, 410,183 , 162), "" ,unlocktenlevel)){
					
					
					
					currentlevel=9;
					Timer.timer = 70;
					TargetScripts.MinimumEnemy = 10;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
					
					
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("GamePlayScene");
					
					
				}
				
			}else{
			GUI.Button(new Rect(170, 410,183 , 162), "" ,tenlevel);
				
			}
			
			if(savedLevel >=10){
				if(GUI.Button(new Rect(400, 410,183 , 162), "" ,unlockelevenlevel))
				{
					currentlevel=10;
					Timer.timer = 60;
					TargetScripts.MinimumEnemy = 12;
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
					
					
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					
					Application.LoadLevel("GamePlayScene");
					
					
				}
			}else{
				
				GUI.Button(new Rect(400, 410,183 , 162), "" ,elevenlevel);
				
				
			}
			if(savedLevel >=11){
				 
				if(GUI.Button(new Rect(630, 410,183 , 162), "" ,unlocktwelevelevel))
				{
					currentlevel=11;
					Timer.timer = 20;
					TargetScripts.MinimumEnemy = 14;
					
					PlayerPrefs.SetInt("currentlevel", Mathf.Max(currentlevel, savedLevel));
						startUpSoundController.SendMessage("playButtonSound");	//sound controller
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					
					Application.LoadLevel("GamePlayScene");
					
				 
					
				}
				
			}else{
				GUI.Button(new Rect(630, 410,183 , 162), "" ,twelevelevel);
				
				
			}
           
		   // This arrow sits opposite the right one and returns to page 1. Page 1 was already
		   // skipped in this pass, so the change shows from the next OnGUI call.
		   if (GUI.Button(new Rect(30, 320,135 , 185), "" ,leftbuton)) levelcount = 1;	
			
		}
		
		
		
		
    	// Drawn outside both page blocks, so the back button appears on every page and leaves for
    	// the menu scene without saving anything.
    	if(GUI.Button(new Rect(0,585,314,91), "" ,levelbackButtonStyle)){
		
		
			// basa donsun mh ok
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
			Application.LoadLevel("Menu Scene");	
		}
    }
}
