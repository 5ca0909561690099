/*
 * Shows an interstitial ad once per stay in certain scenes, checked every physics step. Each
 * FixedUpdate reads the active build index and a saved flag, rearms a counter in some scenes, and
 * in ad scenes calls the CallAd component on interst to show an ad and then request another.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AControl : MonoBehaviour
{
    public GameObject interst;
    /// <summary>
    /// A value of 0 lets an ad scene show an ad. After one ad it is 1 until a step runs while a
    /// rearming scene is active.
    /// </summary>
    public int calls;
    public int scene;
    public int Trainingfinish;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        scene = SceneManager.GetActiveScene().buildIndex;
        // GetInt returns 0 for a missing key, so scene 12 shows no ad until 1 has been saved under
        // this key.
        Trainingfinish = PlayerPrefs.GetInt("Trainingfinish");

        
        // Scenes 2–6, 9 and 13 rearm the counter; any index not listed leaves calls unchanged.
        if (scene == 2) {
            calls = 0;
        }
        if (scene == 3)
        {
            calls = 0;
        }
        if (scene == 4)
        {
            calls = 0;
        }
        if (scene == 5)
        {
            calls = 0;
        }
        if (scene == 6)
        {
            calls = 0;
        }
        if (scene == 9)
        {
            calls = 0;
        }
        if (scene == 13)
        {
            calls = 0;
        }



        if (calls == 0 && scene == 7)
        {
            interst.GetComponent<CallAd>().ShowInterstitial();
            // This is set even when no ad was loaded, because ShowInterstitial then does nothing,
            // so that visit gets no second try.
            calls += 1;
            Debug.Log("Call AD");
            interst.GetComponent<CallAd>().RequestInterstitial();
        }

        if (calls == 0 && scene == 8)
        {
            interst.GetComponent<CallAd>().ShowInterstitial();
            calls += 1;
            Debug.Log("Call AD");
            interst.GetComponent<CallAd>().RequestInterstitial();
        }

        if (calls == 0 && scene == 10)
        {
            interst.GetComponent<CallAd>().ShowInterstitial();
            calls += 1;
            Debug.Log("Call AD");
            interst.GetComponent<CallAd>().RequestInterstitial();
        }
        if (calls == 0 && scene == 11)
        {
            interst.GetComponent<CallAd>().ShowInterstitial();
            calls += 1;
            Debug.Log("Call AD");
            interst.GetComponent<CallAd>().RequestInterstitial();
        }
        if (calls == 0 && scene == 14)
        {
            interst.GetComponent<CallAd>().ShowInterstitial();
            calls += 1;
            Debug.Log("Call AD");
            interst.GetComponent<CallAd>().RequestInterstitial();
        }
        if (Trainingfinish == 1)
        {
            if (calls == 0 && scene == 12)
            {
                interst.GetComponent<CallAd>().ShowInterstitial();
                calls += 1;
                Debug.Log("Call AD");
                interst.GetComponent<CallAd>().RequestInterstitial();
            }
        }



    }
}
