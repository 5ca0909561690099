/*
 * Keeps a row of character-transformation buttons in step with unlock flags saved in PlayerPrefs,
 * and lets the player buy a transformation with saved Power. Start marks character 1 as unlocked,
 * shows its canvas, loads Power and the base unlock flag of CharN, then paints buttons from index
 * 2 up. FixedUpdate repeats that painting, so a purchase saved by UnlockCharacters shows on its
 * button. SelectChar swaps which canvas is shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class UnlockCharacterTransformation : MonoBehaviour
{
	public Int32 CharN;
	public Int32 Power;
	public Int32 selected;
	public Sprite[] BlocoLockedImgs;
	public Sprite[] BlocoUnlockedImgs;
	public Image[] CharactersButtons;
	public Int32[] UnlockCharPrice;
	public GameObject[] BlocoPrice;
	public Int32[] CharactersUnlocked;
	public Int32[] CharactersUnlockedT;
	public GameObject[] CharUnlockCanvas;
	public AudioSource PurChaseAudio;
	public void Start ()
	{
		this.PurChaseAudio = base.GetComponent<AudioSource>();
		this.CharactersUnlockedT[1] = 1;
		this.selected = 1;
		this.CharUnlockCanvas[this.selected].active = true;
		PlayerPrefs.SetInt("Character1Unlocked", 1);
		this.Power = PlayerPrefs.GetInt("Power");
		// Only CharN's base flag is loaded, and UnlockCharacters buys nothing unless it is 1.
		this.CharactersUnlocked[this.CharN] = PlayerPrefs.GetInt("Character" + this.CharN + "Unlocked");
		
			for (int i = 2; i < this.CharactersUnlockedT.Length; i++)
			{
				this.CharactersUnlockedT[i] = PlayerPrefs.GetInt("CharacterTransformation" + i + "Unlocked");
				// A saved value other than 0 or 1 leaves the button as it was.
				if (this.CharactersUnlockedT[i] == 0)
				{
					this.CharactersButtons[i].sprite = this.BlocoLockedImgs[i];
				}
				if (this.CharactersUnlockedT[i] == 1)
				{
					this.CharactersButtons[i].sprite = this.BlocoUnlockedImgs[i];
					this.BlocoPrice[i].active = false;
				}
			}
			
	}
	public void FixedUpdate ()
	{
		
			{
			for (int i = 2; i < this.CharactersUnlockedT.Length; i++)
			{
				// Re-reading PlayerPrefs each physics step is how a purchase reaches the buttons.
				this.CharactersUnlockedT[i] = PlayerPrefs.GetInt("CharacterTransformation" + i + "Unlocked");
				if (this.CharactersUnlockedT[i] == 0)
				{
					this.CharactersButtons[i].sprite = this.BlocoLockedImgs[i];
				}
				if (this.CharactersUnlockedT[i] == 1)
				{
					this.CharactersButtons[i].sprite = this.BlocoUnlockedImgs[i];
					this.BlocoPrice[i].active = false;
				}
			}
			}
	}
	public void SelectChar ( Int32 character )
	{
		// The previous canvas is hidden first; selected starts at 1 from Start.
		this.CharUnlockCanvas[this.selected].active = false;
		this.selected = character;
		this.CharUnlockCanvas[character].active = true;
	}
	public void UnlockCharacters ( Int32 CharNumber )
	{
		// Example: Power 500 and price 300 leave Power 200, saved with the unlock flag; Power is
		// read from PlayerPrefs only in Start.
		if (this.CharactersUnlocked[this.CharN] == 1 && this.Power >= this.UnlockCharPrice[CharNumber])
		{
			this.Power = this.Power - this.UnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power", this.Power);
			PlayerPrefs.SetInt("CharacterTransformation" + CharNumber + "Unlocked", 1);
			this.PurChaseAudio.Play();
		}
	}
}
