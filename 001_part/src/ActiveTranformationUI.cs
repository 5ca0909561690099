/*
 * Reads the saved fighter id and eleven saved form values from PlayerPrefs once, at Start, and
 * turns on Uis[0] and Uis[1] when the form value saved for the selected fighter is nonzero. Ids 1
 * to 5 pair with the Kugo, Verge, Han, Mirai and Tenko keys, 14 pairs with Furi, and 21 to 25 pair
 * with Kuro, Getto, Brow, Goji and Jin. Nothing here deactivates Uis, so otherwise those objects
 * keep whatever state the scene gave them.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ActiveTranformationUI : MonoBehaviour
{
    public int playerSelecionado;

    public int KugoFormSelecionado;

    public int VergeFormSelecionado;

    public int HanFormSelecionado;

    public int MiraiFormSelecionado;

    public int TenkoFormSelecionado;

    public int FuriFormSelecionado;

    public int KuroFormSelecionado;

    public int GettoFormSelecionado;

    public int BrowFormSelecionado;

    public int GojiFormSelecionado;

    public int JinFormSelecionado;

    public GameObject[] Uis;

    public virtual void Start()
    {
        // Values are read only here, so a form saved after Start is not reflected until the
        // component starts again.
        playerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
        KugoFormSelecionado = PlayerPrefs.GetInt("KugoFormSelecionado");
        HanFormSelecionado = PlayerPrefs.GetInt("HanFormSelecionado");
        VergeFormSelecionado = PlayerPrefs.GetInt("VergeFormSelecionado");
        MiraiFormSelecionado = PlayerPrefs.GetInt("MiraiFormSelecionado");
        TenkoFormSelecionado = PlayerPrefs.GetInt("TenkoFormSelecionado");
        KuroFormSelecionado = PlayerPrefs.GetInt("KuroFormSelecionado");
        GettoFormSelecionado = PlayerPrefs.GetInt("GettoFormSelecionado");
        BrowFormSelecionado = PlayerPrefs.GetInt("BrowFormSelecionado");
        GojiFormSelecionado = PlayerPrefs.GetInt("GojiFormSelecionado");
        JinFormSelecionado = PlayerPrefs.GetInt("JinFormSelecionado");
        FuriFormSelecionado = PlayerPrefs.GetInt("FuriFormSelecionado");
        // For example, id 3 with HanFormSelecionado 2 shows both objects, while a missing key
        // reads as 0 and leaves them untouched. Uis needs at least two entries whenever a branch
        // matches.
        if (playerSelecionado == 1 && KugoFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 2 && VergeFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 3 && HanFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 4 && MiraiFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 5 && TenkoFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        // Id 14 pairs with the Furi key, which is read last above; the reading order does not
        // matter because every read finishes before any test.
        if (playerSelecionado == 14 && FuriFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 21 && KuroFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 22 && GettoFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 23 && BrowFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 24 && GojiFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }

        if (playerSelecionado == 25 && JinFormSelecionado != 0)
        {
            Uis[0].active = true;
            Uis[1].active = true;
        }
    }

    public virtual void Main()
    {
    }
}
