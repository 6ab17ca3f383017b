using UnityEngine;

/// <summary>
/// Marks a panel whose elements animate; Panel looks it up in Awake.
/// </summary>
public class AnimElements : MonoBehaviour {
}
