using UnityEngine;

// Sits on the combo popup: the popup's tween calls hideself when it ends, which hides it.
public class HideSelf : MonoBehaviour
{
	public void hideself()
	{
		gameObject.SetActiveRecursively(false);
	}
}
