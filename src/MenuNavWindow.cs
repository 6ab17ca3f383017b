using UnityEngine;

/// <summary>
/// A menu window that MenuNavManager can make active.
/// </summary>
public class MenuNavWindow : MonoBehaviour {
}
