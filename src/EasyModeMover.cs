/*
 * EasyMode offsets this object by translate from its first-recorded local position in easy mode or
 * while LastScore is at most spider_start_normal_level. Otherwise it restores that position.
 * Either way it then passes the position to SetProperInitPosition.
 */
using UnityEngine;

public class EasyModeMover : MonoBehaviour {
	
	public Vector3 translate;
	
	private Vector3 startPosition;
	
	private bool initialized = false;
	
	public void EasyMode(){
		if(!initialized){
			initialized = true;
			startPosition = transform.localPosition;
		}
		if(GameManager.gameMode == GameMode.EasyMode || GameManager.LastScore<=PluginManagerBinding.spider_start_normal_level){
			transform.localPosition = startPosition+translate*1f;
		}else{
			transform.localPosition = startPosition;
		}
		
		gameObject.SendMessage("SetProperInitPosition", transform.localPosition,SendMessageOptions.DontRequireReceiver);
	}
}
