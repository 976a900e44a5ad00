using UnityEngine;

// The aiming cross; the game over screen pauses it.
public class DragCross : MonoBehaviour
{
	public static bool pause;
}
