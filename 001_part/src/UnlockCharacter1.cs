/// <summary>
/// Runs a character purchase screen from unlock flags saved in PlayerPrefs. Start marks slot 1 as
/// owned, opens its panel, loads the saved Power balance and paints the buttons of slots 2 and up.
/// FixedUpdate repeats that painting every physics step, so a purchase made by UnlockCharacters
/// shows up one step later. All arrays are indexed by the same slot number.
/// </summary>
[System.Serializable]
public class UnlockCharacter1 : UnityEngine.MonoBehaviour
{
    public int Power = 0;
    public int selected = 0;

    public UnityEngine.Sprite[] BlocoLockedImgs;
    public UnityEngine.Sprite[] BlocoUnlockedImgs;
    public UnityEngine.UI.Image[] CharactersButtons;
    public int[] UnlockCharPrice;
    public UnityEngine.GameObject[] BlocoPrice;
    public int[] CharactersUnlocked;
    public UnityEngine.GameObject[] CharUnlockCanvas;
    public UnityEngine.AudioSource PurChaseAudio;

    public UnlockCharacter1() {}

    public virtual void Start()
    {
        PurChaseAudio = GetComponent<UnityEngine.AudioSource>();
        // Slot 1 is forced owned, both in memory and in the saved flag, so the loops below start
        // at 2.
        CharactersUnlocked[1] = 1;
        selected = 1;
        CharUnlockCanvas[selected].active = true;
        
        UnityEngine.PlayerPrefs.SetInt("Character1Unlocked", 1);
        
        Power = UnityEngine.PlayerPrefs.GetInt("Power");
        
        for (var i = 2; i < CharactersUnlocked.Length; i++)
        {
            // A missing key reads as 0, so a slot never bought shows the locked sprite; any other
            // value but 1 leaves the button as it was.
            CharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("Character"+i+"Unlocked");
            
            if (CharactersUnlocked[i]== 0)
                CharactersButtons[i].sprite = BlocoLockedImgs[i];
            
            if (CharactersUnlocked[i]== 1)
            {
                CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
                BlocoPrice[i].active = false;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        for (var i = 2; i < CharactersUnlocked.Length; i++)
        {		
            CharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("Character"+i+"Unlocked");
            
            if (CharactersUnlocked[i]== 0)
                CharactersButtons[i].sprite = BlocoLockedImgs[i];
            
            if (CharactersUnlocked[i]== 1)
            {
                CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
                BlocoPrice[i].active = false;
            }
        }
    }

    public virtual void SelectChar(int character)
    {
        CharUnlockCanvas[selected].active = false;
        selected = character;
        CharUnlockCanvas[character].active = true;
    }

    public virtual void UnlockCharacters(int CharNumber)
    {
        // With Power 500 and a price of 300, the balance becomes 200 and is saved along with the
        // slot's flag.
        if (Power >= UnlockCharPrice[CharNumber])
        {
            Power -= UnlockCharPrice[CharNumber];
            UnityEngine.PlayerPrefs.SetInt("Power", Power);
            UnityEngine.PlayerPrefs.SetInt("Character"+CharNumber+"Unlocked",1);
            PurChaseAudio.Play();
        }	
    }
}
