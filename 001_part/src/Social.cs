/*
 * Menu helpers. Awake stops the screen from dimming, Quit exits the app, and six buttons open
 * external profile, store and privacy-policy pages. OnApplicationPause freezes game time while the
 * app is paused.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[System.Serializable]
public class Social : MonoBehaviour
{
	public bool paused;
	
	public virtual void  Awake (){
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	 public virtual void  Quit (){Application.Quit();}
	 public virtual void  youT (){Application.OpenURL("https://www.youtube.com/user/SampleStudioVideos/videos");}
	 public virtual void  Face (){Application.OpenURL("http://www.facebook.com/pages/Sample-Studio/000000000000000");}
	 public virtual void  Twit (){Application.OpenURL("https://twitter.com/SampleStudio");}
	 public virtual void  Insta (){Application.OpenURL("https://www.instagram.com/samplestudio/");}
	 public virtual void  PlayS (){Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio");}
	 public virtual void  PP (){Application.OpenURL("https://sites.google.com/view/sample-studio/politica-de-privacidade");}
	 
	public virtual void  OnApplicationPause ( bool pauseStatus  ){
		paused = pauseStatus;
		// Resuming sets the time scale to 1, whatever value it had before the pause.
		if(paused) Time.timeScale = 0; else Time.timeScale = 1;
	}
}
