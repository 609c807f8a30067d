/*
 * Turns this object toward myTarget each frame and casts a ray along its forward axis, lowering
 * HealthBarplayerScript.currentHealth by 1 for every frame the first hit is tagged Player.
 */
using UnityEngine;

public class cuberaycast : MonoBehaviour {
	private RaycastHit hit;
	public Transform myTarget;
	public float startTime,clockFGMaxWidth;
	public static float currentHealth;
	
	// Use this for initialization
	void Start () {
	startTime=10;
	currentHealth=100;
	}
	
	// Update is called once per frame
	void Update () {
	// The slerp factor scales with frame time, e.g. 13 × 0.01 turns 0.13 of the remaining angle at
	// 100 fps.
	gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.LookRotation (myTarget.position - gameObject.transform.position),13 * Time.deltaTime);
	
	
	if(Physics.Raycast(transform.position,(transform.forward),out hit,Mathf.Infinity))	
	{
		
	if(hit.transform.tag=="Player")
	{
	HealthBarplayerScript.currentHealth-=1;
	}
	}
	
	
	}
}
