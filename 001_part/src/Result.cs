/*
 * Sets up an arcade-course result screen from PlayerPrefs. Start finds the course name through the
 * saved ArcadeCourseNivel index, reads that course's stage and completion flag, and sets both
 * result images from the flag. It then shows the chosen character, preferring a saved nonzero form
 * over the base object in playerselectObj. Play stores GoingToStage as 3 and loads the scene with
 * the given build index.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Result : MonoBehaviour {
	public  int PowerAdquired ;
	public  Text PowerAdquiredUI ;
	public  int PlayerSelecionado ;
	public  GameObject[] playerselectObj ;
	public  GameObject[] KugoForms ;
	public  int KugoFormSelecionado ;
	public  GameObject[] VergeForms ;
	public  int VergeFormSelecionado ;
	public  GameObject[] HanForms ;
	public  int HanFormSelecionado ;
	public  GameObject[] MiraiForms ;
	public  int MiraiFormSelecionado ;
	public  GameObject[] TenkoForms ;
	public  int TenkoFormSelecionado ;
	public  GameObject[] FuriForms ;
	public  int FuriFormSelecionado ;
	public  GameObject[] KuroForms ;
	public  int KuroFormSelecionado ;
	public  GameObject[] GettoForms ;
	public  int GettoFormSelecionado ;
	public  GameObject[] BrowForms ;
	public  int BrowFormSelecionado ;
	public  GameObject[] GojiForms ;
	public  int GojiFormSelecionado ;
	public  GameObject[] JinForms ;
	public  int JinFormSelecionado ;
	public  bool CharForm ;
	public  int nivel ;
	public  string[] NivelName ;
	public  int StageNumber ;
	/// <summary>
	/// Indexed by the saved stage number, so it must be longer than any StageNumber stored for the
	/// course; only that one entry is filled.
	/// </summary>
	public  int[] NormalStageNumberComplete ;
	public  Sprite[] winlooseimg ;
	public  UnityEngine.UI.Image[] winlooseUI ;
	public  virtual  void  Start (){
		nivel = PlayerPrefs.GetInt("ArcadeCourseNivel");
		// Keys embed the course name: with NivelName[nivel] = "A" and stage 4, the reads are
		// ArcadeModeABatalhaStage, then ArcadeModeABatalhaStage4Complete.
		StageNumber = PlayerPrefs.GetInt("ArcadeMode"+this.NivelName[nivel]+"BatalhaStage");
		NormalStageNumberComplete[StageNumber] = PlayerPrefs.GetInt("ArcadeMode"+this.NivelName[nivel]+"BatalhaStage"+StageNumber+"Complete");
		// A flag of 1 loads PowerAdquired and puts sprite 1 on both images; a flag of 0 uses
		// sprite 0, and any other value leaves the images unchanged.
		if(NormalStageNumberComplete[StageNumber]==1){
		PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
		winlooseUI[0].sprite =  winlooseimg[1] ;
		winlooseUI[1].sprite =  winlooseimg[1] ;}
		if(NormalStageNumberComplete[StageNumber]==0){
		winlooseUI[0].sprite =  winlooseimg[0] ;
		winlooseUI[1].sprite =  winlooseimg[0] ;
		}
		// On an uncompleted stage PowerAdquired keeps its serialized value, so with 0 the text
		// reads "+ 0".
		PowerAdquiredUI.text = "+ " + PowerAdquired.ToString("0");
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
		// Only indices 1–5, 14 and 21–25 have form arrays, and a saved form of 0 means none; for
		// example, index 3 with HanFormSelecionado 2 activates HanForms[2] and sets CharForm.
		if(PlayerSelecionado==1){
		if(KugoFormSelecionado!=0){
		CharForm  =  true ;
		KugoForms[KugoFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==2){
		if(VergeFormSelecionado!=0){
		CharForm  =  true ;
		VergeForms[VergeFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==3){
		if(HanFormSelecionado!=0){
		CharForm  =  true ;
		HanForms[HanFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==4){
		if(MiraiFormSelecionado!=0){
		CharForm  =  true ;
		MiraiForms[MiraiFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==5){
		if(TenkoFormSelecionado!=0){
		CharForm  =  true ;
		TenkoForms[TenkoFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==14){
		if(FuriFormSelecionado!=0){
		CharForm  =  true ;
		FuriForms[FuriFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==21){
		if(KuroFormSelecionado!=0){
		CharForm  =  true ;
		KuroForms[KuroFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==22){
		if(GettoFormSelecionado!=0){
		CharForm  =  true ;
		GettoForms[GettoFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==23){
		if(BrowFormSelecionado!=0){
		CharForm  =  true ;
		BrowForms[BrowFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==24){
		if(GojiFormSelecionado!=0){
		CharForm  =  true ;
		GojiForms[GojiFormSelecionado].active =  true ;
		}}
		if(PlayerSelecionado==25){
		if(JinFormSelecionado!=0){
		CharForm  =  true ;
		JinForms[JinFormSelecionado].active =  true ;
		}}
		// Indices without form arrays, or with form 0, fall through to their base object in
		// playerselectObj.
		if(CharForm==false){
		playerselectObj[PlayerSelecionado].active =  true ;
		}
	}
	public  virtual  void  Play ( int  level  ){
		// The other result screens store 5 here; this one stores 3.
		PlayerPrefs.SetInt("GoingToStage", 3);
		Application.LoadLevel(level);
	}
}
