/*
 * Counts a shared static timer down by frame time while PlayerController_Script.isTextShown is
 * false, and draws it each OnGUI in a 1024x768 layout scaled to the screen. Under five seconds a
 * tick clip plays about once a second, and below zero GOMCScene loads with MissionComplete stored
 * as 0.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
	private Vector3 scale;
	
	public GUISkin skin;
	public static int displayMinutes;
	public static int displaySeconds;
	public static int displayFractionSeconds;
	public static string timerText;
	public static float timer = 0;
	public GUIStyle timerStyle;
	public Texture timeTexture;
		
	public bool ticTic;
	public AudioClip tik;
	
	// Use this for initialization
	void Start () {
		ticTic = false;
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(!PlayerController_Script.isTextShown)
			timer -= Time.deltaTime;
		
	}
	
	void OnGUI(){
	
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		
		var svMat = GUI.matrix; // save current matrix
		
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.skin = skin;
		
		// {0:00} rounds the float to a whole number with at least two digits, so 4.6 shows as 05.
		timerText = string.Format("{0:00}", timer);
		
		
		GUI.DrawTexture (new Rect(0,100,256,64), timeTexture);
		GUI.Label(new Rect(130,120,200,64), timerText, timerStyle);
		
		
		// ticTic stays true until the coroutine's one-second wait ends, so one tick plays per
		// second although OnGUI runs several times a frame.
		if(timer < 5 && ticTic == false){
			
			ticTic = true;
			StartCoroutine(TimeTicToc());
		}
		
		if(timer < 0){
			Application.LoadLevel("GOMCScene");
			PlayerPrefs.SetInt("MissionComplete", 0);
		
		}
		
		GUI.matrix = svMat; // restore matrix
	}
	
	public IEnumerator TimeTicToc(){
		audio.PlayOneShot(tik);
		yield return new WaitForSeconds(1.0f);
		ticTic = false;
	}
	
		
}
