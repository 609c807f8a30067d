/*
 * A button near the right edge toggles a zoom flag, and every OnGUI pass sets the main camera's
 * field of view to 30 when zoomed, otherwise 60.
 */
using UnityEngine;

public class cameraview : MonoBehaviour {
	public Texture zoombtn;
	public bool isZoomIn;
	public int zoom;
	
	// Use this for initialization
	void Start () {
	isZoomIn=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		if(GUI.Button(new Rect(Screen.width-50,Screen.height-550,109,92),zoombtn))
		{
			isZoomIn = !isZoomIn;
		}
		if(isZoomIn==true)
		{
			Camera.main.fieldOfView=30;
			print("zoom in");
		}
		if(isZoomIn==false)
		{
			Camera.main.fieldOfView=60;
			print("zoom out");
		}
	}
	
}
