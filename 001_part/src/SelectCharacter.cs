/*
 * Runs a character-selection screen. On Start it saves character 1 as the selection and resets
 * every form index to 0 in PlayerPrefs. It then loads the unlock values from PlayerPrefs into the
 * arrays and spawns Players[1] at target. FixedUpdate keeps selected pointing at the Player-tagged
 * object and counts clickbuttonTimer down to exactly 0. SelectPlayer and the Select…Transform
 * methods act only while that timer is 0: each arms it to 0.25 s, destroys selected, saves the
 * choice and instantiates the matching prefab at target.
 */
using UnityEngine;

[System.Serializable]
public class SelectCharacter : MonoBehaviour
{
	/// <summary>
	/// Index of the spawned character, mirrored under the "PlayerSelecionado" key; the transform
	/// methods store fixed values (1–5, 14, 21–25) here, not their form index.
	/// </summary>
	public int PlayerSelecionado;
	
	/// <summary>
	/// Refreshed each FixedUpdate from the Player tag; the select methods destroy it before
	/// spawning the replacement.
	/// </summary>
	public GameObject selected;
	/// <summary>
	/// Prefabs indexed by PlayerSelecionado; Start uses index 1, so the array needs at least two
	/// entries.
	/// </summary>
	public GameObject [] Players;
	
	/// <summary>
	/// Set to the requested index even when the form is locked and nothing spawns; the other
	/// …FormSelecionado fields behave the same way.
	/// </summary>
	public int KugoFormSelecionado;
	
	/// <summary>
	/// Prefabs indexed by KugoFormSelecionado, so they must line up with
	/// KugoFormsCharactersUnlocked.
	/// </summary>
	public GameObject [] KugoForms;
	
	/// <summary>
	/// Per-form unlock values read from "CharacterKugoForm{n}Unlocked"; Kugo accepts 1, 2 or 3 as
	/// unlocked, while every other form group accepts only 1.
	/// </summary>
	public int [] KugoFormsCharactersUnlocked;
	
	public int HanFormSelecionado;
	
	public GameObject [] HanForms;
	
	public int [] HanFormsCharactersUnlocked;
	
	public int VergeFormSelecionado;
	
	public GameObject [] VergeForms;
	
	public int [] VergeFormsCharactersUnlocked;
	
	public int MiraiFormSelecionado;
	
	public GameObject [] MiraiForms;
	
	public int [] MiraiFormsCharactersUnlocked;
	
	
	public int TenkoFormSelecionado;
	
	public GameObject [] TenkoForms;
	
	public int [] TenkoFormsCharactersUnlocked;
	
	public int FuriFormSelecionado;
	
	public GameObject [] FuriForms;
	
	public int [] FuriFormsCharactersUnlocked;
	
	
	public int KuroFormSelecionado;
	
	public GameObject [] KuroForms;
	
	public int [] KuroFormsCharactersUnlocked;
	
	public int GettoFormSelecionado;
	
	public GameObject [] GettoForms;
	
	public int [] GettoFormsCharactersUnlocked;
	
	public int BrowFormSelecionado;
	
	public GameObject [] BrowForms;
	
	public int [] BrowFormsCharactersUnlocked;
	
	public int GojiFormSelecionado;
	
	public GameObject [] GojiForms;
	
	public int [] GojiFormsCharactersUnlocked;
	
	public int JinFormSelecionado;
	
	public GameObject [] JinForms;
	
	public int [] JinFormsCharactersUnlocked;
	
	
	/// <summary>
	/// Every prefab on this screen spawns at this object's position and rotation.
	/// </summary>
	public GameObject target;
	
	/// <summary>
	/// SelectPlayer checks the entry for the requested index, but every transform method gates on
	/// entry 1 only; only the value 1 counts as unlocked.
	/// </summary>
	public int [] CharactersUnlocked;
	
	/// <summary>
	/// Click cooldown in seconds; the select methods need it to be exactly 0, which the clamp in
	/// FixedUpdate guarantees.
	/// </summary>
	public float clickbuttonTimer;
	
