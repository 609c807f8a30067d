using UnityEngine;

public class bluehit : MonoBehaviour {
	float originalWidth = 1024.0f;
	float originalHeight = 768.0f;
	private Vector3 scale;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI(){
	scale.x = Screen.width / originalWidth; // calculate hor scale
	scale.y = Screen.height / originalHeight; // calculate vert scale
	scale.z = 1;
	
	var svMat = GUI.matrix; // save current matrix
	// substitute matrix - only scale is altered from standard
	GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
	
	
	// The label's top-left corner sits at the layout centre 512,384, so the text starts there
	// rather than being centred. At 2048x1536 that is pixel 1024,768.
	GUI.Label(new Rect(originalWidth/2,originalHeight/2,50,20),"blue");
	
	
	// Restoring the matrix keeps later OnGUI drawing from using this scale.
	GUI.matrix = svMat; // restore matrix
	}
}
