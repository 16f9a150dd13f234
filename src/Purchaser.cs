using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

// Placer this script on a GameObject in your scene.
// Make sure you have all the IAP products you wish to purchase listed in the Inspector.
public class Purchaser : MonoBehaviour, IStoreListener
{
    //Attirbuts
    
    public static string kProductIDNonConsumable = "vacationextension";

    public GameObject Extend_Vacation_Button;
    public GameObject God_Thank_you;
    public Lock[] m_locks;
    /// <summary>
    /// Static, so the store connection outlives this component across scene loads. Start
    /// initializes only while it is null. A failed initialization leaves it null, so the next Start
    /// tries again.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;


    // Start is called before the first frame update
    void Start()
    {
        // Once bought, purchasing is never initialized from here, and outside scene 0 the purchase
        // button is hidden.
        if(Between_Scene_Values.m_saved_data.m_game_bought == 1)
        {
            //On the main menu, some objects are deactivated, not taht function is trying to
            //deactivate an object allready deactivate. 
            //Making the need of more code(deactivating case by case a functions that can be count on)
            if (SceneManager.GetActiveScene().buildIndex != 0)
            {
                Extend_Vacation_Button.SetActive(false);
            }
            return;
        }

        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }
    public void InitializePurchasing() 
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    public void BuyNonConsumable()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDNonConsumable);
    }
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initialiation.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            
            return;
        }
        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                return;
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        
        m_StoreExtensionProvider = extensions;
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);

        
    }
    /// <summary>
    /// Complete is returned for every product, recognized or not, so the store treats each purchase
    /// as finished. The saved m_game_bought flag is what keeps the purchase afterwards.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A non-consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            //acquisition of vacation extension
            Extend_Vacation();
        }
        // Or ... an unknown product has been purchased by this user. Fill in additional products here....
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    public void Extend_Vacation()
    {
        //prendre la clé value pour qu'il soit possible de scale les niveaux.
        Between_Scene_Values.m_saved_data.m_game_bought = 1;
        Save_Load_Manager.Save_Data(Between_Scene_Values.m_saved_data);
        //Le player ne peut pas acheter l'extension de vacance dans le menu principal, donc
        //Je ne peux pas me servir de cette script dans le menu principal.
        //Index 0, le menu principal. M'est retourné sur le coup si je tente de l'utiliser
        //depuis le menu principal.
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            return;
        }
        //This functions only purpose is to verify all level that are over the actual
        //level number that has not be activated yet.
        for (int i = 0; i < Extend_Vacation_Manager.m_locks.Length; i++)
        {
            // Works on the lock list, button and flag of Extend_Vacation_Manager, not on this
            // instance's own m_locks and button fields.
            Extend_Vacation_Manager.m_locks[i].Check_if_active(0);
        }
        //Si le joueur avait déjà la conversation avec dieu, puisque l'achat aurait peut-etre été annuler
        Extend_Vacation_Manager.Extend_Vacation_Button.SetActive(false);
        // The thank-you object is shown only if ButtonClicked ran before the purchase completed,
        // and only once. A purchase without a click only hides the button.
        if (Extend_Vacation_Manager.m_Extend_Vacation_button_clicked)
        {
            Extend_Vacation_Manager.m_Extend_Vacation_button_clicked = false;
            Extend_Vacation_Manager.God_Thank_you.SetActive(true);
        }
        
        
    }
    public void ButtonClicked()
    {
        // Records that the purchase was started from the button; Extend_Vacation reads and clears
        // it.
        Extend_Vacation_Manager.m_Extend_Vacation_button_clicked = true;
    }
}
