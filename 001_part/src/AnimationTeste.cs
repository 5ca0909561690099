/*
 * Queues four clips at start. SocoL crossfades in immediately, while ChuteL and ChuteR wait for
 * the earlier clips to finish.
 */
using UnityEngine;


[System.Serializable]
public class AnimationTeste : MonoBehaviour
{

	public Animation anim;
	public void  Start ()
	{
		
		anim.CrossFadeQueued("SocoR");
		anim.CrossFadeQueued("SocoL",0.3f,QueueMode.PlayNow);
		anim.CrossFadeQueued("ChuteL",0.3f,QueueMode.CompleteOthers);
		anim.CrossFadeQueued("ChuteR",0.3f,QueueMode.CompleteOthers);
	}
	
	public void Update ()
	{
	}
}
