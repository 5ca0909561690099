using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;


[System.Serializable]
public class JustFrameEspecial : MonoBehaviour {

public Vector3 inicialscale;

public float newSizeMultiple;
	
    public float justFrameTimer;
 
    public GameObject justFrameEffect;

   public bool jf;
 
    public float[] times;

    public float speed;

    public Animator anim;

    // Use this for initialization

    public void Start () {

        inicialscale = transform.localScale;

    }
	
	// Update is called once per frame

    public void Update () {

        anim.SetBool ("jf", jf);
        if(justFrameTimer > 0){

            // The last step can leave the timer slightly below zero.
            justFrameTimer -= Time.deltaTime;

        } if(justFrameTimer <  times[0]){
            justFrameEffect.active = false;

        }

        if(justFrameTimer >  times[1]){
            justFrameEffect.active = false;

        }
		
        // Both bounds are exclusive, so the cue and attack input only count strictly between
        // times[0] and times[1]; times needs at least two entries.
        if(justFrameTimer < times[1] && justFrameTimer > times[0]){

            justFrameEffect.active = true;

            if(CrossPlatformInputManager.GetButtonDown("Attack")){

                JustFrame();

            }

        } if(jf){
			
			// Each frame moves a fixed fraction of the remaining distance from the current scale, e.g.
			// deltaTime 0.02 and speed 5 give 10% of the way to the target.
			transform.localScale = Vector3.Lerp(transform.localScale, inicialscale * newSizeMultiple, Time.deltaTime * speed);

        }

    }

    public void JustFrame(){

        jf = true;
		
    }

}
