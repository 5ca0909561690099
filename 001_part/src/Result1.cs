/*
 * Fills a result screen from PlayerPrefs: PowerAdquired is shown with a plus sign, and the
 * InimigosMortos and MaxInimigosMortos counts as whole numbers. Start then reads the selected
 * character and each per-character form choice. It activates the matching form object when that
 * character has forms and a nonzero choice, and otherwise the base object in playerselectObj. Play
 * stores GoingToStage as 5 and loads the scene with the given build index.
 */
using UnityEngine;
using UnityEngine.UI;
[System.Serializable]
public class Result1 : MonoBehaviour {
	public  int PowerAdquired ;
	public  Text PowerAdquiredUI ;
	public  int inimigosmortos ;
	public  Text inimigosmortosUI ;
	public  int Maxinimigosmortos ;
	public  Text MaxinimigosmortosUI ;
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
	public  virtual  void  Start (){
		// Unlike the arcade-course screen, PowerAdquired is read unconditionally; a missing key
		// reads as 0, so the text shows "+ 0".
		PowerAdquired = PlayerPrefs.GetInt("PowerAdquired");
		PowerAdquiredUI.text = "+ " + PowerAdquired.ToString("0");
		inimigosmortos = PlayerPrefs.GetInt("InimigosMortos");
		// Format "0" prints the integer with no separators, so 1234 stays "1234".
		inimigosmortosUI.text = inimigosmortos.ToString("0");
		Maxinimigosmortos = PlayerPrefs.GetInt("MaxInimigosMortos");
		MaxinimigosmortosUI.text = Maxinimigosmortos.ToString("0");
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
		// Form arrays exist only for indices 1–5, 14 and 21–25, and each block fires only on a
		// nonzero choice; for example, index 22 with GettoFormSelecionado 1 activates
		// GettoForms[1].
		if(PlayerSelecionado==1){
		if(KugoFormSelecionado!=0){
		CharForm  =  true ;
		// Each form array is indexed by the raw saved choice, so it must be longer than the
		// largest form stored for that character.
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
		// CharForm starts from its serialized value; if it is still false after the checks, the
		// base object at the character index is shown instead.
		if(CharForm==false){
		playerselectObj[PlayerSelecionado].active =  true ;
		}
	}
	public  virtual  void  Play ( int  level  ){
		PlayerPrefs.SetInt("GoingToStage", 5);
		Application.LoadLevel(level);
	}
}