	/// <summary>
	/// Writes the defaults before loading, so a selection saved by an earlier visit is replaced
	/// with character 1 on every scene start.
	/// </summary>
	public virtual void  Start (){
		
		//Primeiro, cria o personagem principal na tela conforme foi salvo, ou caso não haja nada salvo, cria ele mesmo cpm o antigo estampa como padrão
		//e depois os outros personagens ficaram bloqueados ate voce consegui-los para usar durante o Gameplay
		
		PlayerSelecionado = 1; // 1 é o Estampa, 2 Verge, 3 Han, 4 Mirai, 5 Tenko, 6 Furiganu, 7 Kugo, 8 Kuroiko, 9 Getto, 10 Brow, 11 Goji, 12 Jin
		 
		PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);	

		
		// Resetting each form index to 0 makes later readers of these keys see the base form until
		// a transform is picked here.
		PlayerPrefs.SetInt("KugoFormSelecionado", 0); //Verifica Se o player possui alguma transformação e caso não, seleciona ele mesmo
		
		PlayerPrefs.SetInt("HanFormSelecionado", 0);
		
		PlayerPrefs.SetInt("VergeFormSelecionado", 0);
		
		PlayerPrefs.SetInt("MiraiFormSelecionado", 0);
		
		PlayerPrefs.SetInt("TenkoFormSelecionado", 0);
		
		
		PlayerPrefs.SetInt("FuriFormSelecionado", 0);
		
		PlayerPrefs.SetInt("KuroFormSelecionado", 0);
		
		PlayerPrefs.SetInt("GettoFormSelecionado", 0);
		
		
		PlayerPrefs.SetInt("BrowFormSelecionado", 0);
		
		PlayerPrefs.SetInt("GojiFormSelecionado", 0);
		
		PlayerPrefs.SetInt("JinFormSelecionado", 0);
		
		
		
		
		//Carrega os Personagens desbloqueados
		
		//1 = Estampa, 2 = Verge, 3 = Han, 4 = Mirai, 5 = Tenko, 6 = Furiganu, 7 = Kugo, 8 = Kuroiko, 9 = Getto, 10 = Brow, 11 = Goji e 12 PoisonJin //<- PlayerPrefs.GetInt("Character1Unlocked") = (Estampa) 
		
		for(var i = 1; i < CharactersUnlocked.Length; i++) CharactersUnlocked[i] = PlayerPrefs.GetInt("Character"+i+"Unlocked");
		
		// Like the CharactersUnlocked loop above, each loop starts at 1, so index 0 keeps its
		// Inspector value; a length-4 array reads keys 1, 2 and 3, and a missing key reads as 0
		// (locked).
		for(var o = 1; o < KugoFormsCharactersUnlocked.Length; o++) KugoFormsCharactersUnlocked[o] = PlayerPrefs.GetInt("CharacterKugoForm"+o+"Unlocked");
		
		for(var b = 1; b < VergeFormsCharactersUnlocked.Length; b++) VergeFormsCharactersUnlocked[b] = PlayerPrefs.GetInt("CharacterVergeForm"+b+"Unlocked");
		
		for(var g = 1; g < HanFormsCharactersUnlocked.Length; g++) HanFormsCharactersUnlocked[g] = PlayerPrefs.GetInt("CharacterHanForm"+g+"Unlocked");
		
		for(var h = 1; h < MiraiFormsCharactersUnlocked.Length; h++) MiraiFormsCharactersUnlocked[h] = PlayerPrefs.GetInt("CharacterMiraiForm"+h+"Unlocked");
		
		for(var j = 1; j < TenkoFormsCharactersUnlocked.Length; j++) TenkoFormsCharactersUnlocked[j] = PlayerPrefs.GetInt("CharacterTenkoForm"+j+"Unlocked");
		
		for(var k = 1; k < FuriFormsCharactersUnlocked.Length; k++) FuriFormsCharactersUnlocked[k] = PlayerPrefs.GetInt("CharacterFuriForm"+k+"Unlocked");
		
		for(var l = 1; l < KuroFormsCharactersUnlocked.Length; l++) KuroFormsCharactersUnlocked[l] = PlayerPrefs.GetInt("CharacterKuroForm"+l+"Unlocked");
		
		for(var n = 1; n < GettoFormsCharactersUnlocked.Length; n++) GettoFormsCharactersUnlocked[n] = PlayerPrefs.GetInt("CharacterGettoForm"+n+"Unlocked");
		
