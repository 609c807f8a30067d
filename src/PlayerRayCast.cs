using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerRayCast : MonoBehaviour {
	public bool pause;
	RaycastHit hit;
	public GameObject clone;
	int noOfBullet;
	public int TotalBullets;
	/// <summary>
	/// Static, so it survives scene loads. Start and checkIfGameIsOver reset it.
	/// </summary>
	public static int score;
	public float totalTime = 90;
	public int remainTime;
	public bool fire;

	public virtual void Start () {
		score=0;
		pause= false;
		noOfBullet = TotalBullets;
	}
	// Update is called once per frame
	public virtual void Update () {
		checkIfGameIsOver();
		Debug.Log ("Total Bullets Are " + noOfBullet);
		if (fire)
		{	
			Debug.Log ("Fire Button " + fire + "noOfBullet " + noOfBullet);
			// Cleared before the raycast starts, so one press gives one shot.
			fire = false;
			noOfBullet -= 1;
			StartCoroutine (playerRayCast ());
		}
	}
	public virtual void OnGUI(){
	GUI.Label(new Rect(Screen.width - 200, Screen.height - 350, 100, 25), score.ToString());
		if(GUI.Button(new Rect (Screen.width - 200 , Screen.height - 100, 100, 100), "Bullets") )
		{
			noOfBullet= TotalBullets;
		}
		if(GUI.Button(new Rect (Screen.width - 500 , Screen.height - 100, 100, 100), "Fire btn") && noOfBullet > 0)
		{
			fire = true;
		}
	}
	public virtual IEnumerator playerRayCast(){
			RaycastHit hit = new RaycastHit();
			
			if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
			{
				
				if(hit.transform.tag=="Target")
				{
				// Unlike PlayerController_Script, this deactivates the hit object itself.
				hit.transform.gameObject.SetActive(false);
				score = score + 1;
				Debug.Log ("score" + score);
				Debug.DrawLine (transform.position, hit.point, Color.cyan);
				yield return new WaitForSeconds(1);
				hit.transform.gameObject.SetActive(false);
				print ("HIt the target");
			}
			else
			{
				Debug.DrawLine (transform.position, hit.point, Color.red);
				print ("Not hit the target");
			}
				Debug.Log ("Called");
			}
	}
	/// <summary>
	/// The goals are 10, 12, 14, 16 and 18 hits for levels 0–4. score is reset so the static value
	/// does not trigger again after the scene loads.
	/// </summary>
	public void checkIfGameIsOver()
	{
		if(score==10 && LevelScript.currentlevel == 0)
		{
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
			score=0;
		}
		

		if(score==12 && LevelScript.currentlevel == 1)
		{
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
			score=0;
		}

		if(score==14 && LevelScript.currentlevel == 2)
		{
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
			score=0;
		}

		if(score==16 && LevelScript.currentlevel == 3)
		{
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
			score=0;
		}

		if(score==18 && LevelScript.currentlevel == 4)
		{
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
			score=0;
		}
	}
	
}
