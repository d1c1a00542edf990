/*
 * Sells in-app products through Unity IAP and grants their rewards. Initialize registers every
 * product id with the store once. Req_InApp_Purchase records the requested item with its gold and
 * abrasive amounts and starts the store purchase. The store later calls ProcessPurchase, which
 * grants the recorded item through Evt_Purchase_Success. Because the reward comes from those
 * recorded fields and not from the id the store reports, only one purchase can be pending at a
 * time. Restores skip the store and call Evt_Purchase_Success directly.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class InApp_Manager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Set by the first Initialize call only. Later instances leave it pointing at the first one.
    /// </summary>
    [Header("Instance")]
    public static InApp_Manager Instance;

    [Header("Reference Class")]
    public GUIManager m_cGUIManager;
    public Shop_Ctrl m_cShop_Ctrl;
    public SwordUpgrade_Ctrl m_cSwordUpgrade_Ctrl;
    public Gem_Ctrl m_cGem_Ctrl;

    /// <summary>
    /// Record of the pending purchase: the item plus the gold and abrasive amounts to grant. Reset
    /// to NONE and 0 after each grant.
    /// </summary>
    private Enum.SHOP m_nShopItem;
    private int m_nAbresive;
    private int m_nGold;

    private bool m_bIsRestore;

    [Header("const")]
    private const string skip_ads = "skip_ads";
    private const string buy_2slot = "buy_2slot";
    private const string ruby_plus_25 = "ruby_plus_25";
    private const string ruby_3time = "ruby_3time";
    private const string exp_2time = "exp_2time";
    private const string ruby_package1 = "ruby_package1";
    private const string ruby_package2 = "ruby_package2";
    private const string gold_package1 = "gold_package1";
    private const string gold_package2 = "gold_package2";
	private const string sword_upgrade = "sword_upgrade";
	private const string ruby_copy = "ruby_copy";
    private const string ruby_100 = "ruby_100";
    private const string ruby_300 = "ruby_300";
    private const string ruby_500 = "ruby_500";
    private const string ruby_1000 = "ruby_1000";
    private const string ruby_3000 = "ruby_3000";
    private const string ruby_5000 = "ruby_5000";
    private const string ruby_9000 = "ruby_9000";

    // Cached Unity IAP objects
    private static IStoreController m_StoreController;
    /// <summary>
    /// Both fields are static, so they outlive this component. Initialize starts store setup only
    /// while m_StoreController is null, and IsInitialized needs both fields set.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;


    // ------------------------------------------------------------------------------
    public void Initialize()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        m_nShopItem = Enum.SHOP.NONE;
        m_nAbresive = 0;
        m_nGold = 0;

        // The controller arrives asynchronously in OnInitialized. Until then a purchase request is
        // only logged as not initialized.
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    // ------------------------------------------------------------------------------
    public void Req_InApp_Purchase(Enum.SHOP nShopItem, int nAbresive, int nGold, bool isRestore = false)
    {
        // Saved before the store call because the reward is granted later, in ProcessPurchase,
        // from these fields. For example, ABRESIVE_2 with nAbresive 300 buys ruby_300 and, on
        // success, passes 300 to Update_AbrasivePoint.
        m_bIsRestore = isRestore;
        m_nShopItem = nShopItem;
        m_nAbresive = nAbresive;
        m_nGold = nGold;

        // An item with no case here, such as NONE, starts no purchase, but its values stay
        // recorded.
        switch (m_nShopItem)
        {
        case Enum.SHOP.AD_SKIP:
            Req_BuyItem(skip_ads);
            break;

        case Enum.SHOP.ABRESIVE_PACK_1:
            Req_BuyItem(ruby_package1);
            break;
        case Enum.SHOP.ABRESIVE_PACK_2:
            Req_BuyItem(ruby_package2);
            break;
        case Enum.SHOP.GOLD_PACK_1:
            Req_BuyItem(gold_package1);
            break;
        case Enum.SHOP.GOLD_PACK_2:
            Req_BuyItem(gold_package2);
            break;
        case Enum.SHOP.ABRESIVE_1:
            Req_BuyItem(ruby_100);
            break;
        case Enum.SHOP.ABRESIVE_2:
            Req_BuyItem(ruby_300);
            break;
        case Enum.SHOP.ABRESIVE_3:
            Req_BuyItem(ruby_500);
            break;
        case Enum.SHOP.ABRESIVE_4:
            Req_BuyItem(ruby_1000);
            break;
        case Enum.SHOP.ABRESIVE_5:
            Req_BuyItem(ruby_3000);
            break;
        case Enum.SHOP.ABRESIVE_6:
            Req_BuyItem(ruby_5000);
            break;
        case Enum.SHOP.ABRESIVE_7:
            Req_BuyItem(ruby_9000);
            break;

        case Enum.SHOP.SWORD_UPGRADE:
            Req_BuyItem(sword_upgrade);
            break;

        case Enum.SHOP.JEWEL_SLOT_OPEN:
            Req_BuyItem(buy_2slot);
            break;

        case Enum.SHOP.JEWEL_SLOT_COPY:
            Req_BuyItem(ruby_copy);
            break;

        case Enum.SHOP.JEWEL_GROWTH_3:
            Req_BuyItem(ruby_3time);
            break;

        case Enum.SHOP.JEWEL_GROWTH_RATE:
            Req_BuyItem(ruby_plus_25);
            break;

        case Enum.SHOP.EXP_HAMMER:
            Req_BuyItem(exp_2time);
            break;
        }
    }


    // ------------------------------------------------------------------------------
	public void Req_InApp_RestorePurchase(Enum.SHOP nShopItem, int nAbresive, int nGold)
	{
		// Grants the item at once from the given amounts without contacting the store.
		m_nShopItem = nShopItem;
		m_nAbresive = nAbresive;
		m_nGold = nGold;
		Evt_Purchase_Success ();
	}

    // ---------------------------------------------------------------------------
    public void CheckRestore()
    {
    }

    // ---------------------------------------------------------------------------
    public void Evt_Purchase_Success()
    {
        // One-time items set flags in Shop_Data or AddOnDataManager. SWORD_UPGRADE and
        // JEWEL_SLOT_COPY close the shop page and apply their action immediately.
        switch(m_nShopItem)
        {
        case Enum.SHOP.AD_SKIP:
            // The banner is hidden before bAD_SKIP is set, so Activate_Banner still reaches the ad
            // manager's deactivate call. With the flag set first, it would only hide the
            // background.
            m_cGUIManager.Req_Deactivate_Banner();
            DataManager.Shop_Data.bAD_SKIP = true;
            break;

        case Enum.SHOP.ABRESIVE_PACK_1:
            DataManager.Shop_Data.bABRESIVE_PACK_1 = true;
           break;

        case Enum.SHOP.ABRESIVE_PACK_2:
            DataManager.Shop_Data.ABRESIVE_PACK_2 = true;
            break;

        case Enum.SHOP.GOLD_PACK_1:
            DataManager.Shop_Data.GOLD_PACK_1 = true;
            break;

        case Enum.SHOP.GOLD_PACK_2:
            DataManager.Shop_Data.GOLD_PACK_2 = true;
            break;

        case Enum.SHOP.SWORD_UPGRADE:
            m_cGUIManager.Req_Shop_ClosePage();
            m_cSwordUpgrade_Ctrl.Req_Sword_LevelUp();
            break;

        case Enum.SHOP.JEWEL_SLOT_OPEN:
            // The hole count is set to 5 directly, not added to.
            DataManager.Jewel_Data.nJewel_Hole_Cnt = 5;
            AddOnDataManager.bJEWEL_SLOT_OPEN = true;
            break;

        case Enum.SHOP.JEWEL_GROWTH_3:
            AddOnDataManager.bJEWEL_GROWTH_3 = true;
            break;

        case Enum.SHOP.JEWEL_GROWTH_RATE:
            AddOnDataManager.bJEWEL_GROWTH_RATE = true;
            break;

        case Enum.SHOP.EXP_HAMMER:
            AddOnDataManager.bEXP_HAMMER = true;
            break;

        case Enum.SHOP.JEWEL_SLOT_COPY:
            m_cGUIManager.Req_Shop_ClosePage();
            m_cGem_Ctrl.Req_Jewel_Copy();
            break;
        }

        // The recorded amounts go to DataManager for every item type, not only the packs. For
        // flag-only items they are normally 0.
        DataManager.Update_GoldPoint(m_nGold);
        DataManager.Update_AbrasivePoint(m_nAbresive);

        // After this reset, another ProcessPurchase without a new Req_InApp_Purchase matches no
        // case and passes 0 for both amounts.
        m_nShopItem = Enum.SHOP.NONE;
        m_nAbresive = 0;
        m_nGold = 0;

		// The shop controller is told last, after all data has changed.
		m_cShop_Ctrl.Evt_Purchase_Success ();
    }

    // ------------------------------------------------------------------------------
    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Every product is registered as Consumable, including one-time items such as skip_ads.
        // Their ownership is kept through the flags set in Evt_Purchase_Success.
        builder.AddProduct(skip_ads, ProductType.Consumable);
        builder.AddProduct(ruby_package1, ProductType.Consumable);
        builder.AddProduct(ruby_package2, ProductType.Consumable);
        builder.AddProduct(gold_package1, ProductType.Consumable);
        builder.AddProduct(gold_package2, ProductType.Consumable);
        builder.AddProduct(ruby_100, ProductType.Consumable);
        builder.AddProduct(ruby_300, ProductType.Consumable);
        builder.AddProduct(ruby_500, ProductType.Consumable);
        builder.AddProduct(ruby_1000, ProductType.Consumable);
        builder.AddProduct(ruby_3000, ProductType.Consumable);
        builder.AddProduct(ruby_5000, ProductType.Consumable);
        builder.AddProduct(ruby_9000, ProductType.Consumable);
		builder.AddProduct(sword_upgrade, ProductType.Consumable);
        builder.AddProduct(buy_2slot, ProductType.Consumable);
        builder.AddProduct(ruby_plus_25, ProductType.Consumable);
        builder.AddProduct(ruby_3time, ProductType.Consumable);
        builder.AddProduct(exp_2time, ProductType.Consumable);
		builder.AddProduct(ruby_copy, ProductType.Consumable);

        // Setup is asynchronous. The store answers through OnInitialized or OnInitializeFailed on
        // this object.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    // 구매를 시도하는 메서드.
    public void Req_BuyItem(string id)
    {
        BuyProductID(id);
    }

    // 프로덕트 아이디를 이용해서 구입처리 실시.
    void BuyProductID(string productId)
    {
        try
        {
            // Each failure branch here is only logged. The recorded item stays pending, so the
            // next ProcessPurchase that arrives applies it.
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    LogManager.instance.Req_Report_Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id), Enum.LOG.IAP);
                    m_StoreController.InitiatePurchase(product);
                }
                else if (product != null && product.hasReceipt)
                {
                    LogManager.instance.Req_Report_Log(string.Format("이미구매한 제품입니다."), Enum.LOG.IAP);
                }
                else
                {
                    LogManager.instance.Req_Report_Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase", Enum.LOG.IAP);
                }
            }
            else
            {
                LogManager.instance.Req_Report_Log("BuyProductID FAIL. Not initialized.", Enum.LOG.IAP);
            }
        } catch(Exception e)
        {
            LogManager.instance.Req_Report_Log("BuyProductID: FAIL. Exception during purchase. " + e, Enum.LOG.IAP);
        }
    }

    // --- IStoreListener
    // 초기화 성공
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        LogManager.instance.Req_Report_Log("OnInitialized: PASS", Enum.LOG.IAP);

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;

        // The restore result is only logged. Unity IAP delivers restored transactions through
        // ProcessPurchase, which then grants whatever item is currently recorded.
        var extension = extensions.GetExtension<IAppleExtensions>();



        // Call RestoreTransactions with a delegate that is called indicating if the purchase restore process has succeeded.
        extension.RestoreTransactions(result =>
        {
            if (result == true)
            {
                Debug.Log("[Sword_Purchase]구매복원 성공 : " + result.ToString());
            }
            else
            {
                Debug.Log("[Sword_Purchase]구매복원 실패 : " + result.ToString());
            }
        });


    }

    // 초기화 실패.
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        LogManager.instance.Req_Report_Log("OnInitializeFailed InitializationFailureReason: " + error, Enum.LOG.IAP);
    }

    // 구입 처리가 성공했을 때.. 물건을 구했을 때..

    // 메서드의 반환값은 구입처리가 완료되었는지를 나타냄
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.
        if (String.Equals(args.purchasedProduct.definition.id, skip_ads, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, gold_package1, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, gold_package2, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_package1, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_package2, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_100, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_300, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_500, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_1000, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_3000, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_5000, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_9000, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, sword_upgrade, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, buy_2slot, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_plus_25, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_3time, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, exp_2time, StringComparison.Ordinal)
            || String.Equals(args.purchasedProduct.definition.id, ruby_copy, StringComparison.Ordinal))
        {
            // The id check only decides whether to grant anything. The reward comes from the
            // recorded fields, so a purchase delivered without a prior request reaches
            // Evt_Purchase_Success with NONE and zero amounts.
            LogManager.instance.Req_Report_Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id), Enum.LOG.IAP);

            // 구입을 성공 처리..
            Evt_Purchase_Success();

            // Reported only after the reward has been granted.
            AdbrixManager.Instance.Report_Set_Purchase(args.purchasedProduct.definition.id);
        }
        else
        {
            // Unrecognized ids are only logged. The method still returns Complete, so the store
            // treats every delivered purchase as finished.
            LogManager.instance.Req_Report_Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id), Enum.LOG.IAP);
            // 처리불가.
        }

        // Return a flag indicating whether this product has completely been received.
		return PurchaseProcessingResult.Complete;
	}

    // 구매에 실패했을 때..
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Only logged. The recorded item and amounts are not cleared here.
        LogManager.instance.Req_Report_Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason), Enum.LOG.IAP);
    }
}
