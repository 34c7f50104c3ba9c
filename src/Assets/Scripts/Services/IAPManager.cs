using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.Purchasing.Extension;
using System;

public class IAPManager : MonoBehaviour, IStoreListener
{
    GlobalRefs r;
#pragma warning disable
    private IStoreController controller;  // The Unity Purchasing system.
#pragma warning enable
    private Product currentProduct;

    public DateTime Sale140PurchasedDate { get; set; }
    string sale140DateKey = "s140PLPK";

    public DateTime LastPurchaseAnyPackDate { get; set; }
    string lastPurchaseAnyPackDateKey = "lPDK";



    private void Awake()
    {
        // r is set in Awake so it is ready before Start reads saveLoad.
        r = Util.GlobalRefs();
    }

    // Use this for initialization
    void Start()
    {
        // Initialize the Unity Purchasing system.
        InitializePurchasing();

        //load any purchase dates
        if (r.saveLoad.KeyExists(sale140DateKey)) Sale140PurchasedDate = r.saveLoad.LoadDateTime(sale140DateKey);
        // A missing key leaves the date at DateTime.MinValue.
        if (r.saveLoad.KeyExists(lastPurchaseAnyPackDateKey)) LastPurchaseAnyPackDate = r.saveLoad.LoadDateTime(lastPurchaseAnyPackDateKey);

    }

    #region Init IAP
    public void InitializePurchasing()
    {
        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        foreach (CoinsPackageType i in CoinsPackages.AllPackages)
        {
            // Each pack is registered as consumable so it can be bought again. InAppPurchaseKey
            // must equal the store's product ID.
            builder.AddProduct(i.InAppPurchaseKey, ProductType.Consumable);
        };

        // ..also pass the builder into the Initiate() function.
        UnityPurchasing.Initialize(this, builder);
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Receive and store the controller and extensions in their respective variables.
        this.controller = controller;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }
    #endregion


    #region Purchase
    public void AttemptPurchase(CoinsPackageType pack)
    {
        //grab the proper product
        currentProduct = controller != null ? controller.products.WithID(pack.InAppPurchaseKey) : null;

        //normal purchase
        if (currentProduct != null && currentProduct.availableToPurchase)
        {
            r.loadingIndicator.Show();
            // Invoke finds the method by its name string, so renaming InitiateThePurchase silently
            // stops editor purchases. The 2-second delay applies only in the editor.
            if (Application.isEditor == true) Invoke("InitiateThePurchase", 2); else InitiateThePurchase();
        }
        else r.notificationMG.ShowNewNotification("Purchase incomplete. Please check your internet connection and try again.");
        
        // This is logged on every attempt, including ones that never reach the store.
        r.splitTesting.TryLogEventWithTestingParams("PurchaseAttempt");

    }

