/*
 * Shows one player model in the training scene from saved choices. Start reads the selected player
 * number and each character's saved form from PlayerPrefs. If the player number matches a
 * character and that character's form is nonzero, the form object is activated. Otherwise the
 * plain entry of playerselectObj for that number is shown.
 */
using UnityEngine;

[System.Serializable]
public  class TreinamentoActivePlayer : MonoBehaviour 
{
	public int PlayerSelecionado;
	public GameObject[] playerselectObj;
	public GameObject[] KugoForms;
	public int KugoFormSelecionado;
	public GameObject[] VergeForms;
	public int VergeFormSelecionado;
	public GameObject[] HanForms;
	public int HanFormSelecionado;
	public GameObject[] MiraiForms;
	public int MiraiFormSelecionado;
	public GameObject[] TenkoForms;
	public int TenkoFormSelecionado;
	public GameObject[] FuriForms;
	public int FuriFormSelecionado;
	public GameObject[] KuroForms;
	public int KuroFormSelecionado;
	public GameObject[] GettoForms;
	public int GettoFormSelecionado;
	public GameObject[] BrowForms;
	public int BrowFormSelecionado;
	public GameObject[] GojiForms;
	public int GojiFormSelecionado;
	public GameObject[] JinForms;
	public int JinFormSelecionado;
	/// <summary>
	/// Set when a form object was activated, so the plain model is skipped.
	/// </summary>
	public bool CharForm;
	public virtual void Start()
	{
		// GetInt returns 0 for a missing key, so an unsaved choice reads as player 0 and every
		// form as 0, the base form.
		PlayerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado");
		KugoFormSelecionado = PlayerPrefs.GetInt("KugoFormSelecionado");
		HanFormSelecionado = PlayerPrefs.GetInt("HanFormSelecionado");
		VergeFormSelecionado = PlayerPrefs.GetInt("VergeFormSelecionado");
		MiraiFormSelecionado = PlayerPrefs.GetInt("MiraiFormSelecionado");
		TenkoFormSelecionado = PlayerPrefs.GetInt("TenkoFormSelecionado");
		FuriFormSelecionado = PlayerPrefs.GetInt("FuriFormSelecionado");
		KuroFormSelecionado = PlayerPrefs.GetInt("KuroFormSelecionado");
		GettoFormSelecionado = PlayerPrefs.GetInt("GettoFormSelecionado");
		BrowFormSelecionado = PlayerPrefs.GetInt("BrowFormSelecionado");
		GojiFormSelecionado = PlayerPrefs.GetInt("GojiFormSelecionado");
		JinFormSelecionado = PlayerPrefs.GetInt("JinFormSelecionado");
		// Player numbers 1 to 5, 14 and 21 to 25 have form arrays. Each array is indexed directly
		// by the saved form, so it needs entries up to the highest saved form. Slot 0 is never
		// used here.
		if (PlayerSelecionado == 1 && KugoFormSelecionado != 0)
		{
			CharForm = true;
			KugoForms[KugoFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 2 && VergeFormSelecionado != 0)
		{
			CharForm = true;
			VergeForms[VergeFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 3 && HanFormSelecionado != 0)
		{
			CharForm = true;
			HanForms[HanFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 4 && MiraiFormSelecionado != 0)
		{
			CharForm = true;
			MiraiForms[MiraiFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 5 && TenkoFormSelecionado != 0)
		{
			CharForm = true;
			TenkoForms[TenkoFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 14 && FuriFormSelecionado != 0)
		{
			CharForm = true;
			FuriForms[FuriFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 21 && KuroFormSelecionado != 0)
		{
			CharForm = true;
			KuroForms[KuroFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 22 && GettoFormSelecionado != 0)
		{
			CharForm = true;
			GettoForms[GettoFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 23 && BrowFormSelecionado != 0)
		{
			CharForm = true;
			BrowForms[BrowFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 24 && GojiFormSelecionado != 0)
		{
			CharForm = true;
			GojiForms[GojiFormSelecionado].active = true;
		}
		if (PlayerSelecionado == 25 && JinFormSelecionado != 0)
		{
			CharForm = true;
			JinForms[JinFormSelecionado].active = true;
		}
		// Indexed by the raw player number: player 21 with form 0 shows playerselectObj[21], so
		// the array must reach the highest player number.
		if (!CharForm)
		playerselectObj[PlayerSelecionado].active = true;
	}
	public virtual void Main()
	{
    }
}