		for(var z = 1; z < BrowFormsCharactersUnlocked.Length; z++) BrowFormsCharactersUnlocked[z] = PlayerPrefs.GetInt("CharacterBrowForm"+z+"Unlocked");
		
		for(var x = 1; x < GojiFormsCharactersUnlocked.Length; x++) GojiFormsCharactersUnlocked[x] = PlayerPrefs.GetInt("CharacterGojiForm"+x+"Unlocked");
		
		for(var i11 = 1; i11 < JinFormsCharactersUnlocked.Length; i11++) JinFormsCharactersUnlocked[i11] = PlayerPrefs.GetInt("CharacterJinForm"+i11+"Unlocked");
		
		
		
        // selected is not set here; the next FixedUpdate picks up the new object through its tag.
        Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
		
	}
	
	/// <summary>
	/// Runs once per physics step, so the cooldown advances in fixed steps.
	/// </summary>
	public virtual void  FixedUpdate (){
		
		// FindGameObjectWithTag returns one object; if several carry the tag, the others are not
		// tracked.
		selected = GameObject.FindGameObjectWithTag("Player");
		
		//Nao deixa ficar selecionando varias vezes, previne bug
		
		if(clickbuttonTimer > 0)
		{
			// With a 0.02 s step a 0.25 s timer goes 0.25 → 0.01 in 12 steps, then to −0.01 on the
			// 13th and is clamped below in the same call.
			clickbuttonTimer -= Time.deltaTime;
		}
		if(clickbuttonTimer < 0)
		{
			// Clamping to exactly 0 is what lets the `== 0` checks in the select methods pass
			// again.
			clickbuttonTimer = 0;
		}
	}
	
	/// <summary>
	/// The cooldown is armed before the unlock check, so clicking a locked slot also blocks clicks
	/// for 0.25 s; select must be a valid index for both CharactersUnlocked and Players.
	/// </summary>
	public virtual void  SelectPlayer ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			if(CharactersUnlocked[select] == 1){
		        // Unity's bool conversion on a UnityEngine.Object is false for null and for
		        // destroyed objects, so a missing character is skipped.
		        if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = select;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				// Saving and spawning use the same index, so the saved value always matches the
				// prefab on screen.
				Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
		
			}
		}
	}
	
	
	/// <summary>
	/// Three separate ifs test the same unlock value against 1, 2 and 3, so at most one block runs
	/// per call; for example, a value of 2 runs only the second block, saving character 1 and form
	/// select, then spawning KugoForms[select].
	/// </summary>
	public virtual void  SelectKugoTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			KugoFormSelecionado = select;
			
			// All transform methods gate on CharactersUnlocked[1], not on an entry for their own
			// character.
			if(CharactersUnlocked[1] ==1 && KugoFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				// Kugo forms save character 1; the form itself comes from the
				// "KugoFormSelecionado" key.
				PlayerSelecionado = 1;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado); //isso aqui nao tem necessidade mas on pode retirar o codigo, pois alguns efeitos foram feitos para os 
				//personagens, entao se selecionar dois personagens tem o mesmo efeito, então utilizo isso para que seja aplicado. Sem isso vai bugar mais não prejudica afet a partida
				
		        PlayerPrefs.SetInt("KugoFormSelecionado", KugoFormSelecionado);
				
				Instantiate(KugoForms[KugoFormSelecionado], target.transform.position, target.transform.rotation);
			}
		
			// Same steps as the block above, reached when the stored unlock value is 2.
			if(CharactersUnlocked[1] ==1 && KugoFormsCharactersUnlocked[select] == 2){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 1;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("KugoFormSelecionado", KugoFormSelecionado);
				
				Instantiate(KugoForms[KugoFormSelecionado], target.transform.position, target.transform.rotation);
			}
			
			
			// Same steps again for an unlock value of 3.
			if(CharactersUnlocked[1] ==1 && KugoFormsCharactersUnlocked[select] == 3){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 1;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("KugoFormSelecionado", KugoFormSelecionado);
				
				Instantiate(KugoForms[KugoFormSelecionado], target.transform.position, target.transform.rotation);
			}
		
		}
	}
	
	
	
	/// <summary>
	/// Mirrors SelectKugoTransform (values 1, 2 or 3 accepted) but saves character 2 and reads
	/// VergeForms.
	/// </summary>
	public virtual void  SelectVergeTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			VergeFormSelecionado = select;
			
			// Destroy happens before the save and the spawn, so exactly one replacement appears
			// per accepted click.
			if(CharactersUnlocked[1] ==1 && VergeFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 2;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("VergeFormSelecionado", VergeFormSelecionado);
				Instantiate(VergeForms[VergeFormSelecionado], target.transform.position, target.transform.rotation);
			}
			
			if(CharactersUnlocked[1] ==1 && VergeFormsCharactersUnlocked[select] == 2){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 2;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("VergeFormSelecionado", VergeFormSelecionado);
				Instantiate(VergeForms[VergeFormSelecionado], target.transform.position, target.transform.rotation);
			}
			
			if(CharactersUnlocked[1] ==1 && VergeFormsCharactersUnlocked[select] == 3){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 2;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("VergeFormSelecionado", VergeFormSelecionado);
				Instantiate(VergeForms[VergeFormSelecionado], target.transform.position, target.transform.rotation);
			}
		
		}
	}
	
	
	/// <summary>
	/// From here on each transform method accepts only an unlock value of 1; Han saves character 3.
	/// </summary>
	public virtual void  SelectHanTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			
			
			HanFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && HanFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 3;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("HanFormSelecionado", HanFormSelecionado);
				Instantiate(HanForms[HanFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	/// <summary>
	/// Mirai saves character 4 with its form under "MiraiFormSelecionado".
	/// </summary>
	public virtual void  SelectMiraiTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			
			MiraiFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && MiraiFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
				
				PlayerSelecionado = 4;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("MiraiFormSelecionado", MiraiFormSelecionado);
				Instantiate(MiraiForms[MiraiFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	/// <summary>
	/// Tenko saves character 5.
	/// </summary>
	public virtual void  SelectTenkoTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			
			
			TenkoFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && TenkoFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 5;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("TenkoFormSelecionado", TenkoFormSelecionado);
				Instantiate(TenkoForms[TenkoFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	/// <summary>
	/// Saves character 14, breaking the 1–12 numbering used elsewhere, so Players and any reader of
	/// "PlayerSelecionado" must map 14 to this character.
	/// </summary>
	public virtual void  SelectFuriTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			FuriFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && FuriFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 14;// 14 = Id do player furinagu no arquivo
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("FuriFormSelecionado", FuriFormSelecionado);
				Instantiate(FuriForms[FuriFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	
	/// <summary>
	/// Kuro saves character 21.
	/// </summary>
	public virtual void  SelectKuroTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			KuroFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && KuroFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 21;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("KuroFormSelecionado", KuroFormSelecionado);
				Instantiate(KuroForms[KuroFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	/// <summary>
	/// Getto saves character 22.
	/// </summary>
	public virtual void  SelectGettoTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			GettoFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && GettoFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 22;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("GettoFormSelecionado", GettoFormSelecionado);
				Instantiate(GettoForms[GettoFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	
	/// <summary>
	/// Brow saves character 23.
	/// </summary>
	public virtual void  SelectBrowTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			BrowFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && BrowFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 23;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("BrowFormSelecionado", BrowFormSelecionado);
				Instantiate(BrowForms[BrowFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	
	/// <summary>
	/// Goji saves character 24.
	/// </summary>
	public virtual void  SelectGojiTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			GojiFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && GojiFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 24;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("GojiFormSelecionado", GojiFormSelecionado);
				Instantiate(GojiForms[GojiFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
	
	
	
	
	
	
	/// <summary>
	/// Jin saves character 25; as in every transform method, the form index is saved separately so
	/// both keys together identify the spawned prefab.
	/// </summary>
	public virtual void  SelectJinTransform ( int select  ){
		if(clickbuttonTimer == 0)
		{
			clickbuttonTimer = 0.25f;
			
			JinFormSelecionado = select;
			
			if(CharactersUnlocked[1] ==1 && JinFormsCharactersUnlocked[select] == 1){
				
				if(selected)
		        Destroy(selected.gameObject);
		        
				PlayerSelecionado = 25;
				PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
				
		        PlayerPrefs.SetInt("JinFormSelecionado", JinFormSelecionado);
				Instantiate(JinForms[JinFormSelecionado], target.transform.position, target.transform.rotation);
			}
		}
	}
}
