using UnityEngine;

/// <summary>
/// Empty test placeholder; its Unity callbacks do nothing.
/// </summary>
public class PMTest2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	 
	}
	
	void OnDestroy() {
		
	}
	
	void OnGUI () {

	}
}
