/*
 * Shows or hides a group of objects depending on whether PluginManagerBinding reports a zero
 * reward amount for type, and drops one object's local y to zero while they are hidden. The check
 * reruns on every enable and on ShowPanel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ButtonsRewardCont : MonoBehaviour {
	
	public RewardType type;
	
	public List<GameObject> listDeactiveWhenRewardZero;
	
	public GameObject centerObjWhenDeactive;
	
	private bool initialized =false;
	
	private Vector3 initPos;
	
	
	void SetElements(){
		if(!initialized){
			initialized = true;
			if(centerObjWhenDeactive!=null){
				// Captured only on the first call, so later calls restore the original position
				// rather than an already shifted one.
				initPos = centerObjWhenDeactive.transform.localPosition;
			}
		}
		
		int rewardAmount =  PluginManagerBinding.Ins.GetRewardAmount(type);
		if(rewardAmount == 0){			
			foreach(GameObject go in listDeactiveWhenRewardZero){
				go.SetActive(false);
			}
			if(centerObjWhenDeactive!=null){
				centerObjWhenDeactive.transform.localPosition = new Vector3(initPos.x,0,initPos.z);
			}
		}else{
			foreach(GameObject go in listDeactiveWhenRewardZero){
				go.SetActive(true);
			}
			if(centerObjWhenDeactive!=null){
				centerObjWhenDeactive.transform.localPosition = initPos;
			}
		}
	}
	
	void ShowPanel(){
		SetElements();
	}
	
	void OnEnable(){
		SetElements();
	}
	
}
