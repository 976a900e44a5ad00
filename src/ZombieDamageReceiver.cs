using UnityEngine;

// How a zombie takes its death: crawlers fall with their own animation.
public class ZombieDamageReceiver : MonoBehaviour
{
	public bool iscrawling;
	public string deadname;
}
