/*
 * Holds one static flag, unlockedAll, which starts false.
 */
using UnityEngine;

public class Conf : MonoBehaviour {
	
	public static bool unlockedAll = false;
	
}
