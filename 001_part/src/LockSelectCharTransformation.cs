/*
 * Sets the sprite of each transformation-form button from saved unlock flags for ten separate
 * character groups, each owning a button array, a locked sprite array, an unlocked sprite array
 * and a flag array. For entry i of a group, it reads the PlayerPrefs int under a key made of the
 * group prefix, i and Unlocked. It then picks the locked sprite for 0 or the unlocked one for an
 * accepted value. Start does this once and FixedUpdate repeats it every physics step, so the two
 * methods must be kept identical.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class LockSelectCharTransformation : MonoBehaviour
{
	/// <summary>
	/// Kugo group: button images are indexed in step with the two sprite arrays and the flag array,
	/// and entry 0 of each is never touched by the loops below.
	/// </summary>
	public Image[] KugoFormCharactersButtons;

	public Sprite[] KugoFormBlocoLockedImgs;

	public Sprite[] KugoFormBlocoUnlockedImgs;

	/// <summary>
	/// Holds the last value read from PlayerPrefs for each Kugo entry; anything set in the
	/// Inspector is overwritten at Start from index 1 on.
	/// </summary>
	public int[] KugoFormCharactersUnlocked;

	/// <summary>
	/// The Verge group has the same layout and, like Kugo, treats saved values 1, 2 and 3 as
	/// unlocked.
	/// </summary>
	public Image[] VergeFormCharactersButtons;

	public Sprite[] VergeFormBlocoLockedImgs;

	public Sprite[] VergeFormBlocoUnlockedImgs;

	public int[] VergeFormCharactersUnlocked;

	/// <summary>
	/// From the Han group onward, a button shows unlocked only for a saved value of exactly 1.
	/// </summary>
	public Image[] HanFormCharactersButtons;

	public Sprite[] HanFormBlocoLockedImgs;

	public Sprite[] HanFormBlocoUnlockedImgs;

	public int[] HanFormCharactersUnlocked;

	public Image[] MiraiFormCharactersButtons;

	public Sprite[] MiraiFormBlocoLockedImgs;

	public Sprite[] MiraiFormBlocoUnlockedImgs;

	public int[] MiraiFormCharactersUnlocked;

	public Image[] TenkoFormCharactersButtons;

	public Sprite[] TenkoFormBlocoLockedImgs;

	public Sprite[] TenkoFormBlocoUnlockedImgs;

	public int[] TenkoFormCharactersUnlocked;

	public Image[] FuriFormCharactersButtons;

	public Sprite[] FuriFormBlocoLockedImgs;

	public Sprite[] FuriFormBlocoUnlockedImgs;

	public int[] FuriFormCharactersUnlocked;

	public Image[] KuroFormCharactersButtons;

	public Sprite[] KuroFormBlocoLockedImgs;

	public Sprite[] KuroFormBlocoUnlockedImgs;

	public int[] KuroFormCharactersUnlocked;

	public Image[] GettoFormCharactersButtons;

	public Sprite[] GettoFormBlocoLockedImgs;

	public Sprite[] GettoFormBlocoUnlockedImgs;

	public int[] GettoFormCharactersUnlocked;

	public Image[] BrowFormCharactersButtons;

	public Sprite[] BrowFormBlocoLockedImgs;

	public Sprite[] BrowFormBlocoUnlockedImgs;

	public int[] BrowFormCharactersUnlocked;

	public Image[] GojiFormCharactersButtons;

	public Sprite[] GojiFormBlocoLockedImgs;

	public Sprite[] GojiFormBlocoUnlockedImgs;

	public int[] GojiFormCharactersUnlocked;

	public Image[] JinFormCharactersButtons;

	public Sprite[] JinFormBlocoLockedImgs;

	public Sprite[] JinFormBlocoUnlockedImgs;

	public int[] JinFormCharactersUnlocked;

	/// <summary>
	/// Runs once so every button has its sprite before the first physics step; FixedUpdate then
	/// repeats the same ten passes.
	/// </summary>
	public virtual void Start()
	{
		// The index starts at 1 and stops before the length of KugoFormCharactersUnlocked, so that
		// array sets the count; the button and both sprite arrays need at least as many entries.
		for (int i = 1; i < Extensions.get_length(KugoFormCharactersUnlocked); i++)
		{
			// For i = 2 the key is CharacterKugoForm2Unlocked; GetInt returns 0 for a key never
			// saved, so forms with no saved flag show as locked.
			KugoFormCharactersUnlocked[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterKugoForm", i), "Unlocked"));
			if (KugoFormCharactersUnlocked[i] == 0)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoLockedImgs[i];
			}
			if (KugoFormCharactersUnlocked[i] == 1)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
			// Values 2 and 3 pick the same unlocked sprite as 1; any other value, such as 4 or -1,
			// keeps whatever sprite the button already had.
			if (KugoFormCharactersUnlocked[i] == 2)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
			if (KugoFormCharactersUnlocked[i] == 3)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
		}
		// The Verge pass mirrors Kugo, including the 2 and 3 cases; for j = 1 the key is
		// CharacterVergeForm1Unlocked.
		for (int j = 1; j < Extensions.get_length(VergeFormCharactersUnlocked); j++)
		{
			VergeFormCharactersUnlocked[j] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterVergeForm", j), "Unlocked"));
			if (VergeFormCharactersUnlocked[j] == 0)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoLockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 1)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 2)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 3)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
		}
		// The Han pass accepts only 0 and 1, so a saved 2 here leaves the button unchanged, unlike
		// Kugo and Verge.
		for (int k = 1; k < Extensions.get_length(HanFormCharactersUnlocked); k++)
		{
			HanFormCharactersUnlocked[k] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterHanForm", k), "Unlocked"));
			if (HanFormCharactersUnlocked[k] == 0)
			{
				HanFormCharactersButtons[k].sprite = HanFormBlocoLockedImgs[k];
			}
			if (HanFormCharactersUnlocked[k] == 1)
			{
				HanFormCharactersButtons[k].sprite = HanFormBlocoUnlockedImgs[k];
			}
		}
		// Mirai keys follow the same pattern, for example CharacterMiraiForm3Unlocked for l = 3.
		for (int l = 1; l < Extensions.get_length(MiraiFormCharactersUnlocked); l++)
		{
			MiraiFormCharactersUnlocked[l] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterMiraiForm", l), "Unlocked"));
			if (MiraiFormCharactersUnlocked[l] == 0)
			{
				MiraiFormCharactersButtons[l].sprite = MiraiFormBlocoLockedImgs[l];
			}
			if (MiraiFormCharactersUnlocked[l] == 1)
			{
				MiraiFormCharactersButtons[l].sprite = MiraiFormBlocoUnlockedImgs[l];
			}
		}
		// Each pass is independent: an empty or one-entry flag array skips its loop entirely,
		// because the index starts at 1.
		for (int m = 1; m < Extensions.get_length(TenkoFormCharactersUnlocked); m++)
		{
			TenkoFormCharactersUnlocked[m] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterTenkoForm", m), "Unlocked"));
			if (TenkoFormCharactersUnlocked[m] == 0)
			{
				TenkoFormCharactersButtons[m].sprite = TenkoFormBlocoLockedImgs[m];
			}
			if (TenkoFormCharactersUnlocked[m] == 1)
			{
				TenkoFormCharactersButtons[m].sprite = TenkoFormBlocoUnlockedImgs[m];
			}
		}
		// Furi keys look like CharacterFuriForm1Unlocked and use the same 0-or-1 rule as Han.
		for (int n = 1; n < Extensions.get_length(FuriFormCharactersUnlocked); n++)
		{
			FuriFormCharactersUnlocked[n] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterFuriForm", n), "Unlocked"));
			if (FuriFormCharactersUnlocked[n] == 0)
			{
				FuriFormCharactersButtons[n].sprite = FuriFormBlocoLockedImgs[n];
			}
			if (FuriFormCharactersUnlocked[n] == 1)
			{
				FuriFormCharactersButtons[n].sprite = FuriFormBlocoUnlockedImgs[n];
			}
		}
		// Kuro reads CharacterKuroForm plus the index plus Unlocked, with the same two accepted
		// values.
		for (int num = 1; num < Extensions.get_length(KuroFormCharactersUnlocked); num++)
		{
			KuroFormCharactersUnlocked[num] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterKuroForm", num), "Unlocked"));
			if (KuroFormCharactersUnlocked[num] == 0)
			{
				KuroFormCharactersButtons[num].sprite = KuroFormBlocoLockedImgs[num];
			}
			if (KuroFormCharactersUnlocked[num] == 1)
			{
				KuroFormCharactersButtons[num].sprite = KuroFormBlocoUnlockedImgs[num];
			}
		}
		// Getto follows the same rule; a value saved as 2 or 3 leaves its button unchanged.
		for (int num2 = 1; num2 < Extensions.get_length(GettoFormCharactersUnlocked); num2++)
		{
			GettoFormCharactersUnlocked[num2] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterGettoForm", num2), "Unlocked"));
			if (GettoFormCharactersUnlocked[num2] == 0)
			{
				GettoFormCharactersButtons[num2].sprite = GettoFormBlocoLockedImgs[num2];
			}
			if (GettoFormCharactersUnlocked[num2] == 1)
			{
				GettoFormCharactersButtons[num2].sprite = GettoFormBlocoUnlockedImgs[num2];
			}
		}
		// The Brow pass uses the prefix CharacterBrowForm; its four arrays must line up index for
		// index like the others.
		for (int num3 = 1; num3 < Extensions.get_length(BrowFormCharactersUnlocked); num3++)
		{
			BrowFormCharactersUnlocked[num3] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterBrowForm", num3), "Unlocked"));
			if (BrowFormCharactersUnlocked[num3] == 0)
			{
				BrowFormCharactersButtons[num3].sprite = BrowFormBlocoLockedImgs[num3];
			}
			if (BrowFormCharactersUnlocked[num3] == 1)
			{
				BrowFormCharactersButtons[num3].sprite = BrowFormBlocoUnlockedImgs[num3];
			}
		}
		// Goji keys, for example CharacterGojiForm2Unlocked, are read in the same way.
		for (int num4 = 1; num4 < Extensions.get_length(GojiFormCharactersUnlocked); num4++)
		{
			GojiFormCharactersUnlocked[num4] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterGojiForm", num4), "Unlocked"));
			if (GojiFormCharactersUnlocked[num4] == 0)
			{
				GojiFormCharactersButtons[num4].sprite = GojiFormBlocoLockedImgs[num4];
			}
			if (GojiFormCharactersUnlocked[num4] == 1)
			{
				GojiFormCharactersButtons[num4].sprite = GojiFormBlocoUnlockedImgs[num4];
			}
		}
		// Jin is the last pass in Start, and each group's passes run in the same order in
		// FixedUpdate.
		for (int num5 = 1; num5 < Extensions.get_length(JinFormCharactersUnlocked); num5++)
		{
			JinFormCharactersUnlocked[num5] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterJinForm", num5), "Unlocked"));
			if (JinFormCharactersUnlocked[num5] == 0)
			{
				JinFormCharactersButtons[num5].sprite = JinFormBlocoLockedImgs[num5];
			}
			if (JinFormCharactersUnlocked[num5] == 1)
			{
				JinFormCharactersButtons[num5].sprite = JinFormBlocoUnlockedImgs[num5];
			}
		}
	}

	/// <summary>
	/// Re-reads all ten groups every physics step, so a value saved by another script (say 1
	/// written to CharacterGojiForm2Unlocked) switches that button to its unlocked sprite within
	/// one step, without reloading the scene.
	/// </summary>
	public virtual void FixedUpdate()
	{
		for (int i = 1; i < Extensions.get_length(KugoFormCharactersUnlocked); i++)
		{
			// Writing the array back every step means runtime Inspector edits to these flags are
			// replaced by the saved value on the next step.
			KugoFormCharactersUnlocked[i] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterKugoForm", i), "Unlocked"));
			if (KugoFormCharactersUnlocked[i] == 0)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoLockedImgs[i];
			}
			if (KugoFormCharactersUnlocked[i] == 1)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
			// This is the same 2 and 3 handling as at Start; adding or dropping a case in only one
			// method makes the two disagree, and FixedUpdate's version wins after the first step.
			if (KugoFormCharactersUnlocked[i] == 2)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
			if (KugoFormCharactersUnlocked[i] == 3)
			{
				KugoFormCharactersButtons[i].sprite = KugoFormBlocoUnlockedImgs[i];
			}
		}
		// The Verge pass again accepts 1, 2 and 3 as unlocked, exactly as at Start.
		for (int j = 1; j < Extensions.get_length(VergeFormCharactersUnlocked); j++)
		{
			VergeFormCharactersUnlocked[j] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterVergeForm", j), "Unlocked"));
			if (VergeFormCharactersUnlocked[j] == 0)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoLockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 1)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 2)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
			if (VergeFormCharactersUnlocked[j] == 3)
			{
				VergeFormCharactersButtons[j].sprite = VergeFormBlocoUnlockedImgs[j];
			}
		}
		// From here on, each pass treats only 1 as unlocked, matching Start.
		for (int k = 1; k < Extensions.get_length(HanFormCharactersUnlocked); k++)
		{
			HanFormCharactersUnlocked[k] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterHanForm", k), "Unlocked"));
			if (HanFormCharactersUnlocked[k] == 0)
			{
				HanFormCharactersButtons[k].sprite = HanFormBlocoLockedImgs[k];
			}
			if (HanFormCharactersUnlocked[k] == 1)
			{
				HanFormCharactersButtons[k].sprite = HanFormBlocoUnlockedImgs[k];
			}
		}
		for (int l = 1; l < Extensions.get_length(MiraiFormCharactersUnlocked); l++)
		{
			MiraiFormCharactersUnlocked[l] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterMiraiForm", l), "Unlocked"));
			if (MiraiFormCharactersUnlocked[l] == 0)
			{
				MiraiFormCharactersButtons[l].sprite = MiraiFormBlocoLockedImgs[l];
			}
			if (MiraiFormCharactersUnlocked[l] == 1)
			{
				MiraiFormCharactersButtons[l].sprite = MiraiFormBlocoUnlockedImgs[l];
			}
		}
		for (int m = 1; m < Extensions.get_length(TenkoFormCharactersUnlocked); m++)
		{
			TenkoFormCharactersUnlocked[m] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterTenkoForm", m), "Unlocked"));
			if (TenkoFormCharactersUnlocked[m] == 0)
			{
				TenkoFormCharactersButtons[m].sprite = TenkoFormBlocoLockedImgs[m];
			}
			if (TenkoFormCharactersUnlocked[m] == 1)
			{
				TenkoFormCharactersButtons[m].sprite = TenkoFormBlocoUnlockedImgs[m];
			}
		}
		for (int n = 1; n < Extensions.get_length(FuriFormCharactersUnlocked); n++)
		{
			FuriFormCharactersUnlocked[n] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterFuriForm", n), "Unlocked"));
			if (FuriFormCharactersUnlocked[n] == 0)
			{
				FuriFormCharactersButtons[n].sprite = FuriFormBlocoLockedImgs[n];
			}
			if (FuriFormCharactersUnlocked[n] == 1)
			{
				FuriFormCharactersButtons[n].sprite = FuriFormBlocoUnlockedImgs[n];
			}
		}
		// The Kuro pass re-reads its flags every step with no caching, just like the other nine
		// passes.
		for (int num = 1; num < Extensions.get_length(KuroFormCharactersUnlocked); num++)
		{
			KuroFormCharactersUnlocked[num] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterKuroForm", num), "Unlocked"));
			if (KuroFormCharactersUnlocked[num] == 0)
			{
				KuroFormCharactersButtons[num].sprite = KuroFormBlocoLockedImgs[num];
			}
			if (KuroFormCharactersUnlocked[num] == 1)
			{
				KuroFormCharactersButtons[num].sprite = KuroFormBlocoUnlockedImgs[num];
			}
		}
		for (int num2 = 1; num2 < Extensions.get_length(GettoFormCharactersUnlocked); num2++)
		{
			GettoFormCharactersUnlocked[num2] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterGettoForm", num2), "Unlocked"));
			if (GettoFormCharactersUnlocked[num2] == 0)
			{
				GettoFormCharactersButtons[num2].sprite = GettoFormBlocoLockedImgs[num2];
			}
			if (GettoFormCharactersUnlocked[num2] == 1)
			{
				GettoFormCharactersButtons[num2].sprite = GettoFormBlocoUnlockedImgs[num2];
			}
		}
		for (int num3 = 1; num3 < Extensions.get_length(BrowFormCharactersUnlocked); num3++)
		{
			BrowFormCharactersUnlocked[num3] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterBrowForm", num3), "Unlocked"));
			if (BrowFormCharactersUnlocked[num3] == 0)
			{
				BrowFormCharactersButtons[num3].sprite = BrowFormBlocoLockedImgs[num3];
			}
			if (BrowFormCharactersUnlocked[num3] == 1)
			{
				BrowFormCharactersButtons[num3].sprite = BrowFormBlocoUnlockedImgs[num3];
			}
		}
		for (int num4 = 1; num4 < Extensions.get_length(GojiFormCharactersUnlocked); num4++)
		{
			GojiFormCharactersUnlocked[num4] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterGojiForm", num4), "Unlocked"));
			if (GojiFormCharactersUnlocked[num4] == 0)
			{
				GojiFormCharactersButtons[num4].sprite = GojiFormBlocoLockedImgs[num4];
			}
			if (GojiFormCharactersUnlocked[num4] == 1)
			{
				GojiFormCharactersButtons[num4].sprite = GojiFormBlocoUnlockedImgs[num4];
			}
		}
		// Each step makes one PlayerPrefs read for every entry from index 1 in all ten flag
		// arrays; for example, ten arrays of length 4 give 30 reads.
		for (int num5 = 1; num5 < Extensions.get_length(JinFormCharactersUnlocked); num5++)
		{
			JinFormCharactersUnlocked[num5] = PlayerPrefs.GetInt(RuntimeServices.op_Addition(RuntimeServices.op_Addition("CharacterJinForm", num5), "Unlocked"));
			if (JinFormCharactersUnlocked[num5] == 0)
			{
				JinFormCharactersButtons[num5].sprite = JinFormBlocoLockedImgs[num5];
			}
			if (JinFormCharactersUnlocked[num5] == 1)
			{
				JinFormCharactersButtons[num5].sprite = JinFormBlocoUnlockedImgs[num5];
			}
		}
	}

	public virtual void Main()
	{
	}
}
