/*
 * Shows a level's targets and moves them. Start records each target's starting x and y and sets
 * MinimumEnemy, the number of targets the current LevelScript level uses; the first Update
 * activates that many targets. animatelevel picks a random target index every five seconds and
 * sets PlayerController_Script.scourcounter, and animateTarget nudges that target and later pulls
 * targets back. The per-level counts match the score thresholds in
 * PlayerController_Script.checkIfGameIsOver.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TargetScripts : MonoBehaviour {
	public bool animateOnce = true;
	/// <summary>
	/// Index of the target animateTarget moves, from 0 to MinimumEnemy - 1; it is 0 until
	/// animatelevel first runs.
	/// </summary>
	int randNum;
	public int size;
	int i=0; 
	public bool isActivated = false;
	public GameObject[] targetsArray;
	/// <summary>
	/// Static, so a level number outside 0 to 11 keeps the value from the previous scene. It is
	/// also used as a target count, so it must not exceed targetsArray.Length.
	/// </summary>
	public static int MinimumEnemy=1;
	int j=0;
	int k=0;
	
	/// <summary>
	/// Both arrays need at least targetsArray.Length entries, or Start throws.
	/// </summary>
	public float[] initPositionArray;
	//for jump
	public float[] jumpPositionArray;
	public int pos = 0;
	public float speed = 3;

	// Use this for initialization
	public virtual void Start () {
	animateOnce = true;

		// Uses the public field pos as the counter, so pos equals targetsArray.Length after Start.
		for (pos = 0; pos < targetsArray.Length ; pos++) {
			initPositionArray [pos] = targetsArray [pos].transform.position.x;
			jumpPositionArray [pos] = targetsArray [pos].transform.position.y;

		}
		if (LevelScript.currentlevel == 0) {
			MinimumEnemy = 1;
		} else if (LevelScript.currentlevel == 1) {
			MinimumEnemy = 3;
		} else if (LevelScript.currentlevel == 2) {
			MinimumEnemy = 5;
		} else if (LevelScript.currentlevel == 3) {
			MinimumEnemy = 10;
		} else if (LevelScript.currentlevel == 4) {
			MinimumEnemy = 6;
		} else if (LevelScript.currentlevel == 5) {
			MinimumEnemy = 8;
		} else if (LevelScript.currentlevel == 6) {
			MinimumEnemy = 12;
		} else if (LevelScript.currentlevel == 7) {
			MinimumEnemy = 14;
		} else if (LevelScript.currentlevel == 8) {
			MinimumEnemy = 8;
		} else if (LevelScript.currentlevel == 9) {
			MinimumEnemy = 10;
		} else if (LevelScript.currentlevel == 10) {
			MinimumEnemy = 12;
		} else if (LevelScript.currentlevel == 11) {
			MinimumEnemy = 14;
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		int checkTime = (int) Time.time; // typecast from float to int to use modulo operator.
		
		if(isActivated == false) {
			for (i=0 ; i < MinimumEnemy ; i++)  {
				targetsArray[i].SetActive(true);// set target object to true.
			}
			isActivated = true;
		}
		
		// checkTime changes only once per second, so from 4.0 to 4.99 seconds a new animateTarget
		// starts on every frame, and each one can add its own 0.3 step.
		if(checkTime % 4 == 0) { // move target everytime it is divisiple by 4.
				StartCoroutine(animateTarget());// animate Random Target 
			} 
		
		if (animateOnce) { // to activate only once.
		StartCoroutine(animatelevel()); 
		}
		 
	} // Update
	
	public virtual System.Collections.IEnumerator animateTarget(){ // to animate random target.
		// Levels 4 to 6 move targets along x, and levels 8 and above along y; levels 0 to 3 and 7
		// leave targets in place.
		if (LevelScript.currentlevel > 3 && LevelScript.currentlevel < 7) { //for left right
			if (targetsArray[randNum].transform.position.x < initPositionArray[randNum]) {
				Vector3 targetPos = targetsArray[randNum].transform.position;
				targetPos.x += 0.3f;
				targetsArray[randNum].transform.position = targetPos;
			}
			yield return new WaitForSeconds (2);
			// After the wait, each target more than 5 units right of its start steps 0.3 left.
			for (int pos = 0; pos < MinimumEnemy; pos++) { //get back to starting position at all targets.
				if (targetsArray [pos].transform.position.x > (initPositionArray [pos] + 5)) {
					Vector3 backPos = targetsArray [pos].transform.position;
					backPos.x -= 0.3f;
					targetsArray [pos].transform.position = backPos;
				}
			}
		} else if (LevelScript.currentlevel > 7) {//for up
			if (targetsArray[randNum].transform.position.y < jumpPositionArray[randNum]) {
				Vector3 targetPos = targetsArray[randNum].transform.position;
				targetPos.y += 0.3f;
				targetsArray[randNum].transform.position = targetPos;
			}
			yield return new WaitForSeconds (2);
			
			for (int pos = 0; pos < MinimumEnemy; pos++) { //get back to starting position at all targets.
				// Any target above its start y minus 10 steps down 0.3, so repeated runs lower it
				// to about 10 units below its start.
				if (targetsArray [pos].transform.position.y > (jumpPositionArray [pos] - 10)) {
					Vector3 backPos = targetsArray [pos].transform.position;
					backPos.y -= 0.3f;
					targetsArray [pos].transform.position = backPos;
				}
			}
		}
	} // end of animateTarget
	
	public virtual System.Collections.IEnumerator animatelevel(){ // to set level
		// Cleared first so Update starts no second copy during the five-second wait.
		animateOnce = false;
		 randNum = Random.Range(0, MinimumEnemy); // select any random object with in given size. eg : rand(0 , 2) -> 0 or 1.
		
		// This is the denominator in the score/scourcounter label drawn by
		// PlayerController_Script.OnGUI.
		if(LevelScript.currentlevel == 0) {
			PlayerController_Script.scourcounter = 1;
		} else if (LevelScript.currentlevel == 1) {
			PlayerController_Script.scourcounter = 3;
			
		} else if (LevelScript.currentlevel == 2) {
			PlayerController_Script.scourcounter = 5;
			
		} else if (LevelScript.currentlevel == 3) {
			Debug.Log("curentlevel" + LevelScript.currentlevel);
			PlayerController_Script.scourcounter = 10;

		} else if (LevelScript.currentlevel == 4) {
			PlayerController_Script.scourcounter = 6;
			
		} else if (LevelScript.currentlevel == 5) {
			PlayerController_Script.scourcounter = 8;
			
		} else if (LevelScript.currentlevel == 6) {
			PlayerController_Script.scourcounter = 12;
		} else if (LevelScript.currentlevel == 7) {
			PlayerController_Script.scourcounter = 14;
		} else if (LevelScript.currentlevel == 8) {
			PlayerController_Script.scourcounter = 8;
		} else if (LevelScript.currentlevel == 9) {
			PlayerController_Script.scourcounter = 10;
		} else if (LevelScript.currentlevel == 10) {
			PlayerController_Script.scourcounter = 12;
		} else if (LevelScript.currentlevel == 11) {
			PlayerController_Script.scourcounter = 14;
		}
		// Re-arms animateOnce so the next Update starts a fresh run, which picks a new randNum.
		yield return new WaitForSeconds (5);
		animateOnce = true;

	}
	}
