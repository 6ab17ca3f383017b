using UnityEngine;

public class Character : MonoBehaviour {

	public EnumCharacters type;

	public Color mainColor;

	/// <summary>
	/// One colour a small cube, in SmallCubesController's row order; alpha 0 keeps the cubes' shared
	/// material colour.
	/// </summary>
	public Color[] colors;
}
