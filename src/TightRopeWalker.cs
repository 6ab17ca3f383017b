using UnityEngine;

public class TightRopeWalker : MonoBehaviour {

	/// <summary>
	/// Whether the rope shortens; LineLenght sets it from the saved "RopeReduceButton" choice.
	/// </summary>
	public static bool isRopeReduce = false;
}
