/*
 * Every physics step reads the saved fighter id from PlayerPrefs and leaves at most one of eleven
 * block objects active. Ids 1 to 5 map to the Goku, Vegeta, Gohan, Trunks and Gotenks blocks, 14
 * maps to Freeza, and 21 to 25 map to Black, Vegetto, Broly, Gogeta and Jiren. Every block is
 * written on each step, so a change to the saved id shows on the next step.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ActiveSelectCharTransformationBlocs : MonoBehaviour
{
    public int playerSelecionado;

    public int GokuTransformSelecionado;

    public int VegetaTransformSelecionado;

    public int GohanTransformSelecionado;

    public int TrunksTransformSelecionado;

    public int GotenksTransformSelecionado;

    public int FreezaTransformSelecionado;

    public int BlackTransformSelecionado;

    public int VegettoTransformSelecionado;

    public GameObject GokuBlocos;

    public GameObject VegetaBlocos;

    public GameObject GohanBlocos;

    public GameObject TrunksBlocos;

    public GameObject GotenksBlocos;

    public GameObject FreezaBlocos;

    public GameObject BlackBlocos;

    public GameObject VegettoBlocos;

    public GameObject BrolyBlocos;

    public GameObject GogetaBlocos;

    public GameObject JirenBlocos;

    public virtual void FixedUpdate()
    {
        // GetInt returns 0 for a missing key, and 0 matches no branch, so every block stays hidden
        // until a fighter id is saved.
        playerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
        // Each branch also writes the false case, and that is what hides the previously selected
        // block without tracking it.
        if (playerSelecionado == 1)
        {
            GokuBlocos.active = true;
        }
        else
        {
            GokuBlocos.active = false;
        }

        if (playerSelecionado == 2)
        {
            VegetaBlocos.active = true;
        }
        else
        {
            VegetaBlocos.active = false;
        }

        if (playerSelecionado == 3)
        {
            GohanBlocos.active = true;
        }
        else
        {
            GohanBlocos.active = false;
        }

        if (playerSelecionado == 4)
        {
            TrunksBlocos.active = true;
        }
        else
        {
            TrunksBlocos.active = false;
        }

        if (playerSelecionado == 5)
        {
            GotenksBlocos.active = true;
        }
        else
        {
            GotenksBlocos.active = false;
        }

        // Ids 6 to 13 and 15 to 20 match nothing, so for example id 7 hides all eleven blocks.
        if (playerSelecionado == 14)
        {
            FreezaBlocos.active = true;
        }
        else
        {
            FreezaBlocos.active = false;
        }

        if (playerSelecionado == 21)
        {
            BlackBlocos.active = true;
        }
        else
        {
            BlackBlocos.active = false;
        }

        if (playerSelecionado == 22)
        {
            VegettoBlocos.active = true;
        }
        else
        {
            VegettoBlocos.active = false;
        }

        if (playerSelecionado == 23)
        {
            BrolyBlocos.active = true;
        }
        else
        {
            BrolyBlocos.active = false;
        }

        if (playerSelecionado == 24)
        {
            GogetaBlocos.active = true;
        }
        else
        {
            GogetaBlocos.active = false;
        }

        if (playerSelecionado == 25)
        {
            JirenBlocos.active = true;
        }
        else
        {
            JirenBlocos.active = false;
        }
    }

    public virtual void Main()
    {
    }
}
