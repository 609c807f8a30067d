using UnityEngine;
using System.Collections;

[System.Serializable]
public class PlayerController_Script : MonoBehaviour {
	/// <summary>
	/// The GUI is laid out for a 1024x768 screen and scaled to the real screen in OnGUI.
	/// </summary>
	private float originalWidth = 1024f; // the width of your resource
	private float originalHeight = 768f; // the height of your resource
	private Vector3 scale;
	public GUISkin skin;
	private bool isZoomIn;

	// Fire, Reloads & Zoom Buttons Textures.
	public GUITexture fireBtnTexture_Normal;
	//fire / 0-normal 1-clicked
	public Texture2D[] fireBtnTextures;
	public Texture fireTexture;
	
	public GUITexture reloadBtnTexture_Normal;
	// Reload / 0-normal 1-clicked
	public Texture2D[] reloadBtnTextures;
	
	//zoom
	public GUITexture zoomBtnTexture_Normal;
	public Texture2D[] zoomBtnTextures;

	//---------------------------------------------

	//particles
	public GameObject sparkPrefab;
	public GameObject metalPrefab;
	public GameObject groundPrefab;
	public GameObject glassPrefab;
	public GameObject enemyPrefab;

	public GameObject gun_Magzine;
	public GameObject magzine_Holder;

	//Weapons muz flash
	public GameObject muzzleFlashPrefab;
	public GameObject muzzleSmokePrefab;
	public GameObject muzzleSpot;
	
	//----------------------------------------------------------
	
	private RaycastHit hit;
	
	// bullet hit by player ? true : false;
	private bool displayHitPrefab;

	public bool isReloading;
	private bool ifFiring;
	public bool isMoving;

	/// <summary>
	/// fireBullet returns early while Time.time is below this. Each shot sets it to Time.time +
	/// fireRate, so a shot at 3.0 s allows the next at 3.2 s.
	/// </summary>
	private float nextFire = 0.01f; //firing delay
	private float fireRate = 0.2f;
	
	//to reload after 1 magzine
	public static int currentMagzine_bulletsCount = 30; 
	/// <summary>
	/// A reload tops the magazine up to this count.
	/// </summary>
	private int maxBulletsPerMagzine = 30;  
	// for player 
	public static int totalBullets = 90; 
	
	//health
	public static int playerHealtBarWidht = 300;
	
	//on screen bullet text
	public GUIText bulletsCounterText;
	
	
	// level completion
	public GUIStyle scoreStyle;
	public static bool isTextShown;
	public static int scoreLabel ; 
	public StartUpSoundController_Script startUpSoundController;
	public static int scourcounter;
	public int score;
	public GUIStyle scoreTexture;
	public Texture scorepoint;
	public static int scorepoints;
	public static bool textstate;
	public bool textstateblue;
	public bool textstatewhite;
	public GUIStyle textstatestyle;
	public GUIStyle scorestyle;
	public bool touch = true;
	public bool touchstae = true;


	/// <summary>
	/// The static fields keep their values across scene loads, so each level resets them here.
	/// </summary>
	public virtual void Start(){
		textstate = false;
		textstateblue = false;
		textstatewhite = false;
		scoreLabel = 0;
		displayHitPrefab = false;
		isReloading = false;
		ifFiring = false;
		isMoving = false;
		currentMagzine_bulletsCount = maxBulletsPerMagzine;
		totalBullets = 9000;
		score = 0;
	
		// Impact and target sounds are sent to this object by method name.
		startUpSoundController = FindObjectOfType(typeof(StartUpSoundController_Script)) as StartUpSoundController_Script;
		
	}
	
