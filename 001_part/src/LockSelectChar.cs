/*
 * Shows each character button as locked or unlocked from saved PlayerPrefs flags, re-reading them
 * every physics step so unlocks saved elsewhere appear while the screen is open. CharactersButtons
 * and both sprite arrays must be as long as CharactersUnlocked.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class LockSelectChar : MonoBehaviour
{
	public Sprite[] BlocoLockedImgs;

	public Sprite[] BlocoUnlockedImgs;

	public Image[] CharactersButtons;

	public int[] CharactersUnlocked;

	public virtual void Start()
	{
		// Character 1 is forced unlocked and saved; the loops start at 2, so entries 0 and 1 get
		// no sprite here.
		CharactersUnlocked[1] = 1;
		PlayerPrefs.SetInt("Character1Unlocked", 1);
		for (int i = 2; i < Extensions.get_length(CharactersUnlocked); i++)
		{
			// The key for i = 3 is Character3Unlocked; a key never saved reads 0 and shows locked,
			// and any value other than 0 or 1 leaves the sprite as it was.
			CharactersUnlocked[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Character", i), "Unlocked"));
			if (CharactersUnlocked[i] == 0)
			{
				CharactersButtons[i].sprite = BlocoLockedImgs[i];
			}
			if (CharactersUnlocked[i] == 1)
			{
				CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
			}
		}
	}

	public virtual void FixedUpdate()
	{
		for (int i = 2; i < Extensions.get_length(CharactersUnlocked); i++)
		{
			CharactersUnlocked[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Character", i), "Unlocked"));
			if (CharactersUnlocked[i] == 0)
			{
				CharactersButtons[i].sprite = BlocoLockedImgs[i];
			}
			if (CharactersUnlocked[i] == 1)
			{
				CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
			}
		}
	}

	public virtual void Main()
	{
	}
}
