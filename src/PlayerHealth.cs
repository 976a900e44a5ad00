using UnityEngine;

// The player's health; the game over screen clears its hit effect.
public class PlayerHealth : MonoBehaviour
{
	public static float hitEffectTime;
}