	// Update is called once per frame
	public virtual void Update () {

		// reloadGun moves the ammo before its first yield, so on the next frame the count is no
		// longer 0.
		if(currentMagzine_bulletsCount == 0)
			StartCoroutine(reloadGun());
		
		// This is true again once waitfortouch has run for 1 s. The next touch then clears touch,
		// and the wait methods hide the praise text. Praise therefore stays up at least 1 s and
		// until the screen is touched.
		if(touchstae == false)
		{
			if(Input.touchCount > 0)
			{
				touch = false;
				touchstae = true;
			}
			
		}
			//fire btn

		if(Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// Only a held (stationary) touch fires, and it tries again every frame. fireRate
				// limits the actual shots.
				if (touch.phase == TouchPhase.Stationary)
				{
						if(fireBtnTexture_Normal.HitTest(touch.position))
						{
						fireBtnTexture_Normal.texture = fireBtnTextures[1];
						
						if(!isReloading)
							fireBullet();
						}

				}

				else if (touch.phase == TouchPhase.Began)
				{

						// Zoom reacts only to Began, so a held finger toggles it once.
						if(zoomBtnTexture_Normal.HitTest(touch.position))
						{
							zoomBtnTexture_Normal.texture = zoomBtnTextures[1];
							Zoom();
						}

						if(reloadBtnTexture_Normal.HitTest(touch.position))
						{
							reloadBtnTexture_Normal.texture = reloadBtnTextures[1];
							StartCoroutine(reloadGun());
						}

				}
				else if (touch.phase == TouchPhase.Ended)
				{
					fireBtnTexture_Normal.texture = fireBtnTextures[0];
					reloadBtnTexture_Normal.texture = reloadBtnTextures[0];
					zoomBtnTexture_Normal.texture = zoomBtnTextures[0];
				
				
				}
			
			}
			
		}
			

