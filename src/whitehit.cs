using UnityEngine;

public class whitehit : MonoBehaviour {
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
	
	
	// The top-left corner is at the layout centre 512,384, as with the blue label. The 50x20 box
	// limits how much text shows.
	GUI.Label(new Rect(originalWidth/2,originalHeight/2,50,20),"white");
	
	
	// The saved matrix is put back so GUI drawing after this keeps its own transform.
	GUI.matrix = svMat; // restore matrix
	}
}
