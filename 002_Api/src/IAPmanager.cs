/*
 * Sets up Unity IAP for a fixed catalogue of 48 products (25 characters, 21 character forms, a
 * consumable gold pack and a no-ads item) and turns completed character and form purchases into
 * PlayerPrefs unlock flags. On Start the component registers every ID with a ConfigurationBuilder
 * and passes itself to UnityPurchasing.Initialize as the IStoreListener. Initialization is
 * asynchronous: the store later calls OnInitialized, which saves the controller and extension
 * provider in static fields, or OnInitializeFailed, which only logs. Each public Buy method
 * forwards one ID to BuyProductID, which starts a purchase only once those static fields are set.
 * The store then reports the outcome through ProcessPurchase or OnPurchaseFailed.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

/// <summary>
/// Acts as the IStoreListener, so Unity IAP calls back into this one object for initialization
/// results and for every purchase outcome.
/// </summary>
public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so one controller is shared by every instance of the component and outlives a scene
    /// reload; it stays null until OnInitialized runs, and BuyProductID refuses to buy while it is
    /// null.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    /// <summary>
    /// Set together with the controller in OnInitialized and only read by IsInitialized, which
    /// needs both fields to be non-null.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    /// <summary>
    /// Store product IDs for the 25 base characters. The strings are registered with the builder
    /// and compared ordinally, so case matters, and each one must match the ID configured in the
    /// store. Because the fields are static and not const, changing one before InitializePurchasing
    /// changes which ID is registered.
    /// </summary>
    public static string CHAR_KUGO = "char_kugo"; //kugo
    public static string CHAR_VERGE = "char_verge"; //verge
    public static string CHAR_HAN = "char_han"; //han
    public static string CHAR_MIRAI = "char_mirai"; //mirai
    public static string CHAR_TENKO = "char_tenko"; //tenko
    public static string CHAR_PIKO = "char_piko"; //piko
    public static string CHAR_KIRI = "char_kiri"; //kiri
    public static string CHAR_TEN = "char_ten"; //ten
    public static string CHAR_SENNIN = "char_sennin"; //sennin
    public static string CHAR_MABU = "char_mabu"; //mabu
    public static string CHAR_VIDA = "char_vida"; //vida
    public static string CHAR_CYEN = "char_cyen"; //cyen
    public static string CHAR_AZULLA = "char_azulla"; //azulla
    public static string CHAR_FURI = "char_furi"; //furi
    public static string CHAR_FU = "char_fu"; //fu
    public static string CHAR_TORI = "char_tori"; //tori
    public static string CHAR_KYBA = "char_kyba"; //kyba
    public static string CHAR_KARI = "char_kari"; //kari
    public static string CHAR_KAORU = "char_kaoru"; //kaoru
    public static string CHAR_MAZU = "char_mazu"; //mazu
    public static string CHAR_KURO = "char_kuro"; //kuro
    public static string CHAR_GETTO = "char_getto"; //getto
    public static string CHAR_BROW = "char_brow"; //brow
    public static string CHAR_GOJI = "char_goji"; //goji
    public static string CHAR_JIN = "char_jin"; //jin

    /// <summary>
    /// Form product IDs, one group per character that has forms. The groups have different sizes:
    /// five for Kugo, four for Verge, three for Goji, two for Brow and one each for Han, Mirai,
    /// Tenko, Furi, Kuro, Getto and Jin, which makes 21 in all.
    /// </summary>
    public static string CHAR_KUGO_FORM1 = "char_kugo_form1";
    public static string CHAR_KUGO_FORM2 = "char_kugo_form2";
    public static string CHAR_KUGO_FORM3 = "char_kugo_form3";
    public static string CHAR_KUGO_FORM4 = "char_kugo_form4";
    public static string CHAR_KUGO_FORM5 = "char_kugo_form5";

    public static string CHAR_VERGE_FORM1 = "char_verge_form1";
    public static string CHAR_VERGE_FORM2 = "char_verge_form2";
    public static string CHAR_VERGE_FORM3 = "char_verge_form3";
    public static string CHAR_VERGE_FORM4 = "char_verge_form4";

    public static string CHAR_HAN_FORM1 = "char_han_form1";

    public static string CHAR_MIRAI_FORM1 = "char_mirai_form1";

    public static string CHAR_TENKO_FORM1 = "char_tenko_form1";

    public static string CHAR_FURI_FORM1 = "char_furi_form1";

    public static string CHAR_KURO_FORM1 = "char_kuro_form1";

    public static string CHAR_GETTO_FORM1 = "char_getto_form1";

    public static string CHAR_BROW_FORM1 = "char_brow_form1";
    public static string CHAR_BROW_FORM2 = "char_brow_form2";

    public static string CHAR_GOJI_FORM1 = "char_goji_form1"; //goji
    public static string CHAR_GOJI_FORM2 = "char_goji_form2"; //goji
    public static string CHAR_GOJI_FORM3 = "char_goji_form3"; //goji

    public static string CHAR_JIN_FORM1 = "char_jin_form1";

    /// <summary>
    /// The gold ID is the only product registered as Consumable; the no-ads ID is NonConsumable
    /// like the characters.
    /// </summary>
    public static string PRODUCT_100_GOLD = "gold100";
    public static string PRODUCT_NO_ADS = "noads";

    /// <summary>
    /// Points at whichever instance ran Awake most recently, so other code can call the Buy methods
    /// through IAPManager.Instance without a reference.
    /// </summary>
    public static IAPManager Instance { get; set; }

    /// <summary>
    /// Runs before Start, so Instance is already assigned by the time any Start method runs.
    /// </summary>
    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    private void Start()
    {
        // The static controller is non-null only after an earlier successful initialization. A
        // component created later, for example after a scene reload, therefore skips registering
        // the catalogue again.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    /// <summary>
    /// Public and guarded by IsInitialized, so it can be called again, for example to retry after
    /// OnInitializeFailed, without re-initializing a store that already works. Returning from it
    /// does not mean the store is ready, because the result arrives later through a callback.
    /// </summary>
    public void InitializePurchasing()
    {
        // Both static fields must already be set. If only Start's null check had passed, this test
        // still stops a second initialization.
        if (IsInitialized())
        {
            return;
        }

        // StandardPurchasingModule selects the store for the current platform, and the builder
        // collects the product definitions that are sent in one batch when Initialize is called.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Each AddProduct call uses the ID as the store ID; the product type tells the store how
        // ownership is kept. A NonConsumable is owned once, permanently.
        builder.AddProduct(CHAR_KUGO, ProductType.NonConsumable);
        builder.AddProduct(CHAR_VERGE, ProductType.NonConsumable);
        builder.AddProduct(CHAR_HAN, ProductType.NonConsumable);
        builder.AddProduct(CHAR_MIRAI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_TENKO, ProductType.NonConsumable);
        builder.AddProduct(CHAR_PIKO, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KIRI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_TEN, ProductType.NonConsumable);
        builder.AddProduct(CHAR_SENNIN, ProductType.NonConsumable);
        builder.AddProduct(CHAR_MABU, ProductType.NonConsumable);
        builder.AddProduct(CHAR_VIDA, ProductType.NonConsumable);
        builder.AddProduct(CHAR_CYEN, ProductType.NonConsumable);
        builder.AddProduct(CHAR_AZULLA, ProductType.NonConsumable);
        builder.AddProduct(CHAR_FURI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_FU, ProductType.NonConsumable);
        builder.AddProduct(CHAR_TORI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KYBA, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KARI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KAORU, ProductType.NonConsumable);
        builder.AddProduct(CHAR_MAZU, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KURO, ProductType.NonConsumable);
        builder.AddProduct(CHAR_GETTO, ProductType.NonConsumable);
        builder.AddProduct(CHAR_BROW, ProductType.NonConsumable);
        builder.AddProduct(CHAR_GOJI, ProductType.NonConsumable);
        builder.AddProduct(CHAR_JIN, ProductType.NonConsumable);

        // Forms are registered as NonConsumable products of their own. Owning a form is therefore
        // tracked by the store separately from owning the base character.
        builder.AddProduct(CHAR_KUGO_FORM1, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KUGO_FORM2, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KUGO_FORM3, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KUGO_FORM4, ProductType.NonConsumable);
        builder.AddProduct(CHAR_KUGO_FORM5, ProductType.NonConsumable);

        builder.AddProduct(CHAR_VERGE_FORM1, ProductType.NonConsumable);
        builder.AddProduct(CHAR_VERGE_FORM2, ProductType.NonConsumable);
        builder.AddProduct(CHAR_VERGE_FORM3, ProductType.NonConsumable);
        builder.AddProduct(CHAR_VERGE_FORM4, ProductType.NonConsumable);

        builder.AddProduct(CHAR_HAN_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_MIRAI_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_TENKO_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_FURI_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_KURO_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_GETTO_FORM1, ProductType.NonConsumable);

        builder.AddProduct(CHAR_BROW_FORM1, ProductType.NonConsumable);
        builder.AddProduct(CHAR_BROW_FORM2, ProductType.NonConsumable);

        builder.AddProduct(CHAR_GOJI_FORM1, ProductType.NonConsumable);
        builder.AddProduct(CHAR_GOJI_FORM2, ProductType.NonConsumable);
        builder.AddProduct(CHAR_GOJI_FORM3, ProductType.NonConsumable);

        builder.AddProduct(CHAR_JIN_FORM1, ProductType.NonConsumable);

        // As a Consumable the gold pack can be bought again and again; once ProcessPurchase
        // returns Complete, the store treats that transaction as finished.
        builder.AddProduct(PRODUCT_100_GOLD, ProductType.Consumable);
        builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);

        // Hands this object over as the listener. From here the store calls exactly one of
        // OnInitialized or OnInitializeFailed, so Buy calls made before that callback take the
        // not-initialized branch.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// True only after OnInitialized has stored both objects; an initialization that failed leaves
    /// both fields null.
    /// </summary>
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Each Buy wrapper takes no parameters, so it can be bound wherever a no-argument method is
    /// expected, such as a Unity UI button's OnClick. It does nothing except pass its product ID to
    /// BuyProductID.
    /// </summary>
    public void BuyCharKugo()
    {
        BuyProductID(CHAR_KUGO);
    }

    public void BuyCharKugoForm1()
    {
        BuyProductID(CHAR_KUGO_FORM1);
    }

    public void BuyCharKugoForm2()
    {
        BuyProductID(CHAR_KUGO_FORM2);
    }

    public void BuyCharKugoForm3()
    {
        BuyProductID(CHAR_KUGO_FORM3);
    }

    public void BuyCharKugoForm4()
    {
        BuyProductID(CHAR_KUGO_FORM4);
    }

    public void BuyCharKugoForm5()
    {
        BuyProductID(CHAR_KUGO_FORM5);
    }

    public void BuyCharVerge()
    {
        BuyProductID(CHAR_VERGE);
    }

    public void BuyCharVergeForm1()
    {
        BuyProductID(CHAR_VERGE_FORM1);
    }

    public void BuyCharVergeForm2()
    {
        BuyProductID(CHAR_VERGE_FORM2);
    }

    public void BuyCharVergeForm3()
    {
        BuyProductID(CHAR_VERGE_FORM3);
    }

    public void BuyCharVergeForm4()
    {
        BuyProductID(CHAR_VERGE_FORM4);
    }

    public void BuyCharHan()
    {
        BuyProductID(CHAR_HAN);
    }

    public void BuyCharHanForm1()
    {
        BuyProductID(CHAR_HAN_FORM1);
    }

    public void BuyCharMirai()
    {
        BuyProductID(CHAR_MIRAI);
    }

    public void BuyCharMiraiForm1()
    {
        BuyProductID(CHAR_MIRAI_FORM1);
    }

    public void BuyCharTenko()
    {
        BuyProductID(CHAR_TENKO);
    }

    public void BuyCharTenkoForm1()
    {
        BuyProductID(CHAR_TENKO_FORM1);
    }

    public void BuyCharPiko()
    {
        BuyProductID(CHAR_PIKO);
    }

    public void BuyCharKiri()
    {
        BuyProductID(CHAR_KIRI);
    }

    public void BuyCharTen()
    {
        BuyProductID(CHAR_TEN);
    }

    public void BuyCharSennin()
    {
        BuyProductID(CHAR_SENNIN);
    }

    public void BuyCharMabu()
    {
        BuyProductID(CHAR_MABU);
    }

    public void BuyCharVida()
    {
        BuyProductID(CHAR_VIDA);
    }

    public void BuyCharCyen()
    {
        BuyProductID(CHAR_CYEN);
    }

    public void BuyCharAzulla()
    {
        BuyProductID(CHAR_AZULLA);
    }

    public void BuyCharFuri()
    {
        BuyProductID(CHAR_FURI);
    }

    public void BuyCharFuriForm1()
    {
        BuyProductID(CHAR_FURI_FORM1);
    }

    public void BuyCharFu()
    {
        BuyProductID(CHAR_FU);
    }

    public void BuyCharTori()
    {
        BuyProductID(CHAR_TORI);
    }

    public void BuyCharKyba()
    {
        BuyProductID(CHAR_KYBA);
    }

    public void BuyCharKaoru()
    {
        BuyProductID(CHAR_KAORU);
    }

    public void BuyCharKari()
    {
        BuyProductID(CHAR_KARI);
    }

    public void BuyCharMazu()
    {
        BuyProductID(CHAR_MAZU);
    }

    public void BuyCharKuro()
    {
        BuyProductID(CHAR_KURO);
    }

    public void BuyCharKuroForm1()
    {
        BuyProductID(CHAR_KURO_FORM1);
    }

    public void BuyCharGetto()
    {
        BuyProductID(CHAR_GETTO);
    }

    public void BuyCharGettoForm1()
    {
        BuyProductID(CHAR_GETTO_FORM1);
    }

    public void BuyCharBrow()
    {
        BuyProductID(CHAR_BROW);
    }

    public void BuyCharBrowForm1()
    {
        BuyProductID(CHAR_BROW_FORM1);
    }

    public void BuyCharBrowForm2()
    {
        BuyProductID(CHAR_BROW_FORM2);
    }

    public void BuyCharGoji()
    {
        BuyProductID(CHAR_GOJI);
    }

    public void BuyCharGojiForm1()
    {
        BuyProductID(CHAR_GOJI_FORM1);
    }

    public void BuyCharGojiForm2()
    {
        BuyProductID(CHAR_GOJI_FORM2);
    }

    public void BuyCharGojiForm3()
    {
        BuyProductID(CHAR_GOJI_FORM3);
    }

    public void BuyCharJin()
    {
        BuyProductID(CHAR_JIN);
    }

    public void BuyCharJinForm1()
    {
        BuyProductID(CHAR_JIN_FORM1);
    }


    /// <summary>
    /// Same pattern as the character wrappers, for the consumable gold pack.
    /// </summary>
    public void Buy100Gold()
    {
        BuyProductID(PRODUCT_100_GOLD);
    }

    /// <summary>
    /// Same pattern, for the no-ads product.
    /// </summary>
    public void BuyNoAds()
    {
        BuyProductID(PRODUCT_NO_ADS);
    }

    /// <summary>
    /// Shared path for every purchase. The method checks that the store is initialized, looks the
    /// ID up in the catalogue the store loaded, and only starts a purchase if the product exists
    /// and can be bought. When a check fails it only logs; it neither throws nor returns a result.
    /// </summary>
    void BuyProductID(String productId)
    {

        if (IsInitialized())
        {

            // WithID searches the products that were registered in InitializePurchasing. An ID
            // that was never added through the builder gives null here.
            Product product = m_StoreController.products.WithID(productId);

            // A product can be registered but still unavailable, for example when the store did
            // not return it. Both conditions must hold before InitiatePurchase is called.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The call returns at once. The outcome arrives later as ProcessPurchase on
                // success or as OnPurchaseFailed otherwise.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {
                // Covers both an unknown ID and a product the store marks as not purchasable; the
                // log message does not say which of the two happened.
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            // Reached when a Buy method runs before OnInitialized, including when initialization
            // is still in progress or has failed.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    /// <summary>
    /// IStoreListener success callback. The two arguments are kept in the static fields, and that
    /// assignment is what makes IsInitialized and BuyProductID start working.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");

        // These two assignments are the only place the static fields are set.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }


    /// <summary>
    /// Only logs the failure reason and leaves both fields null, so every later BuyProductID call
    /// logs "Not initialized" until InitializePurchasing succeeds.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Called by the store for each successful purchase. It maps the product ID to a PlayerPrefs
    /// key and sets that key to 1, and it always returns Complete at the end. Setting a key that is
    /// already 1 leaves it unchanged, so a repeated callback for the same non-consumable has no
    /// further effect.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Base characters map to numbered keys in the order they were registered. Example:
        // CHAR_KUGO, added first, sets Character1Unlocked; CHAR_FURI, added fourteenth, sets
        // Character14Unlocked; CHAR_JIN, added last, sets Character25Unlocked. Any code that reads
        // these keys has to use the same numbering.
        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO, StringComparison.Ordinal))
        {
            // Stores 1 as the unlocked value. These comparisons are independent ifs, so every one
            // of them is evaluated for each purchase.
            PlayerPrefs.SetInt("Character1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VERGE, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character2Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_HAN, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character3Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_MIRAI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character4Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_TENKO, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character5Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_PIKO, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character6Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KIRI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character7Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_TEN, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character8Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_SENNIN, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character9Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_MABU, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character10Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VIDA, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character11Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_CYEN, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character12Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_AZULLA, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character13Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_FURI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character14Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_FU, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character15Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_TORI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character16Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KYBA, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character17Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KARI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character18Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KAORU, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character19Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_MAZU, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character20Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KURO, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character21Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GETTO, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character22Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_BROW, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character23Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GOJI, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character24Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_JIN, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("Character25Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        //form
        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO_FORM1, StringComparison.Ordinal))
        {
            // Form keys use the character name and form number in the key instead of a running
            // index. Example: CHAR_VERGE_FORM3 sets CharacterVergeForm3Unlocked.
            PlayerPrefs.SetInt("CharacterKugoForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO_FORM2, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterKugoForm2Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO_FORM3, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterKugoForm3Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }
        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO_FORM4, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterKugoForm4Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }
        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KUGO_FORM5, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterKugoForm5Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VERGE_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterVergeForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VERGE_FORM2, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterVergeForm2Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VERGE_FORM3, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterVergeForm3Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }
        if (String.Equals(args.purchasedProduct.definition.id, CHAR_VERGE_FORM4, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterVergeForm4Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_HAN_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterHanForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_MIRAI_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterMiraiForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_TENKO_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterTenkoForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_FURI_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterFuriForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_KURO_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterKuroForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GETTO_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterGettoForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_BROW_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterBrowForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_BROW_FORM2, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterBrowForm2Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GOJI_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterGojiForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GOJI_FORM2, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterGojiForm2Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_GOJI_FORM3, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterGojiForm3Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }

        if (String.Equals(args.purchasedProduct.definition.id, CHAR_JIN_FORM1, StringComparison.Ordinal))
        {
            PlayerPrefs.SetInt("CharacterJinForm1Unlocked", 1);
            Debug.Log("you ve bought 50 gold! Good Luck ");
        }


        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100_GOLD, StringComparison.Ordinal))
        {
            // The gold branch only writes a log line; it writes no PlayerPrefs key.
            Debug.Log("you ve bought 100 gold! Good Luck ");
        }

        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal))
        {
            // The no-ads branch also only logs and stores no flag.
            Debug.Log("No ads");
        }

        else
        {
            // Prints the product ID exactly as the store reported it.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }


        // Returning Complete tells Unity IAP the purchase has been handled. The result is the same
        // for every product ID, including one that matched no branch.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// IStoreListener failure callback for a purchase that InitiatePurchase started. It unlocks
    /// nothing and only logs.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Logs the store-specific ID instead of definition.id. Because the builder was given only
        // one ID per product, the two normally hold the same string.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
}
