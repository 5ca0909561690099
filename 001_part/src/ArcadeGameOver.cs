/*
 * Shows the selected character on the game-over screen and loads a stage on request. Start reads
 * the selected character id and each character's saved form index from PlayerPrefs. If the
 * selected character has a non-zero form, the object at that index in its form array is enabled;
 * otherwise the default object playerselectObj[PlayerSelecionado] is enabled. Play saves the
 * chosen build index and then loads that scene.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;
using UnityEngine.UI;

using Random = UnityEngine.Random;

[Serializable]
public class ArcadeGameOver : MonoBehaviour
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
	/// Set when a form object was enabled, so the default object is skipped at the end of Start.
	/// </summary>
	public bool CharForm;


	



	public virtual void Start()
{

	
	// Missing keys read as 0, so with nothing saved no form is used and playerselectObj[0] is
	// enabled.
	PlayerSelecionado = PlayerPrefs.GetInt("PlayerSelecionado")


;KugoFormSelecionado = PlayerPrefs.GetInt( "KugoFormSelecionado")
;HanFormSelecionado = PlayerPrefs.GetInt( "HanFormSelecionado")
;VergeFormSelecionado = PlayerPrefs.GetInt( "VergeFormSelecionado")
;MiraiFormSelecionado = PlayerPrefs.GetInt( "MiraiFormSelecionado")
;TenkoFormSelecionado = PlayerPrefs.GetInt( "TenkoFormSelecionado")




;FuriFormSelecionado = PlayerPrefs.GetInt( "FuriFormSelecionado")




;KuroFormSelecionado = PlayerPrefs.GetInt( "KuroFormSelecionado")

;GettoFormSelecionado = PlayerPrefs.GetInt( "GettoFormSelecionado")

;BrowFormSelecionado = PlayerPrefs.GetInt( "BrowFormSelecionado")


;GojiFormSelecionado = PlayerPrefs.GetInt( "GojiFormSelecionado")





;JinFormSelecionado = PlayerPrefs.GetInt( "JinFormSelecionado");
	
											// The recognised character ids are 1 to 5, 14 and 21
											// to 25, and form 0 means no alternate form. For
											// example, id 3 with HanFormSelecionado 2 enables
											// HanForms[2].
											if(PlayerSelecionado ==1 && KugoFormSelecionado != 0)
											{
												CharForm =true
												;KugoForms[KugoFormSelecionado].active= true;
												
											}
											
											if(PlayerSelecionado ==2 && VergeFormSelecionado != 0)
											{
												CharForm =true
												;VergeForms[VergeFormSelecionado].active= true;
												
											}
											
											if(PlayerSelecionado ==3 && HanFormSelecionado != 0)
											{
												CharForm =true
												;HanForms[HanFormSelecionado].active= true;
												
											}
											
											if(PlayerSelecionado ==4 && MiraiFormSelecionado != 0)
											{
												CharForm =true
												;MiraiForms[MiraiFormSelecionado].active= true;
												
											}
											
											if(PlayerSelecionado ==5 && TenkoFormSelecionado != 0)
											{
												CharForm =true
												;TenkoForms[TenkoFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==14 && FuriFormSelecionado != 0)
											{
												CharForm =true
												;FuriForms[FuriFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==21 && KuroFormSelecionado != 0)
											{
												CharForm =true
												;KuroForms[KuroFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==22 && GettoFormSelecionado != 0)
											{
												CharForm =true
												;GettoForms[GettoFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==23 && BrowFormSelecionado != 0)
											{
												CharForm =true
												;BrowForms[BrowFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==24 && GojiFormSelecionado != 0)
											{
												CharForm =true
												;GojiForms[GojiFormSelecionado].active= true;
												
											}
											
																						if(PlayerSelecionado ==25 && JinFormSelecionado != 0)
											{
												CharForm =true
												;JinForms[JinFormSelecionado].active= true;
												
											}
											
	// Any other id, or a form of 0, falls through to here: id 3 with form 0 enables
	// playerselectObj[3], so this array must have an entry at every id in use.
	if(!CharForm)
	playerselectObj[PlayerSelecionado].active= true;
}

	/// <summary>
	/// level is a build index; it is stored under GoingToStage before the scene at that index is
	/// loaded.
	/// </summary>
	public virtual void Play(int level)
{

	PlayerPrefs.SetInt("GoingToStage", level)
	;Application.LoadLevel(level)
	;}

	
	public void Main()
	{
	}
}
