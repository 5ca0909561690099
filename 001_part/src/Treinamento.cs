/*
 * Runs the training scene. It waits 0.3 s for the player to spawn, and once the player object is
 * gone it hides three UI objects, shows the buttons and records the training as finished in
 * PlayerPrefs. Play stores the target stage and loads a scene by build index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Treinamento : MonoBehaviour
{

	public GameObject[] desactivUIs;
	public GameObject UIbuttons;
	public GameObject Player;
	public bool check;
    public GameObject interst;
    public int call;
  
    // Use this for initialization
    IEnumerator Start ()
	{
		PlayerPrefs.SetInt ("Trainingfinish", 0);
		UIbuttons.active = false;
        
        yield return new WaitForSeconds(0.3f);
        Player = GameObject.FindGameObjectWithTag("Player");
        check = true;
    }
	
	void FixedUpdate ()
	{
        if (check)
        {
            if (Player == null)
            {
                if(call == 0)
                {
                    desactivUIs[0].active = false;
                    desactivUIs[1].active = false;
                    desactivUIs[2].active = false;
                    UIbuttons.active = true;
                    // The counter makes this branch run only once.
                    call++;
                    Call();
                }
                
            }
        }
	}

	public virtual void Play (int level)
	{
		
		PlayerPrefs.SetInt ("GoingToStage", 12);
		Application.LoadLevel (level);
        
    }

    public virtual void Call()
    {
        PlayerPrefs.SetInt("Trainingfinish", 1);
        
    }
}
