/*
 * Holds the rigidbody in place by zeroing any velocity each frame and again on every collision.
 */
using UnityEngine;

[System.Serializable]
public class CollisionObjectsStatics : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Rigidbody>().velocity != Vector3.zero)
            GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
    void OnCollisionEnter(Collision coli)
    {
        if (coli.gameObject != null)
            GetComponent<Rigidbody>().velocity = Vector3.zero;
    }
}
