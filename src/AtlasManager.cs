/*
 * At start, an untextured material gets the LOW atlas below 1200 pixels wide, else HD.
 */
using UnityEngine;

public class AtlasManager : MonoBehaviour
{
	public Material material;	

	public AtlasManager(){
	}
	
	void Start(){
		if(material.mainTexture==null){
			if(Screen.width<1200){
				material.mainTexture= (Texture)Resources.Load("Atlases/Atlas_LOW");
			}else{
				material.mainTexture= (Texture)Resources.Load("Atlases/Atlas_HD");
			}
		}
	}	
}
