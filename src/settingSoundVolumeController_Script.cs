/*
 * Shows a settings screen with music and effects volume bars in a 1024x768 layout scaled to the
 * screen. Bar widths run from 0 to 300 pixels. Start reads them from PlayerPrefs, or uses 210 when
 * a key is absent. The plus and minus buttons change them in steps of 30 and save them right away.
 * Each change is also passed by SendMessage to the StartUpSoundController_Script found in the
 * scene, which is also asked to play a click on every button press. The back button returns to
 * Menu Scene.
 */
using UnityEngine;

public class settingSoundVolumeController_Script : MonoBehaviour {

	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
	private Vector3 scale;
		
	public GUISkin skin;
	public StartUpSoundController_Script startUpSoundController;
		
	public Texture progressBarTexture, progressBarBGTexture;
	
	/// <summary>
	/// Pixel width of the music bar's fill, persisted under the same key name, so the saved level
	/// is this width.
	/// </summary>
	public int progressBarWidth_Sound = 300;
	public int progressBarWidth_FX = 300;	
	
	public GUIStyle bgLayerStyle;
	public GUIStyle plusButtonStyle;
	public GUIStyle minusButtonStyle;
	public GUIStyle backButtonStyle;
	public GUIStyle musicLabelStyle;
	public GUIStyle fxLabelStyle;
	public GUIStyle musicbgStyle;
	public GUIStyle soundbgStyle;
	// Use this for initialization
	void Start () {
	
	if(PlayerPrefs.HasKey("progressBarWidth_Sound"))
			progressBarWidth_Sound = PlayerPrefs.GetInt("progressBarWidth_Sound");
		else
			progressBarWidth_Sound = 210;
	
	if(PlayerPrefs.HasKey("progressBarWidth_FX"))
			progressBarWidth_FX = PlayerPrefs.GetInt("progressBarWidth_FX");
		else
			progressBarWidth_FX = 210;
		
	// Looked up at start rather than assigned in the inspector, so without such an object in the
	// scene this stays null and every button's SendMessage call fails.
	startUpSoundController 
			= (StartUpSoundController_Script) FindObjectOfType(typeof(StartUpSoundController_Script));
	
	}
	
	
	void OnGUI(){
	
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		
		GUI.skin = skin;
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		// This sets the font size on the label style of the assigned skin itself, not on a copy,
		// so other users of that skin see 30 too.
		GUI.skin.label.fontSize = 30;
		
		GUI.Box (new Rect(0,0,originalWidth,originalHeight), string.Empty, bgLayerStyle);
		
		GUI.Box (new Rect(250,200,480,170), string.Empty, musicbgStyle);
		GUI.Box (new Rect(250,400,480,170), string.Empty, soundbgStyle);
		
		
		if(GUI.Button(new Rect(0, 20,314,91), string.Empty, backButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			Application.LoadLevel("Menu Scene");
		}
		
		// For Sound
		GUI.DrawTexture(new Rect(335,290,300,27), progressBarBGTexture);
		// The fill starts at the same origin as the 300-wide background, so a width of 210 shows
		// the bar 70% full.
		GUI.DrawTexture(new Rect(335,290,progressBarWidth_Sound,27), progressBarTexture);
		
		if(GUI.Button(new Rect(650, 275, 52, 60), string.Empty, plusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressInc();
			// Saved after the step so the next Start restores the new width.
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeInc");
		}
	 		
		if(GUI.Button(new Rect(270, 275, 52, 60), string.Empty, minusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			soundProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_Sound", progressBarWidth_Sound);
			startUpSoundController.SendMessage("soundVolumeDec");
		}
		
		// For FX
		GUI.DrawTexture(new Rect(335,490,300,27), progressBarBGTexture);
		GUI.DrawTexture(new Rect(335,490,progressBarWidth_FX,27), progressBarTexture);
		
		if(GUI.Button(new Rect(650, 470, 52, 60), string.Empty, plusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressInc();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeInc");
		}
	 		
		if(GUI.Button(new Rect(270, 470, 52, 60), string.Empty, minusButtonStyle)){
			startUpSoundController.SendMessage("playButtonSound");
			FXProgressDec();
			PlayerPrefs.SetInt("progressBarWidth_FX", progressBarWidth_FX);
			startUpSoundController.SendMessage("FXVolumeDec");
		}
		
				
		GUI.matrix = svMat; // restore matrix
	}
	
	
	
	public virtual void soundProgressInc(){
		// The check comes before the step, so from 210 the width climbs 240, 270, 300 and then
		// stops.
		if(progressBarWidth_Sound < 300)
			progressBarWidth_Sound += 30;
	}
	
	public virtual void soundProgressDec(){
		// Likewise the floor is 0: 30 becomes 0 and 0 stays 0.
		if(progressBarWidth_Sound > 0)
			progressBarWidth_Sound -= 30;
	}
	
	public virtual void FXProgressInc(){
		if(progressBarWidth_FX < 300)
			progressBarWidth_FX += 30;
	}
	
	public virtual void FXProgressDec(){
		if(progressBarWidth_FX > 0)
			progressBarWidth_FX -= 30;
	}
	
}
