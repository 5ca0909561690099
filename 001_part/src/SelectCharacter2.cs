/*
 * Simpler character picker: Start saves character 1, loads the "Character{n}Unlocked" values from
 * index 1 upward and spawns Players[1] at target. FixedUpdate tracks the Player-tagged object, so
 * SelectPlayer can destroy it and then save and spawn Players[select].
 */
using UnityEngine;

[System.Serializable]
public class SelectCharacter2 : MonoBehaviour
{
	public int PlayerSelecionado;
	
	public GameObject selected;
	public GameObject [] Players;
    public GameObject target;
	
	public int [] CharactersUnlocked;
	
	
	public virtual void  Start (){
		
		PlayerSelecionado = 1; // 1 é o Estampa, 2 Verge, 3 Han, 4 Mirai, 5 Tenko, 6 Furiganu, 7 Kugo, 8 Kuroiko, 9 Getto, 10 Brow, 11 Goji, 12 Jin
		 
		 PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);	
		
		for(var i = 1; i < CharactersUnlocked.Length; i++) CharactersUnlocked[i] = PlayerPrefs.GetInt("Character"+i+"Unlocked");
        Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
	}
	
	public virtual void  FixedUpdate (){selected = GameObject.FindGameObjectWithTag("Player");}
	
	public virtual void  SelectPlayer ( int select  ){
		
		// No cooldown here, so every click on an unlocked slot (value exactly 1) respawns the
		// character.
		if(CharactersUnlocked[select] == 1){
	        if(selected)
	        Destroy(selected.gameObject);
	        
			PlayerSelecionado = select;
			PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
			Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
		
	}
	}
}
