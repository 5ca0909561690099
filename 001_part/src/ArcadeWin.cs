/*
 * Runs once when the scene starts: it reads the arcade course level, the chosen character and each
 * character's chosen form from PlayerPrefs, then shows either that form's object or the
 * character's base object. It then shows the bonus and power reward for the level and adds power
 * to the saved total. Play saves the requested stage number and loads the scene with that build
 * index.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
[Serializable]

public class ArcadeWin : MonoBehaviour {
	
	/// <summary>
	/// Index into playerselectObj, and also compared against the character ids 1 to 5, 14 and 21 to
	/// 25 to pick which form array applies.
	/// </summary>
	public int PlayerSelecionado;
	
	public GameObject[] playerselectObj;
	
	/// <summary>
	/// A saved form index of 0 means the base form, so only nonzero indexes select an element of
	/// this array or of the other form arrays.
	/// </summary>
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
	/// Stays false unless a form object was activated, which suppresses the base character object.
	/// </summary>
	public bool CharForm;
	
	
	public int nivel;
	/// <summary>
	/// Read only at indexes 1 to 3, matching nivel, so element 0 is never used here.
	/// </summary>
	public int[] bonus;
	public Text bonusUI;
	public int Power;
	public Text PowerUI;
	
	public virtual void Start () {
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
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
		
		// Each check fires only for its own character id with a nonzero form, e.g.
		// PlayerSelecionado 21 with KuroFormSelecionado 2 activates KuroForms[2].
		if(PlayerSelecionado == 1 && KugoFormSelecionado != 0) {
			CharForm = true;
			KugoForms[KugoFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 2 && VergeFormSelecionado != 0) {
			CharForm = true;
			VergeForms[VergeFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 3 && HanFormSelecionado != 0) {
			CharForm = true;
			HanForms[HanFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 4 && MiraiFormSelecionado != 0) {
			CharForm = true;
			MiraiForms[MiraiFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 5 && TenkoFormSelecionado != 0) {
			CharForm = true;
			TenkoForms[TenkoFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 14 && FuriFormSelecionado != 0) {
			CharForm = true;
			FuriForms[FuriFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 21 && KuroFormSelecionado != 0) {
			CharForm = true;
			KuroForms[KuroFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 22 && GettoFormSelecionado != 0) {
			CharForm = true;
			GettoForms[GettoFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 23 && BrowFormSelecionado != 0) {
			CharForm = true;
			BrowForms[BrowFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 24 && GojiFormSelecionado != 0) {
			CharForm = true;
			GojiForms[GojiFormSelecionado].SetActive(true);
		}
		if(PlayerSelecionado == 25 && JinFormSelecionado != 0) {
			CharForm = true;
			JinForms[JinFormSelecionado].SetActive(true);
		}
		
		// The base object is looked up by the character id itself, so the array needs at least 26
		// entries for id 25.
		if(!CharForm) playerselectObj[PlayerSelecionado].SetActive(true);
		// The reward is 200 times nivel added to the stored power, while the label shows 10 times
		// nivel; any nivel other than 1 to 3 changes nothing.
		Power = PlayerPrefs.GetInt("Power");
		if(nivel == 1) {
			bonusUI.text = bonus[1].ToString("0");
			PowerUI.text = "10";
			// For example, a stored Power of 50 becomes 250.
			PlayerPrefs.SetInt("Power",Power + 200);
		}
		
		if(nivel == 2) {
			bonusUI.text = bonus[2].ToString("0");
			PowerUI.text = "20";
			PlayerPrefs.SetInt("Power",Power + 400);
		}
		
		if(nivel == 3) {
			bonusUI.text = bonus[3].ToString("0");
			PowerUI.text = "30";
			PlayerPrefs.SetInt("Power",Power + 600);
		}
		
	}
	
	public virtual void Play(int level) {
		// Saved first so the loaded scene can read which stage it is.
		PlayerPrefs.SetInt("GoingToStage", level);
		Application.LoadLevel(level);
	}
}
