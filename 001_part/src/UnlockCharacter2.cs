/// <summary>
/// Runs a purchase screen for base characters and for the forms of seven character families,
/// keeping buttons in sync with unlock flags and a Power balance saved in PlayerPrefs. Start sets
/// slot 1 as owned and paints every button once; FixedUpdate repaints them each physics step, so
/// flags written by the unlock methods show up one step later. The select methods switch which
/// panel is shown: either one main panel, tracked by selected, or one form panel, tracked per
/// family. A shared clickbuttonTimer, armed to 0.25 s by each select and by UnlockCharacters,
/// ignores clicks until FixedUpdate has counted it back to exactly 0.
/// </summary>
[System.Serializable]
public class UnlockCharacter2 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Read once in Start; every unlock method subtracts from this copy and writes it back under
    /// the "Power" key.
    /// </summary>
    public int Power = 0;
    /// <summary>
    /// Index into CharUnlockCanvas of the main panel currently shown; Start sets it to 1 and only
    /// SelectChar changes it.
    /// </summary>
    public int selected = 0;

    public UnityEngine.Sprite[] BlocoLockedImgs;
    public UnityEngine.Sprite[] BlocoUnlockedImgs;
    public UnityEngine.UI.Image[] CharactersButtons;
    public int[] UnlockCharPrice;
    public UnityEngine.GameObject[] BlocoPrice;
    public int[] CharactersUnlocked;
    public UnityEngine.GameObject[] CharUnlockCanvas;
	
	
	/// <summary>
	/// Each family from here to Getto has the same seven members, all indexed by form number: the
	/// index of its open panel, its buttons, locked and unlocked sprites, prices, price objects,
	/// saved flags and panels. Flags are saved under "Character" + family + "Form" + number +
	/// "Unlocked".
	/// </summary>
	public int kugoselected = 0;
    public UnityEngine.UI.Image[] KugoFormsCharactersButtons;
	public UnityEngine.Sprite[] KugoFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] KugoFormsBlocoUnlockedImgs;
    public int[] KugoFormsUnlockCharPrice;
    public UnityEngine.GameObject[] KugoFormsBlocoPrice;
    public int[] KugoFormsCharactersUnlocked;
    public UnityEngine.GameObject[] KugoFormsCharUnlockCanvas;
	
	
	
	
	public int vergeselected = 0;
	public UnityEngine.UI.Image[] VergeFormsCharactersButtons;
    public UnityEngine.Sprite[] VergeFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] VergeFormsBlocoUnlockedImgs;
    public int[] VergeFormsUnlockCharPrice;
    public UnityEngine.GameObject[] VergeFormsBlocoPrice;
    public int[] VergeFormsCharactersUnlocked;
    public UnityEngine.GameObject[] VergeFormsCharUnlockCanvas;
	
	
	public int hanselected = 0;
	public UnityEngine.UI.Image[] HanFormsCharactersButtons;
    public UnityEngine.Sprite[] HanFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] HanFormsBlocoUnlockedImgs;
    public int[] HanFormsUnlockCharPrice;
    public UnityEngine.GameObject[] HanFormsBlocoPrice;
    public int[] HanFormsCharactersUnlocked;
    public UnityEngine.GameObject[] HanFormsCharUnlockCanvas;
	
	
	public int miraiselected = 0;
    public UnityEngine.UI.Image[] MiraiFormsCharactersButtons;
	public UnityEngine.Sprite[] MiraiFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] MiraiFormsBlocoUnlockedImgs;
    public int[] MiraiFormsUnlockCharPrice;
    public UnityEngine.GameObject[] MiraiFormsBlocoPrice;
    public int[] MiraiFormsCharactersUnlocked;
    public UnityEngine.GameObject[] MiraiFormsCharUnlockCanvas;
	
	public int tenkoselected = 0;
	public UnityEngine.UI.Image[] TenkoFormsCharactersButtons;
	public UnityEngine.Sprite[] TenkoFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] TenkoFormsBlocoUnlockedImgs;
    public int[] TenkoFormsUnlockCharPrice;
    public UnityEngine.GameObject[] TenkoFormsBlocoPrice;
    public int[] TenkoFormsCharactersUnlocked;
    public UnityEngine.GameObject[] TenkoFormsCharUnlockCanvas;
	
	public int Kuroselected = 0;
	public UnityEngine.UI.Image[] KuroFormsCharactersButtons;
	public UnityEngine.Sprite[] KuroFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] KuroFormsBlocoUnlockedImgs;
    public int[] KuroFormsUnlockCharPrice;
    public UnityEngine.GameObject[] KuroFormsBlocoPrice;
    public int[] KuroFormsCharactersUnlocked;
    public UnityEngine.GameObject[] KuroFormsCharUnlockCanvas;
	
	
	public int Gettoselected = 0;
	public UnityEngine.UI.Image[] GettoFormsCharactersButtons;
	public UnityEngine.Sprite[] GettoFormsBlocoLockedImgs;
    public UnityEngine.Sprite[] GettoFormsBlocoUnlockedImgs;
    public int[] GettoFormsUnlockCharPrice;
    public UnityEngine.GameObject[] GettoFormsBlocoPrice;
    public int[] GettoFormsCharactersUnlocked;
    public UnityEngine.GameObject[] GettoFormsCharUnlockCanvas;
	
    public UnityEngine.AudioSource PurChaseAudio;
    
    /// <summary>
    /// Seconds before another click is accepted; the select methods and UnlockCharacters act only
    /// when it equals 0, then set it to 0.25, and FixedUpdate counts it down.
    /// </summary>
    public float clickbuttonTimer;

    public UnlockCharacter2() {}

    public virtual void Start()
    {
        PurChaseAudio = GetComponent<UnityEngine.AudioSource>();
        // Slot 1 is forced owned in memory and in the saved flag, so the main loop starts at 2;
        // this also makes the Kugo form gate in UnlockCharacterKugoForm always pass.
        CharactersUnlocked[1] = 1;
        selected = 1;
        CharUnlockCanvas[selected].active = true;
        
        UnityEngine.PlayerPrefs.SetInt("Character1Unlocked", 1);
        
        // Power is loaded only here; later changes to the saved value are not read back.
        Power = UnityEngine.PlayerPrefs.GetInt("Power");
        
        for (var i = 2; i < CharactersUnlocked.Length; i++)
        {
            // A missing key reads as 0, so a slot never bought shows the locked sprite and keeps
            // its price object.
            CharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("Character"+i+"Unlocked");
            
            if (CharactersUnlocked[i]== 0)
                CharactersButtons[i].sprite = BlocoLockedImgs[i];
            
            if (CharactersUnlocked[i]== 1)
            {
                CharactersButtons[i].sprite = BlocoUnlockedImgs[i];
                // The price object is hidden here but never re-shown by this class, even if the
                // flag later reads 0.
                BlocoPrice[i].active = false;
            }
        }
    	
    	// Form loops start at 1, so form 0 of each family is never painted.
    	for (var i = 1; i < KugoFormsCharactersUnlocked.Length; i++)
        {
            KugoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterKugoForm"+i+"Unlocked");
            
            if (KugoFormsCharactersUnlocked[i]== 0)
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoLockedImgs[i];
        
            if (KugoFormsCharactersUnlocked[i]== 1)
            {
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
                KugoFormsBlocoPrice[i].active = false;
            }
    		
    		// Kugo and Verge also treat a saved 2 as unlocked, whereas the other families leave
    		// the button unchanged for any value but 0 or 1; the unlock methods in this class
    		// write only 1.
    		if (KugoFormsCharactersUnlocked[i]== 2)
            {
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
                KugoFormsBlocoPrice[i].active = false;
            }
    	}
    	
    	
    	for (var i = 1; i < VergeFormsCharactersUnlocked.Length; i++)
        {
            VergeFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterVergeForm"+i+"Unlocked");
            
            if (VergeFormsCharactersUnlocked[i]== 0)
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoLockedImgs[i];
            
            if (VergeFormsCharactersUnlocked[i]== 1)
            {
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
                VergeFormsBlocoPrice[i].active = false;
            }
    		
    		if (VergeFormsCharactersUnlocked[i]== 2)
            {
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
                VergeFormsBlocoPrice[i].active = false;
            }
        }
    	
    	
    	// Han, Mirai, Tenko, Kuro and Getto repeat the same pattern with their own arrays and key
    	// names, recognising only 0 and 1.
    	for (var i = 1; i < HanFormsCharactersUnlocked.Length; i++)
        {
            HanFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterHanForm"+i+"Unlocked");
            
            if (HanFormsCharactersUnlocked[i]== 0)
                HanFormsCharactersButtons[i].sprite = HanFormsBlocoLockedImgs[i];
            
            if (HanFormsCharactersUnlocked[i]== 1)
            {
                HanFormsCharactersButtons[i].sprite = HanFormsBlocoUnlockedImgs[i];
                HanFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < MiraiFormsCharactersUnlocked.Length; i++)
        {
            MiraiFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterMiraiForm"+i+"Unlocked");
            
            if (MiraiFormsCharactersUnlocked[i]== 0)
                MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoLockedImgs[i];
            
            if (MiraiFormsCharactersUnlocked[i]== 1)
            {
                MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoUnlockedImgs[i];
                MiraiFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < TenkoFormsCharactersUnlocked.Length; i++)
        {
            TenkoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterTenkoForm"+i+"Unlocked");
            
            if (TenkoFormsCharactersUnlocked[i]== 0)
                TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoLockedImgs[i];
        
            if (TenkoFormsCharactersUnlocked[i]== 1)
            {
                TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoUnlockedImgs[i];
                TenkoFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < KuroFormsCharactersUnlocked.Length; i++)
        {
            KuroFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterKuroForm"+i+"Unlocked");
            
            if (KuroFormsCharactersUnlocked[i]== 0)
                KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoLockedImgs[i];
    		
            if (KuroFormsCharactersUnlocked[i]== 1)
            {
                KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoUnlockedImgs[i];
                KuroFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < GettoFormsCharactersUnlocked.Length; i++)
        {
            GettoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterGettoForm"+i+"Unlocked");
            
            if (GettoFormsCharactersUnlocked[i]== 0)
                GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoLockedImgs[i];
            
            if (GettoFormsCharactersUnlocked[i]== 1)
            {
                GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoUnlockedImgs[i];
                GettoFormsBlocoPrice[i].active = false;
            }
        }
    }

    public virtual void FixedUpdate()
    {
    	// FixedUpdate's Time.deltaTime is the fixed step, so with a 0.02 s step the 0.25 s timer
    	// reaches 0.01 after 12 steps and goes negative on the 13th.
    	if (clickbuttonTimer > 0)
    		clickbuttonTimer -= UnityEngine.Time.deltaTime;
    	
    	// The clamp is needed because the click checks compare for exactly 0; a timer left
    	// negative would stop decrementing and block every later click.
    	if (clickbuttonTimer < 0)
    		clickbuttonTimer = 0;
    	
        // Repainting each step is what makes a purchase visible: the unlock methods only write the
        // flag, and this loop swaps the sprite and hides the price on the next step.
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
    	
    	// These loops mirror the ones in Start, including the extra case for value 2 in Kugo and
    	// Verge, so a change to one set should be made to the other.
    	for (var i = 1; i < KugoFormsCharactersUnlocked.Length; i++)
        {		
            KugoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterKugoForm"+i+"Unlocked");
            
            if (KugoFormsCharactersUnlocked[i]== 0)
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoLockedImgs[i];
            
            if (KugoFormsCharactersUnlocked[i]== 1)
            {
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
                KugoFormsBlocoPrice[i].active = false;
            }
    		
    		if (KugoFormsCharactersUnlocked[i]== 2)
            {
                KugoFormsCharactersButtons[i].sprite = KugoFormsBlocoUnlockedImgs[i];
                KugoFormsBlocoPrice[i].active = false;
            }
        }
    	
    	
    	for (var i = 1; i < VergeFormsCharactersUnlocked.Length; i++)
        {		
            VergeFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterVergeForm"+i+"Unlocked");
            
            if (VergeFormsCharactersUnlocked[i]== 0)
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoLockedImgs[i];
            
            if (VergeFormsCharactersUnlocked[i]== 1)
            {
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
                VergeFormsBlocoPrice[i].active = false;
            }
    		
    		if (VergeFormsCharactersUnlocked[i]== 2)
            {
                VergeFormsCharactersButtons[i].sprite = VergeFormsBlocoUnlockedImgs[i];
                VergeFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < HanFormsCharactersUnlocked.Length; i++)
        {		
            HanFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterHanForm"+i+"Unlocked");
            
            if (HanFormsCharactersUnlocked[i]== 0)
                HanFormsCharactersButtons[i].sprite = HanFormsBlocoLockedImgs[i];
            
            if (HanFormsCharactersUnlocked[i]== 1)
            {
                HanFormsCharactersButtons[i].sprite = HanFormsBlocoUnlockedImgs[i];
                HanFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < MiraiFormsCharactersUnlocked.Length; i++)
        {		
            MiraiFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterMiraiForm"+i+"Unlocked");
            
            if (MiraiFormsCharactersUnlocked[i]== 0)
                MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoLockedImgs[i];
            
            if (MiraiFormsCharactersUnlocked[i]== 1)
            {
                MiraiFormsCharactersButtons[i].sprite = MiraiFormsBlocoUnlockedImgs[i];
                MiraiFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < TenkoFormsCharactersUnlocked.Length; i++)
        {		
            TenkoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterTenkoForm"+i+"Unlocked");
            
            if (TenkoFormsCharactersUnlocked[i]== 0)
                TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoLockedImgs[i];
            
            if (TenkoFormsCharactersUnlocked[i]== 1)
            {
                TenkoFormsCharactersButtons[i].sprite = TenkoFormsBlocoUnlockedImgs[i];
                TenkoFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < KuroFormsCharactersUnlocked.Length; i++)
        {		
            KuroFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterKuroForm"+i+"Unlocked");
            
            if (KuroFormsCharactersUnlocked[i]== 0)
                KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoLockedImgs[i];
            
            if (KuroFormsCharactersUnlocked[i]== 1)
            {
                KuroFormsCharactersButtons[i].sprite = KuroFormsBlocoUnlockedImgs[i];
                KuroFormsBlocoPrice[i].active = false;
            }
        }
    	
    	for (var i = 1; i < GettoFormsCharactersUnlocked.Length; i++)
        {		
            GettoFormsCharactersUnlocked[i] = UnityEngine.PlayerPrefs.GetInt("CharacterGettoForm"+i+"Unlocked");
            
            if (GettoFormsCharactersUnlocked[i]== 0)
                GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoLockedImgs[i];
            
            if (GettoFormsCharactersUnlocked[i]== 1)
            {
                GettoFormsCharactersButtons[i].sprite = GettoFormsBlocoUnlockedImgs[i];
                GettoFormsBlocoPrice[i].active = false;
            }
        }
    }

    public virtual void SelectChar(int character)
    {
    	// Clicks while the timer is still running are dropped entirely, not queued.
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		// Hides the previous main panel before recording the new one, so at most one main
    		// panel stays open through this method.
    		CharUnlockCanvas[selected].active = false;
    		selected = character;
    		CharUnlockCanvas[character].active = true;
    		
    		// Hides form panels 1 and 2 of every family, so each form panel array needs at least
    		// three entries; the families' selected indices are left as they were.
    		for (var i = 1; i < 3; i++)
    		{
    			KugoFormsCharUnlockCanvas[i].active = false;
    			VergeFormsCharUnlockCanvas[i].active = false;
    			HanFormsCharUnlockCanvas[i].active = false;
    			MiraiFormsCharUnlockCanvas[i].active = false;
    			TenkoFormsCharUnlockCanvas[i].active = false;
    			KuroFormsCharUnlockCanvas[i].active = false;
    			GettoFormsCharUnlockCanvas[i].active = false;
    		}
    	}
        
    }

    public virtual void SelectCharKugo(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		// Each family's previous selection starts at 0, so panel 0 of every family is hidden on
    		// the first click and must exist.
    		HideSelectedFormPanels();
    		// Hides the family's tracked panel, already hidden by HideSelectedFormPanels, then
    		// records and shows the chosen form.
    		KugoFormsCharUnlockCanvas[kugoselected].active = false;
    		kugoselected = character;
    		KugoFormsCharUnlockCanvas[character].active = true;
    		// Hides the main panel even when selected lies outside the loop range below; selected
    		// itself is not changed, so SelectChar later hides that index again.
    		CharUnlockCanvas[selected].active = false;
    		
    		// Hides main panels 1 to 9, so CharUnlockCanvas needs at least ten entries for this
    		// call to run.
    		for (var i = 1; i < 10; i++)
    			CharUnlockCanvas[i].active = false;
    	}
    }

    /// <summary>
    /// Same steps as SelectCharKugo but for Verge forms, tracked by vergeselected.
    /// </summary>
    public virtual void SelectCharVerge(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		VergeFormsCharUnlockCanvas[vergeselected].active = false;
    		vergeselected = character;
    		VergeFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		for (var i = 1; i < 10; i++)
    			CharUnlockCanvas[i].active = false;
    	}
    }

    /// <summary>
    /// Same steps for Han forms, tracked by hanselected.
    /// </summary>
    public virtual void SelectCharHan(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		HanFormsCharUnlockCanvas[hanselected].active = false;
    		hanselected = character;
    		HanFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		for (var i = 1; i < 10; i++)
    			CharUnlockCanvas[i].active = false;
    	}
    }

    /// <summary>
    /// Same steps for Mirai forms, tracked by miraiselected.
    /// </summary>
    public virtual void SelectCharMirai(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		MiraiFormsCharUnlockCanvas[miraiselected].active = false;
    		miraiselected = character;
    		MiraiFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		for (var i = 1; i < 10; i++)
    			CharUnlockCanvas[i].active = false;
    	}
    }

    /// <summary>
    /// Same steps for Tenko forms, tracked by tenkoselected.
    /// </summary>
    public virtual void SelectCharTenko(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		TenkoFormsCharUnlockCanvas[tenkoselected].active = false;
    		tenkoselected = character;
    		TenkoFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		for (var i = 1; i < 10; i++)
    			CharUnlockCanvas[i].active = false;
    	}	
    }

    /// <summary>
    /// Same steps for Kuro forms, tracked by Kuroselected, but clearing a wider range of main
    /// panels.
    /// </summary>
    public virtual void SelectCharKuro(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		KuroFormsCharUnlockCanvas[Kuroselected].active = false;
    		Kuroselected = character;
    		KuroFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		// Hides main panels 1 to 21, so CharUnlockCanvas needs at least 22 entries.
    		for (var i = 1; i < 22; i++)
    			CharUnlockCanvas[i].active = false;
    	}	
    }

    /// <summary>
    /// Same steps for Getto forms, tracked by Gettoselected.
    /// </summary>
    public virtual void SelectCharGetto(int character)
    {
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		HideSelectedFormPanels();
    		GettoFormsCharUnlockCanvas[Gettoselected].active = false;
    		Gettoselected = character;
    		GettoFormsCharUnlockCanvas[character].active = true;
    		CharUnlockCanvas[selected].active = false;
    	
    		// Hides main panels 1 to 22, so CharUnlockCanvas needs at least 23 entries.
    		for (var i = 1; i < 23; i++)
    			CharUnlockCanvas[i].active = false;
    	}
    }



    /// <summary>
    /// Closes the panel at each family's tracked index, so after any family select only the newly
    /// chosen form panel stays open among all families; the indices are not reset, and each caller
    /// updates only its own.
    /// </summary>
    private void HideSelectedFormPanels()
    {
        KugoFormsCharUnlockCanvas[kugoselected].active = false;
        VergeFormsCharUnlockCanvas[vergeselected].active = false;
        HanFormsCharUnlockCanvas[hanselected].active = false;
        MiraiFormsCharUnlockCanvas[miraiselected].active = false;
        TenkoFormsCharUnlockCanvas[tenkoselected].active = false;
        KuroFormsCharUnlockCanvas[Kuroselected].active = false;
        GettoFormsCharUnlockCanvas[Gettoselected].active = false;
    }

    public virtual void UnlockCharacters(int CharNumber)
    {
    	// The timer restarts on every accepted click, even when Power is too low to buy.
    	if (clickbuttonTimer == 0)
    	{
    		clickbuttonTimer = 0.25f;
    		// With Power 500 and a price of 300, Power becomes 200 and is saved; the new flag is
    		// painted by FixedUpdate on the next step.
    		if (Power >= UnlockCharPrice[CharNumber])
    		{
    			Power -= UnlockCharPrice[CharNumber];
    			UnityEngine.PlayerPrefs.SetInt("Power", Power);
    			UnityEngine.PlayerPrefs.SetInt("Character"+CharNumber+"Unlocked",1);
    			PurChaseAudio.Play();
    		}	
    	}
    }

    public virtual void UnlockCharacterKugoForm(int CharNumber)
    {
        // A form can be bought only when its base slot is owned; slot 1 is forced owned in Start,
        // so Kugo forms depend only on Power. Unlike UnlockCharacters, no click timer gates this
        // method or the other form unlocks.
        if (CharactersUnlocked[1] == 1)
        {
            if (Power >= KugoFormsUnlockCharPrice[CharNumber])
            {
                Power -= KugoFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                // Writes 1 under the Kugo form key that the Kugo loops in Start and FixedUpdate
                // read.
                UnityEngine.PlayerPrefs.SetInt("CharacterKugoForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterVergeForm(int CharNumber)
    {
        // Verge forms require base slot 2, whose flag FixedUpdate refreshes from PlayerPrefs each
        // step.
        if (CharactersUnlocked[2] == 1)
        {
            if (Power >= VergeFormsUnlockCharPrice[CharNumber])
            {
                Power -= VergeFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                UnityEngine.PlayerPrefs.SetInt("CharacterVergeForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterHanForm(int CharNumber)
    {
        // Han forms require base slot 3.
        if (CharactersUnlocked[3] == 1)
        {
            if (Power >= HanFormsUnlockCharPrice[CharNumber])
            {
                Power -= HanFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                UnityEngine.PlayerPrefs.SetInt("CharacterHanForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterMiraiForm(int CharNumber)
    {
        // Mirai forms require base slot 4.
        if (CharactersUnlocked[4] == 1)
        {
            if (Power >= MiraiFormsUnlockCharPrice[CharNumber])
            {
                Power -= MiraiFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                UnityEngine.PlayerPrefs.SetInt("CharacterMiraiForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterTenkoForm(int CharNumber)
    {
        // Tenko forms require base slot 5.
        if (CharactersUnlocked[5] == 1)
        {
            if (Power >= TenkoFormsUnlockCharPrice[CharNumber])
            {
                Power -= TenkoFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                UnityEngine.PlayerPrefs.SetInt("CharacterTenkoForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterKuroForm(int CharNumber)
    {
        // Kuro forms require base slot 21, so CharactersUnlocked needs at least 22 entries.
        if (CharactersUnlocked[21] == 1)
        {
            if (Power >= KuroFormsUnlockCharPrice[CharNumber])
            {
                Power -= KuroFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                UnityEngine.PlayerPrefs.SetInt("CharacterKuroForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }

    public virtual void UnlockCharacterGettoForm(int CharNumber)
    {
        // Getto forms require base slot 22, so CharactersUnlocked needs at least 23 entries.
        if (CharactersUnlocked[22] == 1)
        {
            if (Power >= GettoFormsUnlockCharPrice[CharNumber])
            {
                Power -= GettoFormsUnlockCharPrice[CharNumber];
                UnityEngine.PlayerPrefs.SetInt("Power", Power);
                // Written as 1, which the Getto loops show as unlocked.
                UnityEngine.PlayerPrefs.SetInt("CharacterGettoForm"+CharNumber+"Unlocked",1);
                PurChaseAudio.Play();
            }
        }
    }
}
