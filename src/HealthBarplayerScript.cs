using UnityEngine;

/// <summary>
/// The player's health; cuberaycast drains it while the enemy's ray hits the player.
/// </summary>
public class HealthBarplayerScript : MonoBehaviour {
	public static float currentHealth = 100;
}
