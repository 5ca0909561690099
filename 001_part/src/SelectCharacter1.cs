using UnityEngine;

/// <summary>
/// Simpler selector with no form choices and no click cooldown; repeated taps each destroy and
/// respawn the preview.
/// </summary>
[System.Serializable]
public class SelectCharacter1 : MonoBehaviour
{
	public int PlayerSelecionado;
	
	public GameObject selected;
	public GameObject [] Players;
    public GameObject target;
	
	public int [] CharactersUnlocked;
	
	
	
	/// <summary>
	/// Like the full selector, this resets the saved fighter to 1 on every Start rather than
	/// loading it.
	/// </summary>
	public virtual void  Start (){
		
		//Primeiro, cria o personagem principal na tela conforme foi salvo, ou caso não haja nada salvo, cria ele mesmo cpm o antigo estampa como padrão
		//e depois os outros personagens ficaram bloqueados ate voce consegui-los para usar durante o Gameplay
		
		PlayerSelecionado = 1; // 1 é o Estampa, 2 Verge, 3 Han, 4 Mirai, 5 Tenko, 6 Furiganu, 7 Kugo, 8 Kuroiko, 9 Getto, 10 Brow, 11 Goji, 12 Jin
		 
		 PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);	
		
		for(var i = 1; i < CharactersUnlocked.Length; i++) CharactersUnlocked[i] = PlayerPrefs.GetInt("Character"+i+"Unlocked");
        Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
	}
	
	public virtual void  FixedUpdate (){selected = GameObject.FindGameObjectWithTag("Player");}
	
	public virtual void  SelectPlayer ( int select  ){
		
		// select must index both CharactersUnlocked and Players; only an unlock flag of exactly 1
		// lets the swap happen.
		if(CharactersUnlocked[select] == 1){
	        if(selected)
	        Destroy(selected.gameObject);
	        
			PlayerSelecionado = select;
			PlayerPrefs.SetInt("PlayerSelecionado", PlayerSelecionado);
			Instantiate(Players[PlayerSelecionado], target.transform.position, target.transform.rotation);
            
			
			
			
		
	}
	}
}
