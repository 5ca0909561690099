using UnityEngine;

public class Callads : MonoBehaviour
{
    public GameObject intersticial;
    // Start is called before the first frame update
    void Start()
    {
        // Looks up the object by the exact name "Intersticial". Find returns null if no such
        // object exists.
        intersticial = GameObject.Find("Intersticial");
        intersticial.GetComponent<CallAd>().ShowInterstitial();
    }
}
