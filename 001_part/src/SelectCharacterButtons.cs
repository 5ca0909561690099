/*
 * Scene-loading buttons. Play shows transition and loads the given build index asynchronously.
 * Next reads its destination from the "GoingToStage" key and loads it only for 3, 4, 5, 12 or 13,
 * showing transition for 3 and transitionnuvem for the others.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;


[System.Serializable]
public class SelectCharacterButtons : MonoBehaviour
{
	public int nextscene;
	public GameObject transition;
	public GameObject transitionnuvem;
	
	public virtual void  Play (int level){
		
		transition.active = true;
		SceneManager.LoadSceneAsync(level);
	}
	
	 public virtual void  Next (){
		
		// A missing key reads as 0, which matches no branch, so the button then does nothing.
		nextscene = PlayerPrefs.GetInt("GoingToStage");
		
		if(nextscene == 3)
        {
            transition.active = true;
            SceneManager.LoadSceneAsync(nextscene);
        }
		
        if(nextscene == 4)
        {
            transitionnuvem.active = true;
            SceneManager.LoadSceneAsync(nextscene);
        }
		
		if(nextscene == 5)
        {
            transitionnuvem.active = true;
            SceneManager.LoadSceneAsync(nextscene);
        }
		
	    if(nextscene == 12)
        {
            transitionnuvem.active = true;
            SceneManager.LoadSceneAsync(nextscene);
        }
		
	    if(nextscene == 13)
        {
            transitionnuvem.active = true;
            SceneManager.LoadSceneAsync(nextscene);
        }
		
		
	}
}
