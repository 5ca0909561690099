/*
 * Button handler that buys a character with no variant choice. PressButton compares the
 * inspector-set Select against 1 to 19 and calls the matching IAPManager method on iapmaneger. For
 * those values it buys the same item compra buys for that Select with Form 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class compra1 : MonoBehaviour
{
    // Start is called before the first frame update
    public int Select;
    /// <summary>
    /// Must hold an IAPManager. It is fetched with GetComponent only inside the matching branch, so
    /// a Select with no branch never touches it.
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
    /// Example: Select 14 calls BuyCharFuri, the base purchase, even though compra offers a Form 1
    /// variant for that character.
    /// </summary>
    public void PressButton()
    {
        if (Select == 1)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKugo();
        }
        if (Select == 2)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharVerge();
        }
        if (Select == 3)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharHan();
        }
        if (Select == 4)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharMirai();
        }
        if (Select == 5)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharTenko();
        }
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
        if (Select == 14)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharFuri();
        }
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
        // Highest handled value; 20 through 25, which compra supports, and any other number do
        // nothing.
        if (Select == 19)
        {
            iapmaneger.GetComponent<IAPManager>().BuyCharKaoru();
        }
        
    }
}
