/*
 * Spawns the player character chosen in saved preferences at target, preceded by a spawn effect.
 * It first reads the selected character id and every character's saved form index. Each listed id
 * has its own forms array. When that character's form index is nonzero, that form prefab is
 * spawned and CharForm is set. Otherwise the base prefab Players[id] is used.
 */
using UnityEngine;

public class SpawnPlayerSelecionado : MonoBehaviour
{
public GameObject[] Players;	
public int PlayerSelecionado;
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

public GameObject target;
public GameObject effect;
public bool CharForm;

void Start (){
// PlayerPrefs.GetInt returns 0 for a missing key. So with nothing saved, the id is 0 and every
// form index is 0, which means the base form.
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

// The effect is always spawned, whichever prefab follows.
Instantiate(effect, target.transform.position, target.transform.rotation);

// Ids map to form arrays as follows: 1 Kugo, 2 Verge, 3 Han, 4 Mirai, 5 Tenko. A form index of 0
// skips the form and leaves the base prefab to the final check.
if (PlayerSelecionado == 1) {
	if (KugoFormSelecionado != 0) {
	CharForm = true;
	Instantiate(KugoForms[KugoFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 2) {
	if (VergeFormSelecionado != 0) {
	CharForm = true;
	Instantiate(VergeForms[VergeFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 3) {
	if (HanFormSelecionado != 0) {
	CharForm = true;
	Instantiate(HanForms[HanFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 4) {
	if (MiraiFormSelecionado != 0) {
	CharForm = true;
	Instantiate(MiraiForms[MiraiFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 5) {
	if (TenkoFormSelecionado != 0) {
	CharForm = true;
	Instantiate(TenkoForms[TenkoFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

// The ids then jump to 14, 21, 22, 23, 24 and 25. Any other id, such as 6, has no form branch and
// goes straight to Players.
if (PlayerSelecionado == 14) {
	if (FuriFormSelecionado != 0) {
	CharForm = true;
	Instantiate(FuriForms[FuriFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 21) {
	if (KuroFormSelecionado != 0) {
	CharForm = true;
	Instantiate(KuroForms[KuroFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 22) {
	if (GettoFormSelecionado != 0) {
	CharForm = true;
	Instantiate(GettoForms[GettoFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 23) {
	if (BrowFormSelecionado != 0) {
	CharForm = true;
	Instantiate(BrowForms[BrowFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 24) {
	if (GojiFormSelecionado != 0) {
	CharForm = true;
	Instantiate(GojiForms[GojiFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

if (PlayerSelecionado == 25) {
	if (JinFormSelecionado != 0) {
	CharForm = true;
	Instantiate(JinForms[JinFormSelecionado], target.transform.position, target.transform.rotation);
	}
	
}

// For example, id 2 with Verge form 3 spawns VergeForms[3]. Id 2 with Verge form 0, or id 6,
// spawns Players[id] here.
if (CharForm == false) {
Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
}

}
}
