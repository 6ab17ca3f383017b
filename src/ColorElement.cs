/*
 * Recolors whichever of Image and Text this GameObject has to ColorsManager's current color each
 * time EventChangedColor fires; no color is applied before the first event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorElement : MonoBehaviour {
	
	private Image image;
	
	private Text text;
	
	void Awake(){
		image = GetComponent<Image>();
		
		text = GetComponent<Text>();
		
		// Subscribed in Awake and removed in OnDestroy.
		ColorsManager.EventChangedColor += HandleEventChangedColor;
	}
	
	void OnDestroy(){
		ColorsManager.EventChangedColor -= HandleEventChangedColor;
	}
	
	void HandleEventChangedColor ()
	{
		// Either component may be absent.
		if(image!=null){
			image.color = ColorsManager.ins.GetCurrentColor();
		}
		if(text!=null){
			text.color = ColorsManager.ins.GetCurrentColor();
		}
	}
}
