/*
 * Scrolls a parent of tiled sprites sideways and wraps its children around the camera view. Each
 * unpaused frame, Update moves the parent slowly while idle, or in proportion to the target's
 * horizontal velocity otherwise. Every 30th frame, one child that has left the view moves to the
 * opposite edge.
 */
using UnityEngine;
using System.Collections.Generic;

public class Looper : MonoBehaviour {
	
	[HideInInspector]
	public List<Transform> listImages;
	
	public float speed = -1;
	
	public Rigidbody2D target;
	public float maxSpeedTarget = 10f;
	
	public bool idleMove = false;
	
	public Camera camera;
	
	// Use this for initialization
	void Start () {
		listImages = new List<Transform>();
		foreach (Transform trans in transform){
			listImages.Add(trans);
		}
	}
	

	Vector3[] vecs = new Vector3[4];
	
	public float GetLeftSidesCamera (){
		return RTANGUITools.GetSides(camera)[0].x;
	}
	
	public float GetRightSidesCamera (){
		return RTANGUITools.GetSides(camera)[2].x;
	}
	
	void MoveElementsFromOneSideToOtherSide (){
		foreach (Transform ob in listImages){
			float spriteWidth = ob.renderer.bounds.size.x;	
			if (speed < 0) {
				if (ob.transform.position.x < GetLeftSidesCamera()-spriteWidth/2){
					Vector3 pos = ob.transform.position;
					pos.x = GetRightSidesCamera()+spriteWidth/2;
					ob.transform.position = pos;
					// Only one child wraps per check, so several off-screen tiles jump one at a
					// time over later checks.
					break;
				}
			}
			else if (ob.transform.position.x > GetRightSidesCamera()+spriteWidth/2){
				Vector3 pos = ob.transform.position;
				pos.x = GetLeftSidesCamera()-spriteWidth/2;
				ob.transform.position = pos;
				break;
			}
		}
	}
	
	public void IdleMove () {
		idleMove = true;
	}
	
	public void StopIdleMove () {
		idleMove = false;
	}
	
	int counter = 0;
	
	// Update is called once per frame
	void Update () {
		if (GameManager.isGamePaused)
			return;
		// The counter advances only while the game is unpaused, so checks run on unpaused frames
		// 0, 30, 60 and so on.
		if (counter++%30==0)
			MoveElementsFromOneSideToOtherSide();
		if (idleMove){
			transform.position+=Vector3.right*speed/3;}
		else
			transform.position+=Vector3.right*speed*(target.velocity.x/maxSpeedTarget);
	}
}
