/*
 * Shows a life count stored under the PlayerPrefs key "Vida" as up to three heart images, each
 * worth two points. The count is read again every physics step, so a value saved elsewhere shows
 * up without any direct call. Values outside 0 to 6 leave the hearts as they were.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Vida : MonoBehaviour {

	public int vida;
	public GameObject UI;
	/// <summary>
	/// Needs at least three entries, since indexes 0 to 2 are used.
	/// </summary>
	public Image[] hearts;
	public GameObject player;
	
	public virtual void  Start (){

		vida=PlayerPrefs.GetInt("Vida");


	}
	
	public virtual void  FixedUpdate (){

		vida=PlayerPrefs.GetInt("Vida");


		if(vida==0){

			hearts[0].gameObject.active= false;
			hearts[1].gameObject.active= false;
			hearts[2].gameObject.active= false;
		}

		// An odd count leaves the last shown heart half full. For example, 3 gives heart 0 full
		// and heart 1 at 0.5.
		if(vida==1){
			
			hearts[0].gameObject.active= true;
			hearts[0].fillAmount=0.5f;
			hearts[1].gameObject.active= false;
			hearts[2].gameObject.active= false;
			
			

		}
		if(vida==2){
			
			hearts[0].gameObject.active= true;
			// Fill is set back to 1 here because the 0.5 left by a count of 1 would otherwise
			// remain.
			hearts[0].fillAmount=1;
			hearts[1].gameObject.active= false;
			hearts[2].gameObject.active= false;
			
			
			
		}

		if(vida==3){
			
			hearts[0].gameObject.active= true;
			hearts[1].gameObject.active= true;
			hearts[0].fillAmount=1;
			hearts[1].fillAmount=0.5f;
			hearts[2].gameObject.active= false;
		}

		if(vida==4){
			
			hearts[0].gameObject.active= true;
			hearts[1].gameObject.active= true;
			hearts[0].fillAmount=1;
			hearts[1].fillAmount=1;
			hearts[2].gameObject.active= false;
		}
		if(vida==5){
			
			hearts[0].gameObject.active= true;
			hearts[1].gameObject.active= true;
			hearts[2].gameObject.active= true;
			hearts[0].fillAmount=1;
			hearts[1].fillAmount=1;
			hearts[2].fillAmount=0.5f;
		}

		if(vida==6){
			
			hearts[0].gameObject.active= true;
			hearts[1].gameObject.active= true;
			hearts[2].gameObject.active= true;
			hearts[0].fillAmount=1;
			hearts[1].fillAmount=1;
			hearts[2].fillAmount=1;
		}
	}
	public virtual void  Main (){}
}
