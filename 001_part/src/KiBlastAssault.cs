/*
 * Empty component: its constructor and Main do nothing.
 */
using System;
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class KiBlastAssault : MonoBehaviour
{
    public KiBlastAssault()
    {
    }

    public virtual void Main()
    {
    }
}
