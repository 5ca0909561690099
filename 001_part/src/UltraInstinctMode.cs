using UnityEngine;
using System.Collections;

/// <summary>
/// Player-side hit reaction and projectile reflection. movetoback only times the hit flag for the
/// UI; the backward movement itself follows CharacterAnimatorUI.hit.
/// </summary>
[System.Serializable]
public class UltraInstinctMode : MonoBehaviour {
	
	public float movetoback;
	
	/// <summary>
	/// Index 0 is for stun, punch and energy-shot hits; index 1 is for the special and for
	/// reflecting. Needs two entries.
	/// </summary>
	public float[] movetobackcooldown;
	public float movetobackforce;
	
	public Quaternion stepAngle = Quaternion.AngleAxis(5, Vector3.up);
	
	public Transform Transporte;
	
	/// <summary>
	/// Reflect spawns attack[1], so at least two entries are needed.
	/// </summary>
	public GameObject[] attack;
	
	public GameObject target;
	
	public Transform targetray;
	public float raydist;
	
	public LayerMask layermask;
	
	public GameObject destroymagia;
	
	public float dist;
	
	public Transform respawnPoint;

	public GameObject effect;

	// Use this for initialization
	public void Start (){
		
	}
	
	// Update is called once per frame
	public void Update (){
		// counter is always true, so the knockback below runs on every frame where hit is true.
		bool counter = true;
		//Tempo de recuo ao ser atingido
		//Quando o mesmo ainda não terminou o recuo...
		if(movetoback > 0){//diminua o tempo
			// When the back-off runs out, hitUI is cleared once.
			movetoback -= Time.deltaTime;}
		//Mas quando o mesmo terminar de diminuir faça as coisas
		if(movetoback < 0){
			//Faça ele ser zero
			movetoback = 0;
			//E altere as "animações"
			GetComponent<CharacterAnimatorUI>().hitUI = false;
		}
		//Caso o personagem esteja acertado...
		if(GetComponent<CharacterAnimatorUI>().hit == counter)
		//Faça ele andar para trás
		transform.Translate(-Vector3.forward * movetobackforce * Time.deltaTime);
	}
	//Metodo do ataque inimigo, pois o mesmo trigga e dá o hit no player
	public void OnTriggerEnter (Collider colliderTrigger){
		//Caso nos colisores o nome no mesmo seja igual ao tiro do stun..
		if(colliderTrigger.gameObject.name == "KiBlastStunEnemy"){
			//Marca o hit na UI
			GetComponent<CharacterAnimatorUI>().hitUI = true;
			//Define o tempo de recuo
			movetoback = movetobackcooldown[0];}
		//Caso nos colisores o nome seja igual a soco do impulso
		if(colliderTrigger.gameObject.name == "ImpulsePunchEnemy"){
			//Marca o hit na UI
			GetComponent<CharacterAnimatorUI>().hitUI = true;
			//Define o tempo de recuo
			movetoback = movetobackcooldown[0];}
		//Caso nos colisores o nome seja igual ao kiblast do impulso
		if(colliderTrigger.gameObject.name == "ImpulseKiblastEnemy"){
			//Marca o hit na UI
			GetComponent<CharacterAnimatorUI>().hitUI = true;
			//Define o tempo de recuo
			movetoback = movetobackcooldown[0];}
		//Caso nos colisores o nome seja igual ao especial do impulso
		if(colliderTrigger.gameObject.name == "ImpulseEspecialEnemy"){
			//Marca o hit na UI
			GetComponent<CharacterAnimatorUI>().hitUI = true;
			//Define o tempo de recuo mais longo
			movetoback = movetobackcooldown[1];}
	}
	
	
	/// <summary>
	/// Turns to face back along the projectile's path and disables its BoxCollider at once, so it
	/// cannot land during the 0.1 second wait. It is then destroyed and attack[1] is fired from
	/// target with the player's facing.
	/// </summary>
	public IEnumerator Reflect (){
		//Vira o personagem na direção oposta à magia
		transform.rotation = Quaternion.LookRotation(-destroymagia.transform.forward);
		//Ativa a animação do hit
		GetComponent<CharacterAnimatorUI>().hit1 = true;
		movetoback = movetobackcooldown[1];
		//Desativa o collider da magia
		destroymagia.GetComponent<BoxCollider>().enabled = false;
		yield return new WaitForSeconds(0.1f);
		//A magia no caso, que é o kiblast vai ser destruida
		Destroy(destroymagia);
		//E o personagem ao mesmo tempo vai realizar o seu outro ataque
		Instantiate(attack[1],target.transform.position,transform.rotation);
	}
}
