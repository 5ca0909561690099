/*
 * Turns off physics collisions between a fixed set of layer pairs once, when the object starts;
 * Physics.IgnoreLayerCollision is global, so this affects every object on those layers, not just
 * this one.
 */
using System;
using UnityEngine;
using Array = UnityScript.Lang.Array;
[Serializable]
public class IgnoreLayers : MonoBehaviour
{
    public int layer1;

    public int layer2;

    public virtual void Start()
    {
        Physics.IgnoreLayerCollision(12, 13);
        Physics.IgnoreLayerCollision(12, 12);
        Physics.IgnoreLayerCollision(13, 13);
        Physics.IgnoreLayerCollision(10, 13);
        Physics.IgnoreLayerCollision(9, 12);
        Physics.IgnoreLayerCollision(12, 13);
        Physics.IgnoreLayerCollision(12, 14);
        Physics.IgnoreLayerCollision(13, 14);
    }

    public virtual void Main()
    {
    }
}
