/*
 * Runs a character-unlock screen that keeps currency and unlock flags in PlayerPrefs, paints each
 * slot's button sprite from those flags and shows one detail panel at a time. Start loads
 * everything once and forces main character 1 unlocked. FixedUpdate then re-reads every flag on
 * each physics step, so the unlock methods only need to write keys and save Power, and the buttons
 * catch up on the next step. The select handlers and UnlockCharacters share a 0.25 s click timer
 * that FixedUpdate counts down and clamps to zero. Form unlocks also require the matching
 * main-character flag to be 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using UnityEngine.UI;

/// <summary>
/// Each roster (the main characters and each character's forms) uses parallel arrays indexed by
/// slot: button Image, locked and unlocked sprites, price, price object, unlock flag and detail
/// panel. Every array of a roster must be at least as long as that roster's flag array, because the
/// loops index them all with the same i.
/// </summary>
[System.Serializable]
public class UnlockCharacter : MonoBehaviour {
	/// <summary>
	/// Currency read from the "Power" key only in Start. Each purchase subtracts from this copy and
	/// writes it straight back, so the saved value follows the in-memory one.
	/// </summary>
	public int Power;
	/// <summary>
	/// Index into CharUnlockCanvas of the shown main-character panel. Start sets it to 1 and only
	/// SelectChar changes it; the form handlers hide that panel but leave this index as it is.
	/// </summary>
	public int selected;
	public Sprite[] BlocoLockedImgs;
	public Sprite[] BlocoUnlockedImgs;
	public Image[] CharactersButtons;
	/// <summary>
	/// Price per main slot, read with the same index as the flag key. For example, slot 3 costs
	/// UnlockCharPrice[3] and sets "Character3Unlocked".
	/// </summary>
	public int[] UnlockCharPrice;
	public GameObject[] BlocoPrice;
	/// <summary>
	/// In-memory copy of the "Character{i}Unlocked" keys, where 1 means unlocked. Slot 1 is forced
	/// to 1 in Start and slots from 2 up are re-read. The form unlocks read fixed slots 1 to 5, 14
	/// and 21 to 25, so the Jin form unlock needs at least 26 entries.
	/// </summary>
	public int[] CharactersUnlocked;
	/// <summary>
	/// Main-character detail panels. The form handlers hide entries 1 up to their loop bound, so
	/// this array must be longer than the largest bound in use.
	/// </summary>
	public GameObject[] CharUnlockCanvas;
	/// <summary>
	/// Index of the visible Kugo form panel. The ten other "selected" fields below do the same for
	/// their rosters, and HideSelectedFormPanels reads all eleven.
	/// </summary>
	public int kugoselected;
	public Image[] KugoFormsCharactersButtons;
	public Sprite[] KugoFormsBlocoLockedImgs;
	public Sprite[] KugoFormsBlocoUnlockedImgs;
	public int[] KugoFormsUnlockCharPrice;
	public GameObject[] KugoFormsBlocoPrice;
	/// <summary>
	/// Loaded from "CharacterKugoForm{i}Unlocked". For this roster and the Verge roster, flag
	/// values 1 through 4 all display as unlocked; the other nine rosters treat only 1 as unlocked.
	/// </summary>
	public int[] KugoFormsCharactersUnlocked;
	public GameObject[] KugoFormsCharUnlockCanvas;
	public int vergeselected;
	public Image[] VergeFormsCharactersButtons;
	public Sprite[] VergeFormsBlocoLockedImgs;
	public Sprite[] VergeFormsBlocoUnlockedImgs;
	public int[] VergeFormsUnlockCharPrice;
	public GameObject[] VergeFormsBlocoPrice;
	public int[] VergeFormsCharactersUnlocked;
	public GameObject[] VergeFormsCharUnlockCanvas;
	public int hanselected;
	public Image[] HanFormsCharactersButtons;
	public Sprite[] HanFormsBlocoLockedImgs;
	public Sprite[] HanFormsBlocoUnlockedImgs;
	public int[] HanFormsUnlockCharPrice;
	public GameObject[] HanFormsBlocoPrice;
	public int[] HanFormsCharactersUnlocked;
	public GameObject[] HanFormsCharUnlockCanvas;
	public int miraiselected;
	public Image[] MiraiFormsCharactersButtons;
	public Sprite[] MiraiFormsBlocoLockedImgs;
	public Sprite[] MiraiFormsBlocoUnlockedImgs;
	public int[] MiraiFormsUnlockCharPrice;
	public GameObject[] MiraiFormsBlocoPrice;
	public int[] MiraiFormsCharactersUnlocked;
	public GameObject[] MiraiFormsCharUnlockCanvas;
	public int tenkoselected;
	public Image[] TenkoFormsCharactersButtons;
	public Sprite[] TenkoFormsBlocoLockedImgs;
	public Sprite[] TenkoFormsBlocoUnlockedImgs;
	public int[] TenkoFormsUnlockCharPrice;
	public GameObject[] TenkoFormsBlocoPrice;
	public int[] TenkoFormsCharactersUnlocked;
	public GameObject[] TenkoFormsCharUnlockCanvas;
	public int Furiselected;
	public Image[] FuriFormsCharactersButtons;
	public Sprite[] FuriFormsBlocoLockedImgs;
	public Sprite[] FuriFormsBlocoUnlockedImgs;
	public int[] FuriFormsUnlockCharPrice;
	public GameObject[] FuriFormsBlocoPrice;
	public int[] FuriFormsCharactersUnlocked;
	public GameObject[] FuriFormsCharUnlockCanvas;
	public int Kuroselected;
	public Image[] KuroFormsCharactersButtons;
	public Sprite[] KuroFormsBlocoLockedImgs;
	public Sprite[] KuroFormsBlocoUnlockedImgs;
	public int[] KuroFormsUnlockCharPrice;
	public GameObject[] KuroFormsBlocoPrice;
	public int[] KuroFormsCharactersUnlocked;
	public GameObject[] KuroFormsCharUnlockCanvas;
	public int Gettoselected;
	public Image[] GettoFormsCharactersButtons;
	public Sprite[] GettoFormsBlocoLockedImgs;
	public Sprite[] GettoFormsBlocoUnlockedImgs;
	public int[] GettoFormsUnlockCharPrice;
	public GameObject[] GettoFormsBlocoPrice;
	public int[] GettoFormsCharactersUnlocked;
	public GameObject[] GettoFormsCharUnlockCanvas;
	public int Browselected;
	public Image[] BrowFormsCharactersButtons;
	public Sprite[] BrowFormsBlocoLockedImgs;
	public Sprite[] BrowFormsBlocoUnlockedImgs;
	public int[] BrowFormsUnlockCharPrice;
	public GameObject[] BrowFormsBlocoPrice;
	public int[] BrowFormsCharactersUnlocked;
	public GameObject[] BrowFormsCharUnlockCanvas;
	public int Gojiselected;
	public Image[] GojiFormsCharactersButtons;
	public Sprite[] GojiFormsBlocoLockedImgs;
	public Sprite[] GojiFormsBlocoUnlockedImgs;
	public int[] GojiFormsUnlockCharPrice;
	public GameObject[] GojiFormsBlocoPrice;
	public int[] GojiFormsCharactersUnlocked;
	public GameObject[] GojiFormsCharUnlockCanvas;
	public int Jinselected;
	public Image[] JinFormsCharactersButtons;
	public Sprite[] JinFormsBlocoLockedImgs;
	public Sprite[] JinFormsBlocoUnlockedImgs;
	public int[] JinFormsUnlockCharPrice;
	public GameObject[] JinFormsBlocoPrice;
	public int[] JinFormsCharactersUnlocked;
	public GameObject[] JinFormsCharUnlockCanvas;
	/// <summary>
	/// Replaced in Start by the AudioSource on this GameObject, so any value assigned in the
	/// Inspector is overwritten.
	/// </summary>
	public AudioSource PurChaseAudio;
	/// <summary>
	/// Seconds left before another select click or UnlockCharacters click is accepted. It is set to
	/// 0.25 on each accepted click and counted down in FixedUpdate; the handlers test for exactly
	/// 0, which depends on the clamp there.
	/// </summary>
	public float clickbuttonTimer;
	public virtual void  Start (){
		PurChaseAudio = GetComponent<AudioSource>();
		// Slot 1 is unlocked both in memory and in the saved key, so the Kugo form unlock, which
		// checks slot 1, works from the first run. The loop below starts at 2 so this value is
		// never overwritten from prefs.
		CharactersUnlocked[1] = 1;
		selected = 1;
		// Only panel 1 is shown here; every other panel keeps whatever active state the scene
		// gives it.
		CharUnlockCanvas[selected].active = true;
		PlayerPrefs.SetInt("Character1Unlocked",1);
		// GetInt returns 0 for a missing key, so on a new save Power is 0 and every flag read
		// below counts as locked.
		Power = PlayerPrefs.GetInt("Power");
		// For each slot, flag 0 selects the locked sprite and flag 1 selects the unlocked sprite
		// and hides the price object. Any other value leaves the sprite unchanged. The price
		// object is only ever hidden here, never shown again.
		for(int i = 2; i < CharactersUnlocked.Length; i++){
			// The key is built from the slot number, for example i = 7 gives "Character7Unlocked".
			CharactersUnlocked[i] = PlayerPrefs.GetInt("Character" + i + "Unlocked");
			if(CharactersUnlocked[i] == 0)
				CharactersButtons[i].sprite = BlocoLockedImgs[i];
			if(CharactersUnlocked[i] == 1){
				CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
				BlocoPrice[i].active = false;
			}
		}
		// Form rosters are loaded from slot 1; flag entry 0 is not read, although selection uses
		// panel entry 0.
		for(int i = 1; i < KugoFormsCharactersUnlocked.Length; i++){
			// For example, i = 2 reads "CharacterKugoForm2Unlocked".
			KugoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterKugoForm" + i + "Unlocked");
			if(KugoFormsCharactersUnlocked[i] == 0)
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoLockedImgs[i];
			if(KugoFormsCharactersUnlocked[i] == 1){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			// Values 2, 3 and 4 paint the same unlocked sprite and hide the price just as 1 does.
			if(KugoFormsCharactersUnlocked[i] == 2){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			if(KugoFormsCharactersUnlocked[i] == 3){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			if(KugoFormsCharactersUnlocked[i] == 4){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < VergeFormsCharactersUnlocked.Length; i++){
			VergeFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterVergeForm" + i + "Unlocked");
			if(VergeFormsCharactersUnlocked[i] == 0)
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoLockedImgs[i];
			if(VergeFormsCharactersUnlocked[i] == 1){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 2){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 3){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 4){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
		}
		// This roster and the eight after it follow the same pattern, but only a flag of 1 counts
		// as unlocked.
		for(int i = 1; i < HanFormsCharactersUnlocked.Length; i++){
			HanFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterHanForm" + i + "Unlocked");
			if(HanFormsCharactersUnlocked[i] == 0)
				HanFormsCharactersButtons[i].sprite = HanFormsBlocoLockedImgs[i];
			if(HanFormsCharactersUnlocked[i] == 1){
				HanFormsCharactersButtons[i].sprite = HanFormsBlocoUnlockedImgs[i];
				HanFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < MiraiFormsCharactersUnlocked.Length; i++){
			MiraiFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterMiraiForm" + i + "Unlocked");
			if(MiraiFormsCharactersUnlocked[i] == 0)
				MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoLockedImgs[i];
			if(MiraiFormsCharactersUnlocked[i] == 1){
				MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoUnlockedImgs[i];
				MiraiFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < TenkoFormsCharactersUnlocked.Length; i++){
			TenkoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterTenkoForm" + i + "Unlocked");
			if(TenkoFormsCharactersUnlocked[i] == 0)
				TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoLockedImgs[i];
			if(TenkoFormsCharactersUnlocked[i] == 1){
				TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoUnlockedImgs[i];
				TenkoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < FuriFormsCharactersUnlocked.Length; i++){
			FuriFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterFuriForm" + i + "Unlocked");
			if(FuriFormsCharactersUnlocked[i] == 0)
				FuriFormsCharactersButtons[i].sprite = FuriFormsBlocoLockedImgs[i];
			if(FuriFormsCharactersUnlocked[i] == 1){
				FuriFormsCharactersButtons[i].sprite = FuriFormsBlocoUnlockedImgs[i];
				FuriFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < KuroFormsCharactersUnlocked.Length; i++){
			KuroFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterKuroForm" + i + "Unlocked");
			if(KuroFormsCharactersUnlocked[i] == 0)
				KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoLockedImgs[i];
			if(KuroFormsCharactersUnlocked[i] == 1){
				KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoUnlockedImgs[i];
				KuroFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < GettoFormsCharactersUnlocked.Length; i++){
			GettoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterGettoForm" + i + "Unlocked");
			if(GettoFormsCharactersUnlocked[i] == 0)
				GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoLockedImgs[i];
			if(GettoFormsCharactersUnlocked[i] == 1){
				GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoUnlockedImgs[i];
				GettoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < BrowFormsCharactersUnlocked.Length; i++){
			BrowFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterBrowForm" + i + "Unlocked");
			if(BrowFormsCharactersUnlocked[i] == 0)
				BrowFormsCharactersButtons[i].sprite = BrowFormsBlocoLockedImgs[i];
			if(BrowFormsCharactersUnlocked[i] == 1){
				BrowFormsCharactersButtons[i].sprite = BrowFormsBlocoUnlockedImgs[i];
				BrowFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < GojiFormsCharactersUnlocked.Length; i++){
			GojiFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterGojiForm" + i + "Unlocked");
			if(GojiFormsCharactersUnlocked[i] == 0)
				GojiFormsCharactersButtons[i].sprite = GojiFormsBlocoLockedImgs[i];
			if(GojiFormsCharactersUnlocked[i] == 1){
				GojiFormsCharactersButtons[i].sprite = GojiFormsBlocoUnlockedImgs[i];
				GojiFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < JinFormsCharactersUnlocked.Length; i++){
			JinFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterJinForm" + i + "Unlocked");
			if(JinFormsCharactersUnlocked[i] == 0)
				JinFormsCharactersButtons[i].sprite = JinFormsBlocoLockedImgs[i];
			if(JinFormsCharactersUnlocked[i] == 1){
				JinFormsCharactersButtons[i].sprite = JinFormsBlocoUnlockedImgs[i];
				JinFormsBlocoPrice[i].active = false;
			}
		}
	}
	/// <summary>
	/// On each physics step this counts the click timer down and repaints every roster from
	/// PlayerPrefs, the same as Start except that slot 1 and the first panel are not set up again.
	/// Because the unlock methods only write keys, a purchase shows up here on the next step.
	/// </summary>
	public virtual void  FixedUpdate (){
		if(clickbuttonTimer > 0)
			clickbuttonTimer -= Time.deltaTime;
		if(clickbuttonTimer < 0)
			clickbuttonTimer = 0;
		// Power is not re-read here, so a change to the "Power" key from outside reaches this
		// component only when Start runs again.
		for(int i = 2; i < CharactersUnlocked.Length; i++){
			CharactersUnlocked[i] = PlayerPrefs.GetInt("Character" + i + "Unlocked");
			if(CharactersUnlocked[i] == 0)
				CharactersButtons[i].sprite = BlocoLockedImgs[i];
			if(CharactersUnlocked[i] == 1){
				CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
				BlocoPrice[i].active = false;
			}
		}
		// Kugo and Verge again accept flag values 1 to 4 as unlocked, the same as in Start.
		for(int i = 1; i < KugoFormsCharactersUnlocked.Length; i++){
			KugoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterKugoForm" + i + "Unlocked");
			if(KugoFormsCharactersUnlocked[i] == 0)
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoLockedImgs[i];
			if(KugoFormsCharactersUnlocked[i] == 1){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			if(KugoFormsCharactersUnlocked[i] == 2){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			if(KugoFormsCharactersUnlocked[i] == 3){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
			if(KugoFormsCharactersUnlocked[i] == 4){
				KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
				KugoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < VergeFormsCharactersUnlocked.Length; i++){
			VergeFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterVergeForm" + i + "Unlocked");
			if(VergeFormsCharactersUnlocked[i] == 0)
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoLockedImgs[i];
			if(VergeFormsCharactersUnlocked[i] == 1){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 2){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 3){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
			if(VergeFormsCharactersUnlocked[i] == 4){
				VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
				VergeFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < HanFormsCharactersUnlocked.Length; i++){
			HanFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterHanForm" + i + "Unlocked");
			if(HanFormsCharactersUnlocked[i] == 0)
				HanFormsCharactersButtons[i].sprite = HanFormsBlocoLockedImgs[i];
			if(HanFormsCharactersUnlocked[i] == 1){
				HanFormsCharactersButtons[i].sprite = HanFormsBlocoUnlockedImgs[i];
				HanFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < MiraiFormsCharactersUnlocked.Length; i++){
			MiraiFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterMiraiForm" + i + "Unlocked");
			if(MiraiFormsCharactersUnlocked[i] == 0)
				MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoLockedImgs[i];
			if(MiraiFormsCharactersUnlocked[i] == 1){
				MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoUnlockedImgs[i];
				MiraiFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < TenkoFormsCharactersUnlocked.Length; i++){
			TenkoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterTenkoForm" + i + "Unlocked");
			if(TenkoFormsCharactersUnlocked[i] == 0)
				TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoLockedImgs[i];
			if(TenkoFormsCharactersUnlocked[i] == 1){
				TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoUnlockedImgs[i];
				TenkoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < FuriFormsCharactersUnlocked.Length; i++){
			FuriFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterFuriForm" + i + "Unlocked");
			if(FuriFormsCharactersUnlocked[i] == 0)
				FuriFormsCharactersButtons[i].sprite = FuriFormsBlocoLockedImgs[i];
			if(FuriFormsCharactersUnlocked[i] == 1){
				FuriFormsCharactersButtons[i].sprite = FuriFormsBlocoUnlockedImgs[i];
				FuriFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < KuroFormsCharactersUnlocked.Length; i++){
			KuroFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterKuroForm" + i + "Unlocked");
			if(KuroFormsCharactersUnlocked[i] == 0)
				KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoLockedImgs[i];
			if(KuroFormsCharactersUnlocked[i] == 1){
				KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoUnlockedImgs[i];
				KuroFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < GettoFormsCharactersUnlocked.Length; i++){
			GettoFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterGettoForm" + i + "Unlocked");
			if(GettoFormsCharactersUnlocked[i] == 0)
				GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoLockedImgs[i];
			if(GettoFormsCharactersUnlocked[i] == 1){
				GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoUnlockedImgs[i];
				GettoFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < BrowFormsCharactersUnlocked.Length; i++){
			BrowFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterBrowForm" + i + "Unlocked");
			if(BrowFormsCharactersUnlocked[i] == 0)
				BrowFormsCharactersButtons[i].sprite = BrowFormsBlocoLockedImgs[i];
			if(BrowFormsCharactersUnlocked[i] == 1){
				BrowFormsCharactersButtons[i].sprite = BrowFormsBlocoUnlockedImgs[i];
				BrowFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < GojiFormsCharactersUnlocked.Length; i++){
			GojiFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterGojiForm" + i + "Unlocked");
			if(GojiFormsCharactersUnlocked[i] == 0)
				GojiFormsCharactersButtons[i].sprite = GojiFormsBlocoLockedImgs[i];
			if(GojiFormsCharactersUnlocked[i] == 1){
				GojiFormsCharactersButtons[i].sprite = GojiFormsBlocoUnlockedImgs[i];
				GojiFormsBlocoPrice[i].active = false;
			}
		}
		for(int i = 1; i < JinFormsCharactersUnlocked.Length; i++){
			JinFormsCharactersUnlocked[i] = PlayerPrefs.GetInt("CharacterJinForm" + i + "Unlocked");
			if(JinFormsCharactersUnlocked[i] == 0)
				JinFormsCharactersButtons[i].sprite = JinFormsBlocoLockedImgs[i];
			if(JinFormsCharactersUnlocked[i] == 1){
				JinFormsCharactersButtons[i].sprite = JinFormsBlocoUnlockedImgs[i];
				JinFormsBlocoPrice[i].active = false;
			}
		}
	}
	/// <summary>
	/// Shows main panel `character` and hides the previous one, then hides entries 1 to 5 of every
	/// form panel array, so each of those arrays needs at least 6 entries. For example, with
	/// selected = 1, SelectChar(3) hides panel 1, sets selected to 3 and shows panel 3. Clicks are
	/// ignored while the timer is above 0.
	/// </summary>
	public virtual void  SelectChar ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			// The old panel is hidden before selected is reassigned, because the old index is lost
			// after the assignment. If character equals selected, the panel is hidden and shown
			// again and ends visible.
			CharUnlockCanvas[selected].active = false;
			selected = character;
			CharUnlockCanvas[character].active = true;
			// Entry 0 and entries from 6 up are left alone here, and the form "selected" fields
			// keep their values even though their panels may now be hidden.
			for(int i = 1; i < 6; i++){
				KugoFormsCharUnlockCanvas[i].active = false;
				VergeFormsCharUnlockCanvas[i].active = false;
				HanFormsCharUnlockCanvas[i].active = false;
				MiraiFormsCharUnlockCanvas[i].active = false;
				TenkoFormsCharUnlockCanvas[i].active = false;
				FuriFormsCharUnlockCanvas[i].active = false;
				KuroFormsCharUnlockCanvas[i].active = false;
				GettoFormsCharUnlockCanvas[i].active = false;
				BrowFormsCharUnlockCanvas[i].active = false;
				GojiFormsCharUnlockCanvas[i].active = false;
				JinFormsCharUnlockCanvas[i].active = false;
			}
		}
	}
	/// <summary>
	/// Form select handlers hide the form panel each character shows and the selected
	/// main-character panel, swap the visible form panel and then hide a range of main-character
	/// panels. The loop bound grows per character: 10, 15, 22, 23, 24, 25, 26. CharUnlockCanvas
	/// must be at least that long for each handler used.
	/// </summary>
	public virtual void  SelectCharKugo ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			// The form selections start at 0 unless set in the Inspector. So the first click hides
			// entry 0 of every form canvas array, which must therefore exist.
			HideSelectedFormPanels();
			// The hide comes before the reassignment, as in SelectChar; choosing the same form
			// twice leaves it visible.
			KugoFormsCharUnlockCanvas[kugoselected].active = false;
			kugoselected = character;
			KugoFormsCharUnlockCanvas[character].active = true;
			// selected is not changed, so the next SelectChar starts by hiding this same index
			// again.
			CharUnlockCanvas[selected].active = false;
			// Bound 10 hides panels 1 to 9, which includes slot 1, the slot the Kugo form unlock
			// checks.
			for(int i = 1; i < 10; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharVerge ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			VergeFormsCharUnlockCanvas[vergeselected].active = false;
			vergeselected = character;
			VergeFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Panels 1 to 9 include slot 2, which gates the Verge forms.
			for(int i = 1; i < 10; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharHan ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			HanFormsCharUnlockCanvas[hanselected].active = false;
			hanselected = character;
			HanFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Slot 3, which gates the Han forms, falls inside panels 1 to 9.
			for(int i = 1; i < 10; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharMirai ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			MiraiFormsCharUnlockCanvas[miraiselected].active = false;
			miraiselected = character;
			MiraiFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Slot 4, which gates the Mirai forms, falls inside panels 1 to 9.
			for(int i = 1; i < 10; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharTenko ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			TenkoFormsCharUnlockCanvas[tenkoselected].active = false;
			tenkoselected = character;
			TenkoFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Slot 5, which gates the Tenko forms, falls inside panels 1 to 9.
			for(int i = 1; i < 10; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharFuri ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			FuriFormsCharUnlockCanvas[Furiselected].active = false;
			Furiselected = character;
			FuriFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 15 hides panels 1 to 14, reaching slot 14, which UnlockCharacterFuriForm
			// checks.
			for(int i = 1; i < 15; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharKuro ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			KuroFormsCharUnlockCanvas[Kuroselected].active = false;
			Kuroselected = character;
			KuroFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 22 reaches slot 21, which gates the Kuro forms.
			for(int i = 1; i < 22; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharGetto ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			GettoFormsCharUnlockCanvas[Gettoselected].active = false;
			Gettoselected = character;
			GettoFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 23 reaches slot 22, which gates the Getto forms.
			for(int i = 1; i < 23; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharBrow ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			BrowFormsCharUnlockCanvas[Browselected].active = false;
			Browselected = character;
			BrowFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 24 reaches slot 23, which gates the Brow forms.
			for(int i = 1; i < 24; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharGoji ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			GojiFormsCharUnlockCanvas[Gojiselected].active = false;
			Gojiselected = character;
			GojiFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 25 reaches slot 24, which gates the Goji forms.
			for(int i = 1; i < 25; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	public virtual void  SelectCharJin ( int character  ){
		if(clickbuttonTimer == 0){
			clickbuttonTimer = 0.25f;
			HideSelectedFormPanels();
			JinFormsCharUnlockCanvas[Jinselected].active = false;
			Jinselected = character;
			JinFormsCharUnlockCanvas[character].active = true;
			CharUnlockCanvas[selected].active = false;
			// Bound 26 reaches slot 25, which gates the Jin forms, so CharUnlockCanvas needs at
			// least 26 entries for this handler.
			for(int i = 1; i < 26; i++)
				CharUnlockCanvas[i].active = false;
		}
	}
	/// <summary>
	/// Hides the panel at the current selection index in each of the eleven form rosters, so after
	/// a handler shows its new panel, no other tracked form panel stays visible. Each selection
	/// index must be valid for its array or the lookup throws.
	/// </summary>
	void HideSelectedFormPanels (){
		KugoFormsCharUnlockCanvas[kugoselected].active = false;
		VergeFormsCharUnlockCanvas[vergeselected].active = false;
		HanFormsCharUnlockCanvas[hanselected].active = false;
		MiraiFormsCharUnlockCanvas[miraiselected].active = false;
		TenkoFormsCharUnlockCanvas[tenkoselected].active = false;
		FuriFormsCharUnlockCanvas[Furiselected].active = false;
		KuroFormsCharUnlockCanvas[Kuroselected].active = false;
		GettoFormsCharUnlockCanvas[Gettoselected].active = false;
		BrowFormsCharUnlockCanvas[Browselected].active = false;
		GojiFormsCharUnlockCanvas[Gojiselected].active = false;
		JinFormsCharUnlockCanvas[Jinselected].active = false;
	}
	/// <summary>
	/// Gated by the click timer. If Power covers UnlockCharPrice[CharNumber] (an equal amount is
	/// enough), it deducts the price, saves Power, writes "Character{CharNumber}Unlocked" = 1 and
	/// plays the purchase sound. For example, Power 500 with price 300 leaves 200. The button
	/// sprite changes on the next FixedUpdate.
	/// </summary>
	public virtual void  UnlockCharacters ( int CharNumber  ){
		if(clickbuttonTimer == 0){
			// The timer is set before the price check, so a click rejected for lack of Power also
			// blocks clicks for 0.25 s.
			clickbuttonTimer = 0.25f;
			if(Power >= UnlockCharPrice[CharNumber]){
				Power -= UnlockCharPrice[CharNumber];
				PlayerPrefs.SetInt("Power",Power);
				PlayerPrefs.SetInt("Character" + CharNumber + "Unlocked",1);
				PurChaseAudio.Play();
			}
		}
	}
	/// <summary>
	/// Needs slot 1 unlocked and enough Power; this path does not read or set the click timer. For
	/// example, Power 100 against a price of 100 passes and leaves 0.
	/// </summary>
	public virtual void  UnlockCharacterKugoForm ( int CharNumber  ){
		// CharactersUnlocked is refreshed every FixedUpdate, so a main character bought through
		// UnlockCharacters allows its form purchases from the next physics step on.
		if(CharactersUnlocked[1] == 1 && Power >= KugoFormsUnlockCharPrice[CharNumber]){
			Power -= KugoFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			// The form key uses the same numbering as the Start loop, for example CharNumber 3
			// writes "CharacterKugoForm3Unlocked".
			PlayerPrefs.SetInt("CharacterKugoForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterVergeForm ( int CharNumber  ){
		// Gated on main slot 2.
		if(CharactersUnlocked[2] == 1 && Power >= VergeFormsUnlockCharPrice[CharNumber]){
			Power -= VergeFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterVergeForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterHanForm ( int CharNumber  ){
		// Gated on main slot 3.
		if(CharactersUnlocked[3] == 1 && Power >= HanFormsUnlockCharPrice[CharNumber]){
			Power -= HanFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterHanForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterMiraiForm ( int CharNumber  ){
		// Gated on main slot 4.
		if(CharactersUnlocked[4] == 1 && Power >= MiraiFormsUnlockCharPrice[CharNumber]){
			Power -= MiraiFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterMiraiForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterTenkoForm ( int CharNumber  ){
		// Gated on main slot 5, the last of the consecutive gate slots.
		if(CharactersUnlocked[5] == 1 && Power >= TenkoFormsUnlockCharPrice[CharNumber]){
			Power -= TenkoFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterTenkoForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterFuriForm ( int CharNumber  ){
		// Gated on main slot 14; the remaining form rosters use slots 21 to 25 in order.
		if(CharactersUnlocked[14] == 1 && Power >= FuriFormsUnlockCharPrice[CharNumber]){
			Power -= FuriFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterFuriForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterKuroForm ( int CharNumber  ){
		// Gated on main slot 21.
		if(CharactersUnlocked[21] == 1 && Power >= KuroFormsUnlockCharPrice[CharNumber]){
			Power -= KuroFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterKuroForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterGettoForm ( int CharNumber  ){
		// Gated on main slot 22.
		if(CharactersUnlocked[22] == 1 && Power >= GettoFormsUnlockCharPrice[CharNumber]){
			Power -= GettoFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterGettoForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterBrowForm ( int CharNumber  ){
		// Gated on main slot 23.
		if(CharactersUnlocked[23] == 1 && Power >= BrowFormsUnlockCharPrice[CharNumber]){
			Power -= BrowFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterBrowForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterGojiForm ( int CharNumber  ){
		// Gated on main slot 24.
		if(CharactersUnlocked[24] == 1 && Power >= GojiFormsUnlockCharPrice[CharNumber]){
			Power -= GojiFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterGojiForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
	public virtual void  UnlockCharacterJinForm ( int CharNumber  ){
		// Gated on main slot 25, the highest index read, which sets the minimum length of
		// CharactersUnlocked.
		if(CharactersUnlocked[25] == 1 && Power >= JinFormsUnlockCharPrice[CharNumber]){
			Power -= JinFormsUnlockCharPrice[CharNumber];
			PlayerPrefs.SetInt("Power",Power);
			PlayerPrefs.SetInt("CharacterJinForm" + CharNumber + "Unlocked",1);
			PurChaseAudio.Play();
		}
	}
}
