/*
 * An immediate-mode GUI demo that shows a loading box until PluginManager is ready, then two
 * buttons that pick one of two full-screen promo images. Start picks the image variant once from
 * the screen size. Tapping the corner cross closes the image. Tapping elsewhere opens a store page
 * through PluginManager, and a coroutine closes the image at the end of the frame.
 */
using UnityEngine;
using System.Collections;

public class CrossPromoDemo : MonoBehaviour {
	
	int frames = 0;
	string dots = string.Empty;

	public Texture cp1;
	public Texture cp2;
	public Texture cp1_phone4;
	public Texture cp2_phone4;
	public Texture cp1_phone5;
	public Texture cp2_phone5;
	public Texture redCross;
	
	bool showed = false;
	bool isCp1 =false;
	
	bool iphone4 = false;
	bool iphone5 = false;
	
	GUISkin skin ;

	void Start () {
		PluginManager.StartPluginManager();
		
		skin = (GUISkin)Resources.Load("ValvitixRevMob/RevMobGUISkin");
		// Only an exact 960×640 screen selects the phone4 textures. Widths of 1024 or 2048 keep
		// the default textures, and any other size selects phone5.
		if(Screen.width == 960 && Screen.height == 640)
		{
			iphone4 = true;
		}
		else if(Screen.width == 1024 || Screen.width == 2048)
		{
			Debug.Log("ipad");
		}
		else 
		{
			iphone5 = true;
		}
		
	}
	
	void OnGUI(){
		if (PluginManager.IsPluginManagerReady) {
			if(!showed){
				if(GUI.Button(new Rect (Screen.width*0.3f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.2f), "CROSS PROMO 1")){
						isCp1 = true;
						showed = true;
				}else if(GUI.Button(new Rect (Screen.width*0.5f, Screen.height*0.4f, Screen.width*0.2f, Screen.height*0.2f), "CROSS PROMO 2")){
						isCp1 = false;
						showed = true;						
				}
			}else{
				
				GUI.skin = skin;
				if(iphone4){
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), isCp1?cp1_phone4:cp2_phone4);
				}else if(iphone5){
					GUI.DrawTexture (new Rect (0, 0, Screen.width,  Screen.height), isCp1?cp1_phone5:cp2_phone5);
				}else{					
					GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), isCp1? cp1:cp2);
				}
				
				GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f), redCross);
				// This is tested before the overlapping full-screen button, so a tap on the cross
				// closes the image without opening the store.
				if(GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty)) {
					showed = false;
				} else if(GUI.Button(new Rect(0, 0, Screen.width, Screen.height), string.Empty)) {
					if(iphone4||iphone5){
						if(isCp1){
							PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_1");
						}else{
							PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_2");
							
						}
					}else{
					PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_3");
					}
					StartCoroutine(WaitBefore());
				}
			GUI.skin = null;
			}
		} else {
			GUI.Box (new Rect (Screen.width * 0.4f, Screen.height * 0.4f, Screen.width * 0.2f, Screen.height * 0.2f), "LOADING" + dots);
			// This counts OnGUI calls, not frames. Every 11 calls a dot is appended, and at 11
			// dots the string empties, so the label cycles from 0 to 10 dots.
			frames++;
			if(frames > 10){
				frames = 0;
				dots += ".";
				if(dots.Length > 10){
					dots = string.Empty;
				}
			}
		
		}
	}
	
	IEnumerator WaitBefore(){
		
		yield return new WaitForEndOfFrame();
		showed = false;
	
	}
}
