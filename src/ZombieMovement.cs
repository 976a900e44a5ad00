using UnityEngine;

// The zombie's movement: the lane it walks, its speed, its walk animation and how near it comes
// to attack. ZombieManager sets these on each spawn.
public class ZombieMovement : MonoBehaviour
{
	public GameObject line;
	public float footStep;
	public string walkName;
	public float attackdis;
}
