/*
 * Runs the main menu. It scales a 1024 by 768 layout to the screen and draws a background and
 * three buttons. Each button plays a click sound, then opens the level picker, the settings scene
 * or a store page in the browser. The Escape key quits the application.
 */
using UnityEngine;
public class MenuScript : MonoBehaviour {
	
	public GUIStyle playbtn;
	
	public GUIStyle settingbtn;
	
	public GUIStyle moregamesbtn;
	
	public GUIStyle	stars;
	
	public Texture bgTexture;
	
	
	// ok Do low level things
	private float originalWidth = 1024f;
	private float originalHeight =768f;
	private Vector3 scale;
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
	
	
	// Use this for initialization
	public void Start () {
		// Resets a static flag owned by the player controller so that it is false whenever the
		// menu starts.
		PlayerController_Script.isTextShown = false;
		
		startUpSoundController= (StartUpSoundController_Script)GameObject.FindObjectOfType (typeof(StartUpSoundController_Script));
	}
	
	// Update is called once per frame
	public void Update () {
	
	// On Android the back key is reported as Escape, so pressing it here also quits.
	if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();	// quit the game 
			
	}
	
	
	public void OnGUI() {
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        
        scale.z = 1;
        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		
GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight), bgTexture);

			if (GUI.Button(new Rect(310, 310,300 , 100), "" ,playbtn)) {
				// Writes 0 under the "play" key before the level picker loads.
				PlayerPrefs.SetInt("play", 0);
			
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				
				Application.LoadLevel("Level scene");
				
				
				}
			
			
			if (GUI.Button(new Rect(310,410, 300, 100), "" ,settingbtn)) {            
				
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
								Application.LoadLevel("settingsSoundMenu");
	
				
				}
			
			
			
			if (GUI.Button(new Rect(310, 510,300 , 100), "" ,stars)) {      
				
				startUpSoundController.SendMessage("playButtonSound");	//sound controller
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.targetgame");
				
				}
    }
	
}
