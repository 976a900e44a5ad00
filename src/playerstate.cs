using UnityEngine;

// The player's running totals: money, bombs, score, shots used, hits and the current combo.
public class playerstate : MonoBehaviour
{
	public static int jinqian;
	public static int bombleft;
	public static int fenshu;
	public static int useedzidan;
	public static int mingzhong;
	public static int combos;
}
