/*
 * Hides the lock labels of characters the player has unlocked, reading flags saved under the keys
 * "Character" + index + "Unlocked" in PlayerPrefs. Start applies them once. FixedUpdate repeats
 * the check every physics step and covers more characters, so unlocks saved while the scene runs
 * take effect without a reload.
 */
using System;
using UnityEngine;

[Serializable]
public class TextNeedToUnlock : MonoBehaviour
{
	/// <summary>
	/// Flag per character index, 1 when unlocked; a missing key reads as 0, and indices 0 and 1 are
	/// never loaded.
	/// </summary>
	public int[] CharactersUnlocked;

	public GameObject[] texts;

	public GameObject[] textsSSJ3;

	public GameObject[] textsSSJGod;

	public GameObject[] textsSSJBlue;

	public TextNeedToUnlock()
	{
	}

	public virtual void Start()
	{
		for (int i = 2; i < this.CharactersUnlocked.Length; i++)
		{
			this.CharactersUnlocked[i] = PlayerPrefs.GetInt("Character" + i + "Unlocked");
		}
		if (CharactersUnlocked[2] == 1)
		{
			texts[2].active = false;
			textsSSJ3[2].active = false;
			textsSSJGod[2].active = false;
			textsSSJBlue[2].active = false;
		}
		if (CharactersUnlocked[3] == 1)
		{
			texts[3].active = false;
		}
		if (CharactersUnlocked[4] == 1)
		{
			texts[4].active = false;
		}
		if (CharactersUnlocked[5] == 1)
		{
			texts[5].active = false;
		}
		if (CharactersUnlocked[23] == 1)
		{
			texts[23].active = false;
			textsSSJ3[23].active = false;
		}
	}

	public virtual void FixedUpdate()
	{
		for (int i = 2; i < this.CharactersUnlocked.Length; i++)
		{
			this.CharactersUnlocked[i] = PlayerPrefs.GetInt("Character" + i + "Unlocked");
		}
		if (CharactersUnlocked[2] == 1)
		{
			texts[2].active = false;
			textsSSJ3[2].active = false;
			textsSSJGod[2].active = false;
			textsSSJBlue[2].active = false;
		}
		if (CharactersUnlocked[3] == 1)
		{
			texts[3].active = false;
		}
		if (CharactersUnlocked[4] == 1)
		{
			texts[4].active = false;
		}
		if (CharactersUnlocked[5] == 1)
		{
			texts[5].active = false;
		}
		// Characters 21, 22, 24 and 25 are checked only here, so CharactersUnlocked, texts and
		// textsSSJ3 need at least 26 entries.
		if (CharactersUnlocked[21] == 1)
		{
			texts[21].active = false;
		}
		if (CharactersUnlocked[22] == 1)
		{
			texts[22].active = false;
		}
		if (CharactersUnlocked[23] == 1)
		{
			texts[23].active = false;
			textsSSJ3[23].active = false;
		}
		if (CharactersUnlocked[24] == 1)
		{
			texts[24].active = false;
			textsSSJ3[24].active = false;
		}
		if (CharactersUnlocked[25] == 1)
		{
			texts[25].active = false;
			textsSSJ3[25].active = false;
		}
	}

	public virtual void Main()
	{
	}
}
