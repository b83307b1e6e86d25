using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// Unity IAP listener. The controller and extension provider are static, so once they are set, a
/// later Purchaser instance skips initialization in Start.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These IDs must match the products configured in the store. ProcessPurchase compares them
    /// ordinally, so case matters.
    /// </summary>
    public static string kProductIDCoins1 = "com.lannenia.lastdayjumper.coins1";
    public static string kProductIDCoins2 = "com.lannenia.lastdayjumper.coins2";
    public static string kProductIDCoins3 = "com.lannenia.lastdayjumper.coins3";
    public static string kProductIDCoins4 = "com.lannenia.lastdayjumper.coins4";
    public static string kProductIDVidasInfinitas = "com.lannenia.lastdayjumper.infinitelives";
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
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
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(kProductIDCoins1, ProductType.Consumable);
        builder.AddProduct(kProductIDCoins2, ProductType.Consumable);
        builder.AddProduct(kProductIDCoins3, ProductType.Consumable);
        builder.AddProduct(kProductIDCoins4, ProductType.Consumable);
        // The store keeps ownership of a non-consumable, so RestorePurchases can bring it back.
        // The coin packs are consumables and are not restored.
        builder.AddProduct(kProductIDVidasInfinitas, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchronous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// OnInitialized sets both references together. If either is null, initialization has not
    /// completed or has failed.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    // Coins1 = 2000 
    public void BuyCoins1()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDCoins1);
    }

    // Coins2 = 7000
    public void BuyCoins2()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDCoins2);
    }

    // Coins3 = 15000
    public void BuyCoins3()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDCoins3);
    }

    // Coins4 = 40000
    public void BuyCoins4()
    {
        // Buy the consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDCoins4);
    }

    // Vidas Infinitas
    public void BuyVidasInfinitas()
    {
        // Buy the non-consumable product using its general identifier. Expect a response either 
        // through ProcessPurchase or OnPurchaseFailed asynchronously.
        BuyProductID(kProductIDVidasInfinitas);
    }

    /// <summary>
    /// Neither failure branch raises OnPurchaseFailed. The caller only gets a log line.
    /// </summary>
    void BuyProductID(string productId)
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
            // retrying initiailization.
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
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    // --- IStoreListener

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        // Fixed child paths into the shop hierarchy. Child 1 holds the item panels: indices 4 to 7
        // for the coin packs and 2 for infinite lives. In each panel, the price Text is child 4 of
        // the panel's first child. Reordering the hierarchy breaks these lookups. A product
        // missing from the store's reply makes WithID return null, and then .metadata throws.
        Text textoTienda2000 = transform.GetChild(1).GetChild(4).GetChild(0).GetChild(4).GetComponent<Text>();
        textoTienda2000.text = m_StoreController.products.WithID(kProductIDCoins1).metadata.localizedPriceString;

        Text textoTienda7000 = transform.GetChild(1).GetChild(5).GetChild(0).GetChild(4).GetComponent<Text>();
        textoTienda7000.text = m_StoreController.products.WithID(kProductIDCoins2).metadata.localizedPriceString;

        Text textoTienda15000 = transform.GetChild(1).GetChild(6).GetChild(0).GetChild(4).GetComponent<Text>();
        textoTienda15000.text = m_StoreController.products.WithID(kProductIDCoins3).metadata.localizedPriceString;

        Text textoTienda40000 = transform.GetChild(1).GetChild(7).GetChild(0).GetChild(4).GetComponent<Text>();
        textoTienda40000.text = m_StoreController.products.WithID(kProductIDCoins4).metadata.localizedPriceString;

        Text textoVidasInfinitas = transform.GetChild(1).GetChild(2).GetChild(0).GetChild(4).GetComponent<Text>();
        // The price is written only when a DataManager exists and the player does not already have
        // infinite lives. Otherwise the label keeps its existing text.
        if (FindObjectOfType(typeof(DataManager)) && !((DataManager)FindObjectOfType(typeof(DataManager))).DevuelveVidasInfinitas())
        {
            textoVidasInfinitas.text = m_StoreController.products.WithID(kProductIDVidasInfinitas).metadata.localizedPriceString;
        }
    }


    /// <summary>
    /// After a failure both references stay null, so IsInitialized stays false and the Start of a
    /// later instance tries again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    // Coins1 = 2000 
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The consumable item has been successfully purchased, add 2000 coins to the player's in-game score.
            Debug.Log("Has comprado 2000 coins");

            // Coins are granted through the shop button component. If it is absent, returning
            // Pending leaves the transaction unfinished, so the store delivers it again later
            // instead of completing it with no credit.
            if (FindObjectOfType(typeof(BotonTiendaMonedas2000)))
            {
                ((BotonTiendaMonedas2000)FindObjectOfType(typeof(BotonTiendaMonedas2000))).AsignarMonedas2000();
            }
            else
            {
                //Sin el boton de la tienda no se dan: queda pendiente y la tienda la vuelve a entregar
                return PurchaseProcessingResult.Pending;
            }

        }
        // Coins2 = 7000 
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The consumable item has been successfully purchased, add 7000  coins to the player's in-game score.
            Debug.Log("Has comprado 7000 monedas");

            // Same rule as the 2000-coin pack: without its button the purchase stays Pending.
            if (FindObjectOfType(typeof(BotonTiendaMonedas7000)))
            {
                ((BotonTiendaMonedas7000)FindObjectOfType(typeof(BotonTiendaMonedas7000))).AsignarMonedas7000();
            }
            else
            {
                return PurchaseProcessingResult.Pending;
            }
        }
        // Coins3 = 15000 
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The consumable item has been successfully purchased, add 15000  coins to the player's in-game score.
            Debug.Log("Has comprado 15000 monedas");

            if (FindObjectOfType(typeof(BotonTiendaMonedas15000)))
            {
                ((BotonTiendaMonedas15000)FindObjectOfType(typeof(BotonTiendaMonedas15000))).AsignarMonedas15000();
            }
            else
            {
                return PurchaseProcessingResult.Pending;
            }
        }
        // Coins4 = 40000 
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDCoins4, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The consumable item has been successfully purchased, add 40000  coins to the player's in-game score.
            Debug.Log("Has comprado 40000 monedas");

            if (FindObjectOfType(typeof(BotonTiendaMonedas40000)))
            {
                ((BotonTiendaMonedas40000)FindObjectOfType(typeof(BotonTiendaMonedas40000))).AsignarMonedas40000();
            }
            else
            {
                return PurchaseProcessingResult.Pending;
            }
        }
        // Vidas Infinitas
        else if (String.Equals(args.purchasedProduct.definition.id, kProductIDVidasInfinitas, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));

            // The non-consumable item has been successfully purchased, grant infinite lives to the player.
            Debug.Log("Has comprado Vidas infinitas");

            // The non-consumable follows the same rule, so infinite lives are never marked
            // Complete unless granted.
            if (FindObjectOfType(typeof(BotonTiendaVidasInfinitas)))
            {
                ((BotonTiendaVidasInfinitas)FindObjectOfType(typeof(BotonTiendaVidasInfinitas))).AsignarVidasInfinitas();
            }
            else
            {
                return PurchaseProcessingResult.Pending;
            }
        }
        // Or ... an unknown product has been purchased by this user.
        else
        {
            // An unrecognised product falls through to Complete, so the store finalizes it without
            // granting anything.
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Hides the purchase loading overlay. GameObject.Find only returns active objects, so the
    /// check also tests whether the overlay is currently shown.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));

        if (GameObject.Find("FondoCargandoCompra"))
        {
            GameObject.Find("FondoCargandoCompra").gameObject.SetActive(false);
        }
    }
}