    void InitiateThePurchase()
    {
        controller.InitiatePurchase(currentProduct);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // The indicator is hidden before validation, so it also closes for rejected receipts.
        r.loadingIndicator.Hide();

        //only unlock content for a receipt that passes validation
        if (!ReceiptIsValid(e)) return PurchaseProcessingResult.Complete;

        //make sure we are verifying the correct pack - WithID now works in this scope
        CoinsPackageType correctPack = null;
        foreach (CoinsPackageType i in CoinsPackages.AllPackages)
        {
#pragma warning disable
            // Products are matched by reference against the controller's product for each pack
            // key. If nothing matches, correctPack stays null, so no reward or confirmation is
            // given, but the last-purchase date is still saved and success is still logged.
            if (e.purchasedProduct == controller.products.WithID(i.InAppPurchaseKey))
#pragma warning enable
            {
                correctPack = i;
                break;
            }
        }

        //give boosts
        if (correctPack != null)
        {
            //CURRENCY
            r.currencyManager.EarnCurrency(correctPack.CoinsAmount, true);

            //UNLIMITED ENERGY
            r.livesMG.SetUnlimitedLivesUntil(DateTime.Now + TimeSpan.FromHours(correctPack.UnlimitedEnergy));

            //FISH
            if (correctPack.FishCount > 0)
            {
                //give a little of all boosts
                for (int i = 0; i < r.boosts.AllBoosts().Count; i++)
                {
                    // Every boost gets the full FishCount. For example, 3 boosts with FishCount 5
                    // add 15 in total.
                    r.boostMG.AddBoosts(r.boosts.AllBoosts()[i], correctPack.FishCount);
                }
            }

            //SHOW CONFIRMATION
            r.notificationMG.ShowNewNotification("Purchase Successful!");
        }

        //make that starter pack unique
        if (correctPack == CoinsPackages.StarterPack)
            r.currencyManager.StarterPackWasPurchased();

        //holiday sale pack
        if (correctPack == CoinsPackages.HolidayCoinsSale)
            r.salesMG.HolidaySalePackWasPurchased();

        //log when we purchase any pack for the message button
        r.saveLoad.SaveDateTime(lastPurchaseAnyPackDateKey, DateTime.Now);
        LastPurchaseAnyPackDate = DateTime.Now;

        //tracking
        LogEventsIfValidReceipt(e, correctPack);

        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        // This hides the indicator shown in AttemptPurchase. Any reason not handled below falls
        // through to the buy-coins dialog.
        r.loadingIndicator.Hide();

        //if user is out of purchasing privileges - parental controls
        if (p == PurchaseFailureReason.PurchasingUnavailable)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                r.dialogMG.ShowGenericMessage("Purchasing Unavailable", "Check Settings > General > Restrictions and ensure In-App Purchases are enabled.", "Okay");
            }
            else r.dialogMG.ShowGenericMessage("Purchasing Unavailable", "Make sure your password was entered correctly.", "Okay");
            return;
        }

        //if there is a payment error
        if (p == PurchaseFailureReason.PaymentDeclined)
        {
            r.dialogMG.ShowGenericMessage("Payment Declined", "Make sure your payment information is correct and complete.", "Okay");
            return;
        }

        if(p == PurchaseFailureReason.ExistingPurchasePending)
        {
            r.dialogMG.ShowGenericMessage("Purchase Pending", "Cannot start a new purchase until the last one has completed.", "Okay");
            return;
        }

        r.dialogMG.ShowBuyCoinsDialog();

    }

    void LogEventsIfValidReceipt(PurchaseEventArgs e, CoinsPackageType packPurchased)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent("InAppPurchaseSuccess");

        r.splitTesting.TryLogEventWithTestingParams("PurchaseSuccess");
    }

    bool ReceiptIsValid(PurchaseEventArgs e)
    {
        // The editor has no store receipt to check, so every editor purchase counts as valid.
        if (Application.isEditor) return true; // Presume valid where the store has no R.V.

        // Validate throws IAPSecurityException when the receipt's signature or app identifier does
        // not match. That exception is the only path to false.
        var validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(), Application.identifier);

        // On Google Play, result is a GooglePlayReceipt containing:
        //  productID       (string) - The purchased product ID  
        //  purchaseState   (int)    - The purchase state of the product  
        //  purchaseToken   (string) - The purchase token  
        // On Apple stores, receipts contain both Apple-specific and cross-platform information.
        // From the cross-platform information, developers can obtain:
        //  productID             (string) - The purchased product ID  
        //  purchaseDate          (System.DateTime) - The date of the purchase transaction  
        //  transactionID         (string) - The transaction ID  

        try
        {
            // On Google Play, result has a single product ID.
            // On Apple stores, receipts contain multiple products.
            var result = validator.Validate(e.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            if (Debug.isDebugBuild) Debug.Log("Receipt is valid. Contents:");
            foreach (IPurchaseReceipt productReceipt in result)
            {
                if (Debug.isDebugBuild) Debug.Log(productReceipt.productID);
                if (Debug.isDebugBuild) Debug.Log(productReceipt.purchaseDate);
                if (Debug.isDebugBuild) Debug.Log(productReceipt.transactionID);
            }
            return true;
        }
        catch (IAPSecurityException)
        {
            if (Debug.isDebugBuild) Debug.Log("Invalid receipt, not unlocking content");
            return false;
        }
    }
    #endregion


    #region Helpers
    public ProductMetadata MetadataFor(string productID)
    {
        // This returns null before initialization and for an unknown product ID.
        if (controller == null) return null;
        var product = controller.products.WithID(productID);
        if (product != null)
            return product.metadata;
        return null;
    }
    #endregion

}
