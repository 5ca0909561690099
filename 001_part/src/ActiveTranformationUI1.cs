/*
 * Reads the saved fighter id and the Kugo, Verge and Han form keys once at Start, storing them in
 * the Goku, Vegeta and Gohan fields. It turns on Uis[0] and Uis[1] when the value for fighter 1, 2
 * or 3 is nonzero.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

/// <summary>
/// Same rule as ActiveTranformationUI, covering only fighters 1-3.
/// </summary>
[Serializable]
public class ActiveTranformationUI1 : MonoBehaviour
{
    public int playerSelecionado;

    public int GokuTransformSelecionado;

    public int VegetaTransformSelecionado;

    public int GohanTransformSelecionado;

    public GameObject[] Uis;

    public virtual void Start()
    {
        playerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
        GokuTransformSelecionado = PlayerPrefs.GetInt("KugoFormSelecionado");
        GohanTransformSelecionado = PlayerPrefs.GetInt("HanFormSelecionado");
        VegetaTransformSelecionado = PlayerPrefs.GetInt("VergeFormSelecionado");
        // The single & evaluates both int comparisons every time, which gives the same outcome as
        // && here.
        if (playerSelecionado == 1 & GokuTransformSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 2 & VegetaTransformSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 3 & GohanTransformSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }
    }

    public virtual void Main()
    {
    }
}
