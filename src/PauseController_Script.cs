/*
 * Overlays a pause button during play and, while the shared static paused flag is set, a pause
 * panel that freezes game time. Escape or the pause button sets the flag, and the pause button
 * also shows an interstitial ad. Panel buttons only raise resumed, restarted or called_mainMenu.
 * The same OnGUI pass then acts on them, restoring Time.timeScale to 1 before it clears the pause
 * or loads another scene.
 */
using UnityEngine;


public class PauseController_Script : MonoBehaviour {


    private float originalWidth  = 1024f;
    private float originalHeight = 768f;
    private   Vector3 scale;
public  GUISkin skin;

    /// <summary>
    /// Static, so its value survives scene loads; Start clears it.
    /// </summary>
    public static bool paused;
   
    public bool resumed;	//restarted, sender to mainmenu;
    public bool restarted;
    public bool called_mainMenu;


	public GUIStyle pauseButtonStyle;
	public GUIStyle resumeButtonSyle;
	public GUIStyle replayGamesButtonSyle;
	public GUIStyle mainMenuButtonSyle;
	public Texture pausebgTransparent;
	// SOUNDS// SOUND CONTROLER SCRIPT REFERENCE
	public StartUpSoundController_Script startUpSoundController;
	

	public bool horizontalOrientation;
//------------------------------------------------------
	public void Awake() {
		// Starts the ad library before the pause button can request an interstitial.
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
	}
//------------------------------------------------------





	// Use this for initialization
	public void Start () {
		paused= false;
		// Time.timeScale is global and outlives scene loads, so it is reset here in case time was
		// frozen before this scene began.
		Time.timeScale =1;
		startUpSoundController = (StartUpSoundController_Script)GameObject.FindObjectOfType (typeof(StartUpSoundController_Script));
	}
	
	// Update is called once per frame
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
			paused = true;
	}
	
	public void OnGUI (){
		
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.skin = skin;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		
	//Dpi kutuyanormal button
		GUI.skin.button.fontSize = 20;
		
		if(paused){
			// Set on every pass while paused, so a pause raised by Escape also stops time.
			Time.timeScale =0;
		
			GUI.DrawTexture(new Rect(170, 130, 700 ,489), pausebgTransparent);	//draw pause panel
			
		
			
			if (GUI.Button(new Rect(400, 300,256 , 64), "" ,mainMenuButtonSyle)){
			
				called_mainMenu = true;
			
			startUpSoundController.SendMessage("playButtonSound");	//sound controller
			}
		
			if (GUI.Button(new Rect(400, 400, 256, 64), "" ,replayGamesButtonSyle)){
			restarted = true;
				startUpSoundController.SendMessage("playButtonSound");	//sound controller

			}
			
			if (GUI.Button(new Rect(400, 500, 256, 64), "" ,resumeButtonSyle)){
			resumed = true;
			startUpSoundController.SendMessage("playButtonSound");	//sound controller
			}
			
			if(resumed){
				
				Time.timeScale =1;
				resumed = false;
				paused = false;
			}
			
			// timeScale is restored first because it carries into the reloaded scene. paused stays
			// true here until Start clears it when this component starts again.
			if(restarted){
				Time.timeScale =1;
				Application.LoadLevel("GamePlayScene");
				
				restarted = false;
				
			}
			if(called_mainMenu){
				
				Time.timeScale =1;
				Application.LoadLevel("Menu Scene");
				
				called_mainMenu = false;
				paused = false;
				
			}
		}
			
		else{	//here goes normal pause button which i detached from mainmenu button
			     
					
                if (GUI.Button(new Rect(938,100,58,64), "" ,pauseButtonStyle)){
				HZInterstitialAd.show("");
					
					
				paused = true;
				
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				}
 		}
		
		// Restores the matrix saved above so that later GUI code starts from the unscaled matrix.
		GUI.matrix = svMat;
	}
}
