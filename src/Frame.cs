/*
 * Holds a local-space bounds box, reports its size scaled by the object's local scale, and draws
 * it as a translucent red box in the editor.
 */
using UnityEngine;

public class Frame : MonoBehaviour
{
	public Bounds bounds;
	
	public Vector3 GetSize()
	{
		// Absolute scale keeps mirrored objects positive: a size of (2,1,1) at scale (-3,1,1)
		// gives (6,1,1). Parent scale is not included.
		return Vector3.Scale (bounds.size, new Vector3( Mathf.Abs(transform.localScale.x),  Mathf.Abs(transform.localScale.y), Mathf.Abs(transform.localScale.z))); 
	}

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 0, 0, 0.2f);
        Gizmos.DrawCube(transform.position + Vector3.Scale(bounds.center, transform.localScale), Vector3.Scale(bounds.size, transform.localScale));
    }
}
