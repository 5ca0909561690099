using UnityEngine;

public class Callads22 : MonoBehaviour
{
    GameObject intersti;
    // Start is called before the first frame update
    void Start()
    {
        intersti = GameObject.Find("Intersticial");
        // Unlike Callads, a missing "Intersticial" object is skipped here.
        if (intersti) { 
        intersti.gameObject.GetComponent<CallAd>().Ads();
    }
    }
}
