/*
 * Wraps Unity IAP in a fixed order: Init creates a ConfigurationBuilder, AddProduct registers
 * products on it, and InitializeProductPurchasing hands it to UnityPurchasing, which later calls
 * OnInitialized with handles kept in static fields. Queries and purchases test IsInitialized and
 * return null or call a failure callback until that happens. BuyProductID and RestorePurchases
 * store the caller's callbacks in shared fields that ProcessPurchase and OnPurchaseFailed call, so
 * only the latest caller hears results.
 */
using System;

namespace UnityEngine.Purchasing
{
    public class UnityIAPController : BrineZoObject, IStoreListener
    {
        public static UnityIAPController Instance;

        /// <summary>
        /// Static, so every instance shares the store handles once OnInitialized has set them.
        /// </summary>
        static IStoreController m_StoreController;
        static IExtensionProvider m_StoreExtensionProvider;

        ConfigurationBuilder builder;
        /// <summary>
        /// isInit means Init built the builder; isInitialize means Initialize was requested, not
        /// that it succeeded.
        /// </summary>
        bool isInit;
        bool isInitialize;

        //delegate IAP Callback
        System.Action<string> delegateSuccess;
        System.Action<string, string> delegateFail;

        #region Init
        // Init is called once
        protected override void Awake()
        {
            base.Awake();

            isInit = false;

            this.CreateSingleton(ref Instance);
        }

        // Init unity iap with Id
        public void Init()
        {
            // Calling Init again drops products added to the previous builder and clears
            // isInitialize.
            builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            isInit = true;
            isInitialize = false;
        }

        public void AddProduct(string productId,
          ProductType productType,
          IDs storeID)
        {
            // Must follow Init, otherwise builder is null and this throws; once
            // InitializeProductPurchasing has run, calls are ignored.
            if (!isInitialize)
                builder.AddProduct(productId, productType, storeID);
        }

        public void InitializeProductPurchasing()
        {
            // Runs at most once per Init; OnInitializeFailed does not clear isInitialize, so a
            // failed start is not retried here.
            if (!isInit || isInitialize)
                return;
            if (IsInitialized())
                return;

            // Asynchronous: IsInitialized stays false until OnInitialized arrives.
            UnityPurchasing.Initialize(this, builder);

            isInitialize = true;
        }

        // Check IAP was initialized
        bool IsInitialized()
        {
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }

        // Return Product by productId
        public Product GetProduct(string productId)
        {
            if (!IsInitialized())
                return null;

            Product product = m_StoreController.products.WithID(productId);

            return product;
        }

        // Return Product MetaData by productId
        ProductMetadata GetProductMetaData(string productId)
        {
            if (!IsInitialized())
                return null;
            Product product = m_StoreController.products.WithID(productId);
            return product != null ? product.metadata : null;
        }

        // Get localize price by storeID
        // storeID = GoogleProductID va FruitProductID da duru vao code
        public string GetLocalizedPrice(string storeID)
        {
            ProductMetadata metadata = GetProductMetaData(storeID);
            
            if (metadata != null)
            {
                Debug.Log(string.Format("<^_^> GetLocalizedPrice product : {0}, {1}", metadata.localizedPrice, metadata.localizedDescription));
            }
            // Null, not an empty string, when the store is not ready or the product is unknown.
            return metadata != null ? metadata.localizedPriceString : null;
        }
        #endregion

        #region IAP CALLBACK
        // Nguoi dung chon mua
        public void BuyProductID(string productId, Action<string> onSuccess, Action<string, string> onFail)
        {
            // Stored before the checks, so they replace earlier callbacks even when this call
            // fails at once; those failures call onFail synchronously with the requested id.
            delegateSuccess = onSuccess;
            delegateFail = onFail;
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("<>==## Purchasing product asychronously: '{0}'", product.definition.id));
                    // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("<>==## BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    onFail(productId, "<>==## BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                Debug.Log("<>==## BuyProductID FAIL. Not initialized.");
                onFail(productId, "<>==## BuyProductID FAIL. Not initialized.");
            }
        }

        // Restore IAP
        public void RestorePurchases(Action<string> onBuySuccess, Action<string, string> onBuyFail, Action<bool> onComplete, Action<string> OnRestoreFail)
        {
            delegateSuccess = onBuySuccess;
            delegateFail = onBuyFail;
            if (!IsInitialized())
            {
                Debug.Log("<>==## RestorePurchases FAIL. Not initialized.");
                OnRestoreFail("<>==## RestorePurchases FAIL. Not initialized.");
                return;
            }
            // Only Apple or MAC support
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("<>==## RestorePurchases started ...");
                // Fetch the Apple store-specific subsystem
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases
                apple.RestoreTransactions((result) =>
                {
                    Debug.Log("<>==## RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                    onComplete(result);

                });
            }
            else
            {
                Debug.Log("<>==## RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
                OnRestoreFail("<>==## RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }
        #endregion

        #region IStoreListener

        // Callback when initialized 
        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("<>==## OnInitialized: PASS");
            // Both handles are set together, which is what IsInitialized tests.
            m_StoreController = controller;
            m_StoreExtensionProvider = extensions;
        }

        // Callback when initialize failed
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            Debug.Log("<>==## OnInitializeFailed InitializationFailureReason:" + error);
        }

        // Callback when purchased 
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
        {
            Debug.Log("<>==## ProcessPurchase: PASS");
            if (delegateSuccess != null)
                delegateSuccess(args.purchasedProduct.definition.id);
            Debug.Log(string.Format("<>==## ProcessPurchase Product: '{0}'", args.purchasedProduct.definition.id));

            // Complete tells Unity IAP the purchase is finished and need not be delivered again,
            // even when no success callback was stored.
            return PurchaseProcessingResult.Complete;
        }

        // Callback when purchased is failed
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            // Reports storeSpecificId, while ProcessPurchase and BuyProductID failures use
            // definition.id; the two can differ per store.
            Debug.Log(string.Format("<>==## OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
            if (delegateFail != null)
                delegateFail(product.definition.storeSpecificId, failureReason + "");
        }

        #endregion

    }
}
