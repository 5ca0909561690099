/*
 * For indices 1 to 21, copies each PlayerAberto flag equal to 1 into its Character+i+Unlocked key
 * when the two differ; both arrays need at least 22 entries.
 */
using UnityEngine;
[System.Serializable]
public class PurcheiCorrect : MonoBehaviour {
	public  int[] a ;
	public  int[] b ;
	public  virtual  void  Start (){
		for(int i= 1; i<22;i+=1){
		a[i] = PlayerPrefs.GetInt("PlayerAberto"+i);
		b[i] = PlayerPrefs.GetInt("Character"+i+"Unlocked");
		if(a[i]==1){
		if(a[i]!=b[i]){
			PlayerPrefs.SetInt("Character"+i+"Unlocked",a[i]);
		}}}
	}
}
