/*
 * Reads the saved character and form choices from PlayerPrefs when the object starts, then spawns
 * one prefab at the position and rotation of target. Each supported character ID (1 to 5, 14 and
 * 21 to 25) is paired with its own form array and saved form number. If the saved ID matches a
 * pair and that form number is non-zero, the form prefab is spawned and CharForm is set. When
 * CharForm is still false after all checks, the base prefab from Players is spawned instead.
 */
using UnityEngine;

[System.Serializable]
public class ArcadePlayerSelect : MonoBehaviour {

	/// <summary>
	/// Indexed directly by the saved character ID, so it needs an element at every ID that can be
	/// saved, including 0.
	/// </summary>
	public GameObject[] Players;
	public int PlayerSelecionado;
	
	/// <summary>
	/// Indexed by the saved form number; element 0 is never spawned from here, because form 0 means
	/// the base character.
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
	/// Set true once a form prefab is spawned, which makes Start skip the base prefab at the end.
	/// </summary>
	public bool CharForm;
	
	/// <summary>
	/// Only its position and rotation are used, as the spawn pose.
	/// </summary>
	public GameObject target;
	
	public void Start () {
		// GetInt returns 0 for a missing key, so a first run gives ID 0 and form 0 for every
		// character.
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
        
        // Example: ID 1 with Kugo form 2 spawns KugoForms[2] and sets CharForm; with form 0 this
        // branch is skipped and the base prefab is used.
        if (PlayerSelecionado == 1 && KugoFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(KugoForms[KugoFormSelecionado], target.transform.position, target.transform.rotation);
        }
        
        if (PlayerSelecionado == 2 && VergeFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(VergeForms[VergeFormSelecionado], target.transform.position, target.transform.rotation);
        }

        if (PlayerSelecionado == 3 && HanFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(HanForms[HanFormSelecionado], target.transform.position, target.transform.rotation);
        }
        
        if (PlayerSelecionado == 4 && MiraiFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(MiraiForms[MiraiFormSelecionado], target.transform.position, target.transform.rotation);
        }
        
        if (PlayerSelecionado == 5 && TenkoFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(TenkoForms[TenkoFormSelecionado], target.transform.position, target.transform.rotation);
        }
        // IDs jump from 5 to 14 and then 21 to 25; any other ID never spawns a form.
        if (PlayerSelecionado == 14 && FuriFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(FuriForms[FuriFormSelecionado], target.transform.position, target.transform.rotation);
        }
        if (PlayerSelecionado == 21 && KuroFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(KuroForms[KuroFormSelecionado], target.transform.position, target.transform.rotation);
        }
        if (PlayerSelecionado == 22 && GettoFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(GettoForms[GettoFormSelecionado], target.transform.position, target.transform.rotation);
        }
        if (PlayerSelecionado == 23 && BrowFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(BrowForms[BrowFormSelecionado], target.transform.position, target.transform.rotation);
        }
        if (PlayerSelecionado == 24 && GojiFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(GojiForms[GojiFormSelecionado], target.transform.position, target.transform.rotation);
        }
        if (PlayerSelecionado == 25 && JinFormSelecionado != 0) {
        	CharForm = true;
        	Instantiate(JinForms[JinFormSelecionado], target.transform.position, target.transform.rotation);
        }
        
        // Also reached for a listed ID whose form is 0, so Players must hold a prefab at that ID
        // too.
        if (!CharForm)
        	Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
	}
}
