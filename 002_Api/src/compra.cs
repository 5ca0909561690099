/*
 * Turns one button press into an in-app purchase request. The inspector-set Select picks a
 * character and Form picks its variant. PressButton checks them in a fixed chain of ifs and calls
 * the matching IAPManager purchase method on the iapmaneger object. At most one method runs per
 * press, and any pair with no branch does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class compra : MonoBehaviour
{
    // Start is called before the first frame update
    public int Select;
    /// <summary>
    /// Variant index, read only for characters that have variants: Select 1 takes 0–5, Select 2
    /// takes 0–4, Selects 23 and 24 take 0–2, and Selects 3, 4, 5, 14, 21, 22 and 25 take 0–1.
    /// </summary>
    public int Form;
    /// <summary>
    /// Must carry an IAPManager; each branch looks it up again with GetComponent at press time.
    /// </summary>
    public GameObject iapmaneger;
    
    void Start()
    {
        
    }
        

    // Update is called once per frame
    void Update()
    {
           
    }

    
    /// <summary>
    /// Meant to be called from a UI button. Example: Select 2 with Form 3 skips the Select 1 block,
    /// enters the Select 2 block and calls BuyCharVergeForm3. Select 2 with Form 5 enters the same
    /// block but matches no inner if, so nothing is bought.
    /// </summary>
    public void PressButton()
    {
        if (Select ==1)
        {
            if (Form == 0)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugo();
            }
        
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugoForm1();
            }

            if (Form == 2)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugoForm2();
            }

            if (Form == 3)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugoForm3();
            }

            if (Form == 4)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugoForm4();
            }

            if (Form == 5)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKugoForm5();
            }
        }
        // Verge has no Form 5 branch, unlike Kugo above.
        if (Select == 2)
        {
            if (Form == 0)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharVerge();
            }

            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharVergeForm1();
            }

            if (Form == 2)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharVergeForm2();
            }

            if (Form == 3)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharVergeForm3();
            }

            if (Form == 4)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharVergeForm4();
            }
        }
        // Selects 3, 4 and 5 each have a base purchase for Form 0 and one extra variant for Form
        // 1.
        if (Select == 3)
        {
            if (Form == 0)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharHan();
            }
        
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharHanForm1();
            }
        }
        if (Select == 4)
        {
            if (Form == 0)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharMirai();
            }
        
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharMiraiForm1();
            }
        }
        if (Select == 5)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharTenko();
        }

            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharTenkoForm1();
            }
        }
        // Selects 6 through 13 ignore Form entirely and buy the base character, whatever variant
        // index is set.
        if (Select == 6)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharPiko();
        }
        if (Select == 7)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKiri();
        }
        if (Select == 8)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharTen();
        }
        if (Select == 9)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharSennin();
        }
        if (Select == 10)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharMabu();
        }
        if (Select == 11)
        {     
                iapmaneger.GetComponent<IAPManager>().BuyCharVida();
        }
        if (Select == 12)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharCyen();
        }
        if (Select == 13)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharAzulla();
        }
        // Furi returns to Form-dependent dispatch; Form 2 or higher buys nothing here.
        if (Select == 14)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharFuri();
        }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharFuriForm1();
            }
        }
        // Selects 15 through 20 again ignore Form.
        if (Select == 15)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharFu();
        }
        if (Select == 16)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharTori();
        }
        if (Select == 17)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKyba();
        }
        if (Select == 18)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKari();
        }
        if (Select == 19)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKaoru();
        }
        if (Select == 20)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharMazu();
        }
        // Kuro and Getto follow the same two-variant pattern as Furi.
        if (Select == 21)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharKuro();
        }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharKuroForm1();
            }
        }
        if (Select == 22)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharGetto();
        }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharGettoForm1();
            }
        }
        // Brow and Goji below each accept three variants, Form 0 to 2.
        if (Select == 23)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharBrow();
        }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharBrowForm1();
            }
            if (Form == 2)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharBrowForm2();
            }
        }
        if (Select == 24)
        {
            if (Form == 0) { 
            iapmaneger.GetComponent<IAPManager>().BuyCharGoji();
        }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharGojiForm1();
            }
            if (Form == 2)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharGojiForm2();
            }
        }
        // Select 25 is the last handled value; 0, negatives and anything above 25 match no block.
        if (Select == 25)
        {
            if (Form == 0)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharJin();
            }
            if (Form == 1)
            {
                iapmaneger.GetComponent<IAPManager>().BuyCharJinForm1();
            }
        }
    }
}