			// The ray is cast every frame, but effects and scoring happen only when a shot has set
			// displayHitPrefab.
			if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, Mathf.Infinity))
			{
				
				Vector3 hitPos = hit.point;
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
				
				if(displayHitPrefab)
				{
					if(hit.transform.tag == "Metal"){
						GameObject metalObj = Instantiate(metalPrefab, hitPos, hitRotation) as GameObject;
						// Parenting the effect to the hit object keeps it stuck to that object
						// when it moves.
						metalObj.transform.parent = hit.transform;
						startUpSoundController.SendMessage("groundButtonSound");
					}
					
					
					// Spark Instantiate
					Instantiate(sparkPrefab, hitPos, hitRotation);
					
					if(hit.transform.tag == "Ground"){
						GameObject groundObj = Instantiate(groundPrefab, hitPos, hitRotation) as GameObject;
						
						// Spark Instantiate
						Instantiate(sparkPrefab, hitPos, hitRotation);
						groundObj.transform.parent = hit.transform;
						startUpSoundController.SendMessage("groundButtonSound");
					}
					
						if(hit.transform.tag == "Glass"){
						GameObject glassObj = Instantiate(glassPrefab, hitPos, hitRotation) as GameObject;
						glassObj.transform.parent = hit.transform;
						// Spark Instantiate
						Instantiate(sparkPrefab, hitPos, hitRotation);
						startUpSoundController.SendMessage("groundButtonSound");
					}
					
					
					if(hit.transform.tag == "Target")
						startUpSoundController.SendMessage("targetButtonSound");

				
				// Tags "1", "2" and "3" are worth 10, 20 and 30 points. The parent is deactivated,
				// so the tagged collider must be a child of the target's root. score counts hits
				// against scourcounter.
				if(hit.transform.tag == "1"){
					startUpSoundController.SendMessage("targetButtonSound");
					scorepoints += 10;
					scoreLabel = 10;
					hit.transform.parent.gameObject.SetActive(false);
					score +=1;
					touch = true;
					textstatewhite = true;
					StartCoroutine(waitfortouch());
				}
					
					if(hit.transform.tag == "2"){
					startUpSoundController.SendMessage("targetButtonSound");
					scorepoints += 20;
					scoreLabel = 20;
					hit.transform.parent.gameObject.SetActive(false);
					score +=1;
					touch = true;
					textstateblue = true;
						StartCoroutine(waitfortouch());
				}
				if(hit.transform.tag == "3"){
					startUpSoundController.SendMessage("targetButtonSound");
					scorepoints += 30;
					scoreLabel = 30;
					hit.transform.parent.gameObject.SetActive(false);
					score +=1;
					touch = true;
					textstate = true;
						StartCoroutine(waitfortouch());
				}
				}
		}
			// Cleared so that one shot is handled once, even when the ray hits nothing.
			displayHitPrefab = false;
		StartCoroutine(checkIfGameIsOver()); //complete the level if scores are achieved
		} // end of update function
	
	/// <summary>
	/// Fires one round when the rate limit has passed. With an empty magazine it plays the empty
	/// animation and leaves nextFire unchanged.
	/// </summary>
	public virtual void fireBullet() {
		if(Time.time < nextFire)
			return;
		// shoot only when bullets available 
		if(currentMagzine_bulletsCount <= 0) {
			animation.Play("M16_fire(rifle_empty)"); // audio also available
			return;
		}
		// Plays the fire animation at four times normal speed.
		gameObject.animation["M16_fire"].speed = 4;
		animation.Play("M16_fire");
		
		displayHitPrefab = true; // allow bullet to attach with the object where bullet hovers
		currentMagzine_bulletsCount -= 1; // reduce by 1 once fired
		
		// how often to shoot
		nextFire = Time.time + fireRate;
		
		// Parented to the player so the flash follows the gun.
		GameObject muzzle = Instantiate(muzzleFlashPrefab, muzzleSpot.transform.position, muzzleSpot.transform.rotation) as GameObject;
		muzzle.transform.parent = transform;
		return;
	}
	// reloading function
	public virtual System.Collections.IEnumerator reloadGun() { 
		if(currentMagzine_bulletsCount >= maxBulletsPerMagzine)
			yield break;
		
		if(totalBullets <= 0) {
			Debug.Log ("No More Bullets Left");
			yield break;
		}
			
		isReloading = true; // need to set false after reload
		
		// Example: with 12 in the magazine, 18 are needed. A reserve of 100 becomes 82 and the
		// magazine becomes 30. A reserve of 10 puts 22 in the magazine and leaves 0.
		if(totalBullets >= (maxBulletsPerMagzine - currentMagzine_bulletsCount)) {
			totalBullets -= (maxBulletsPerMagzine-currentMagzine_bulletsCount);
			currentMagzine_bulletsCount = maxBulletsPerMagzine;
		} else {
			currentMagzine_bulletsCount = currentMagzine_bulletsCount + totalBullets;
			totalBullets = 0;
		}
		
		// The magazine objects are swapped in step with the reload animation.
		magzine_Holder.active = false;
		animation.Play("M16_reload");
		yield return new WaitForSeconds(0.9f);
		
		gun_Magzine.active = false;
		magzine_Holder.active = true;
		
		yield return new WaitForSeconds(1.25f);
		magzine_Holder.active = false;
		gun_Magzine.active = true;
		
		yield return new WaitForSeconds(1.3f);
		isReloading = false;
		
	} // reloadGun
	
	
	public virtual void OnGUI () {
		
		// Example: a 2048x1536 screen gives a scale of 2,2, so every rect below is doubled.
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		scale.z = 1;
		// Restored at the end so that other OnGUI code is not scaled.
		var svMat = GUI.matrix; // save current matrix
		// substitute matrix - only scale is altered from standard
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		GUI.Button (new Rect (0, 180, 256, 64), "", scoreTexture);
		GUI.Label (new Rect (150, 200, 200, 64 ), score.ToString() + "/" + scourcounter, scoreStyle);
		GUI.DrawTexture(new Rect(0, 260, 256, 64), scorepoint);

		GUI.Label (new Rect (130, 280, 300, 200 ), scorepoints.ToString() , scoreStyle);
		// Each praise flag stays set until its wait method runs with touch false, which first
		// needs waitfortouch and then a new touch.
		if 	(textstate == true) {
			isTextShown = true;
				GUI.Label (new Rect (450, 200, 150, 250 ), "Awosme", textstatestyle);
			GUI.Label (new Rect (270, 400, 300, 200 ), "Your Scored:" + 30 , scorestyle);
				wait();
		}
		if 	(textstateblue == true) {
			isTextShown = true;
			GUI.Label (new Rect (450, 200, 150, 250 ), "Excellent", textstatestyle);

			GUI.Label (new Rect (270, 400, 300, 200 ), "Your Scored:" + 20 , scorestyle);
			waitblue();
		}
		if 	(textstatewhite == true) {
			isTextShown = true;
			GUI.Label (new Rect (450, 200, 150, 250 ), "Good", textstatestyle);
			GUI.Label (new Rect (270, 400, 300, 200 ), "Your Scored:" + 10 , scorestyle);
			waitwhite();
		}
		
		GUI.matrix = svMat;
		
		
	}

	/// <summary>
	/// After 1 s this lets Update take the next touch as dismissing the praise.
	/// </summary>
	public virtual System.Collections.IEnumerator waitfortouch() {
		yield return new WaitForSeconds(1);
		touchstae = false;
	}

	public void wait() {
		if(touch == false)
		{
			isTextShown = false;
			textstate = false;


		}

	}
	public void waitblue() {
		if(touch == false)
		{
			isTextShown = false;
			textstateblue = false;
			
			
		}
	}
	public void waitwhite() {
		if(touch == false)
		{
			isTextShown = false;
			textstatewhite = false;
			
			
		}
	}

	/// <summary>
	/// Pickups reset health to 300, and ammo to 30 in the magazine and 90 in reserve.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) {
		Debug.Log ("Colliding");
		if (other.tag == "healthKit"){
			playerHealtBarWidht = 300; // health completed to full
		}
		
		if (other.tag == "bulletsKit"){
			currentMagzine_bulletsCount = maxBulletsPerMagzine;
			totalBullets = 90;
		}
	}
	
	
	
	/// <summary>
	/// The hit goals per level are 1,3,5,10,6,8,12,14,8,10,12,14. They must match scourcounter and
	/// MinimumEnemy in TargetScripts. The scene loads 2 s after the goal is reached.
	/// </summary>
	public virtual System.Collections.IEnumerator checkIfGameIsOver (){
		/*
		 * when score is completed it will load the game over scene
		 */
		if(score == 1 && LevelScript.currentlevel == 0)
		{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GOMCScene"); // load the game over scene
		// LoadLevel returns before the scene changes, so this flag is still saved.
		PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 3 && LevelScript.currentlevel == 1) 
		{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GOMCScene"); // load the game over scene
		PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 5 && LevelScript.currentlevel == 2) 
		{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GOMCScene"); // load the game over scene
		PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 10 && LevelScript.currentlevel == 3) 
		{
		yield return new WaitForSeconds(2);
		Application.LoadLevel("GOMCScene"); // load the game over scene
		PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 6 && LevelScript.currentlevel == 4) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 8 && LevelScript.currentlevel == 5) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 12 && LevelScript.currentlevel == 6) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 14 && LevelScript.currentlevel == 7) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 8 && LevelScript.currentlevel == 8) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 10 && LevelScript.currentlevel == 9) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 12 && LevelScript.currentlevel == 10) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}

		if(score == 14 && LevelScript.currentlevel == 11) 
		{
			yield return new WaitForSeconds(2);
			Application.LoadLevel("GOMCScene"); // load the game over scene
			PlayerPrefs.SetInt("MissionComplete", 1); // need to know if user has completed the level
		}
		
	
	} // checkIfGameIsOver
	
	
		/// <summary>
		/// Each press toggles the main camera between a field of view of 30 and 60.
		/// </summary>
		public virtual void Zoom(){
		
		isZoomIn = !isZoomIn; // to keep things toggling between true & false
		if (isZoomIn == true){
		Camera.main.fieldOfView = 30; // Zoom in
		print("zoom in");
		}
		
		if (isZoomIn == false){
			Camera.main.fieldOfView = 60;// Zoom out
			print("zoom out");
		}
	} // end of Zoom
} // class
