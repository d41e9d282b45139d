/*
 * Runs the coin shop panel. It reads the purchase catalogue from FirebaseRemoteController and
 * sorts it by type code into two coin lists and one no-ads entry. It then writes the price, amount
 * and name of up to four entries per list into fixed button slots. Init must run before
 * ResetUIShopCoin or any button handler, because it builds _listButton, and the press animations
 * index into that list. A purchase goes through a coroutine that waits for a loading overlay and
 * then asks UnityIAPController to buy. On success BuyIAPProduct credits coins or turns off ads,
 * saves the game and closes the overlay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Shop screen component, reached by other scripts through the static Instance set in Awake.
/// </summary>
public class UIShopCoin : BrineZoObject
{
    /// <summary>
    /// Assigned by CreateSingleton in Awake.
    /// </summary>
    public static UIShopCoin Instance;

    /// <summary>
    /// Both labels show the same balance from PanelButton.GetCurrentC. BuyIAPProduct parses their
    /// current text to get the starting value of its count-up.
    /// </summary>
    public Text txtBitCoin,
        txtSunCoin;

    /// <summary>
    /// Scrolled horizontally to switch tabs: local x 0 shows the first list and x -1600 shows the
    /// second.
    /// </summary>
    public GameObject ContentView;
    /// <summary>
    /// Slot 0 of the first list. Each buy button keeps its price Text on child 1.
    /// </summary>
    public Button btnBuyCoin;
    public Button btnBuyCoin1;
    public Button btnBuyCoin2;
    public Button btnBuyCoin3;
    public Button btnBuySun;
    public Button btnBuySun1;
    public Button btnBuySun2;
    public Button btnBuySun3;
    
    /// <summary>
    /// Slot 0 display of the first list: child 1 holds the amount Text and child 2 the name Text.
    /// </summary>
    public GameObject ItemSingCoin;
    public GameObject ItemSingCoin1;
    public GameObject ItemSingCoin2;
    public GameObject ItemSingCoin3;
    public GameObject ItemSun;
    public GameObject ItemSun1;
    public GameObject ItemSun2;
    public GameObject ItemSun3;
    
    
    public Button btnBitCoin,
        btnSunCoin,
        btnBack;
    
    public GameObject ItemRemoveAds;
    public Button btnRemoveAds;
    public Button btnRestore;
    /// <summary>
    /// Catalogue entries of type "0", in catalogue order. Only the first four reach a slot, because
    /// the switch has no case past 3.
    /// </summary>
    public List<IAP> _listBitCoin;
    /// <summary>
    /// Catalogue entries of type "1", filled into the second row of slots the same way.
    /// </summary>
    public List<IAP> _listSunCoin;
    /// <summary>
    /// Store ID of the type "2" entry. If the catalogue holds several, the last one read wins.
    /// BuyIAPProduct and AutoRestore compare incoming IDs against it.
    /// </summary>
    public string _NoAdsID;
    public string _NoAdsValue;
    /// <summary>
    /// Set true by ResetUIShopCoin and false by ButtonBack.
    /// </summary>
    private bool _isActive;

    /// <summary>
    /// Index order matters to AniButtonDown and AniButtonUp. Index 0 is back, 1 is btnSunCoin, 2 is
    /// btnBitCoin. Next come the filled first-list buy buttons, then the filled second-list ones,
    /// then remove-ads and restore.
    /// </summary>
    private List<Button> _listButton;
    
    /// <summary>
    /// Each flag is false while its scale tween runs, so repeated presses or releases are ignored
    /// until it completes.
    /// </summary>
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    /// <summary>
    /// Duration in seconds of the press and release scale tweens.
    /// </summary>
    private float timetool = 0.2f;
    /// <summary>
    /// Catalogue snapshot. ButtonBuy indexes it and BuyIAPProduct searches it. It is reloaded by
    /// Init and by ResetUIShopCoin.
    /// </summary>
    private IAPItemList APItemList;
    /// <summary>
    /// Child 0 of this panel and a nested child of child 2. Init shifts both horizontally by the
    /// screen offset.
    /// </summary>
    GameObject interfaceCoin;
    GameObject btnBackOb;



    /// <summary>
    /// Base Awake runs first, then this component registers as the shared Instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    /// <summary>
    /// One-time setup. It classifies the catalogue, fills the slot texts, builds _listButton in
    /// index order and applies the layout offset. A second call would shift the layout again,
    /// because the offset is added to the current position.
    /// </summary>
    public void Init ()
    {
        _listButton = new List<Button>();
        APItemList    = FirebaseRemoteController.Instance.GetAPItemListFromFireBase();
        _listBitCoin = new List<IAP>();
        _listSunCoin = new List<IAP>();
        // A single pass sorts each entry by its type string. Any type other than "0", "1" or "2"
        // is skipped.
        for (int i = 0; i < APItemList.itemList.Count; i ++)
        {
            if (APItemList.itemList[i].type == "0")
            {
                _listBitCoin.Add(APItemList.itemList[i]);
            }

            if (APItemList.itemList[i].type == "1")
            {
                _listSunCoin.Add(APItemList.itemList[i]);
            }

            if (APItemList.itemList[i].type == "2")
            {
                _NoAdsID = APItemList.itemList[i].storeID;
                // Fallback label built from the catalogue price, e.g. "0.99" becomes "0.99$". It
                // is replaced by the store's localized price string when one is returned.
                string noAdsPrice = APItemList.itemList[i].price + "$";
                var localizedPrice = UnityIAPController.Instance.GetLocalizedPrice(_NoAdsID);
                if (localizedPrice != null)
                {
                    noAdsPrice = localizedPrice;
                }

                _NoAdsValue = noAdsPrice;
            }
        }

        // Restores the back button's icon to full size in case a press tween left it shrunk.
        btnBack.transform.GetChild(0).gameObject.transform.localScale = Vector3.one;
        _listButton.Add(btnBack);
        _listButton.Add(btnSunCoin);
        _listButton.Add(btnBitCoin);
        btnRemoveAds.transform.GetChild(1).gameObject.GetComponent<Text>().text = _NoAdsValue;
        for (int i = 0; i < _listBitCoin.Count; i++)
        {
            string priceValue;
            priceValue = _listBitCoin[i].price + "$";
            var localizedPrice  = UnityIAPController.Instance.GetLocalizedPrice(_listBitCoin[i].storeID);
            if (localizedPrice != null)
            {
                priceValue = localizedPrice;
            }

            // Amount shown with group separators, e.g. "5000" becomes "5,000" in a culture using
            // commas. A non-integer value throws a FormatException here.
            string valueItem = int.Parse(_listBitCoin[i].value).ToString("n0");
            // Entry i fills slot i. Only slot 3 of the first list switches its buy button on, and
            // each slot's button joins _listButton only when an entry fills it.
            switch (i)
            {
                case 0:
                    btnBuyCoin.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    _listButton.Add(btnBuyCoin);
                    break;
                case 1:
                    btnBuyCoin1.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin1.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin1.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    _listButton.Add(btnBuyCoin1);
                    break;
                case 2:
                    btnBuyCoin2.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin2.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin2.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    _listButton.Add(btnBuyCoin2);
                    break;
                case 3:
                    btnBuyCoin3.gameObject.SetActive(true);
                    btnBuyCoin3.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin3.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin3.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    _listButton.Add(btnBuyCoin3);
                    break;
            }
        }
        
        
        for (int i = 0; i < _listSunCoin.Count; i++ )
        {
            string priceValue;
            priceValue = _listSunCoin[i].price + "$";
            var localizedPrice  = UnityIAPController.Instance.GetLocalizedPrice(_listSunCoin[i].storeID);
            if (localizedPrice != null)
            {
                priceValue = localizedPrice;
            }

            string valueItem = int.Parse(_listSunCoin[i].value).ToString("n0");
            switch (i)
            {
                case 0:
                    btnBuySun.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    _listButton.Add(btnBuySun);
                    break;
                case 1:
                    btnBuySun1.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun1.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun1.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    _listButton.Add(btnBuySun1);
                    break;
                case 2:
                    btnBuySun2.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun2.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun2.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    _listButton.Add(btnBuySun2);
                    break;
                case 3:
                    btnBuySun3.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun3.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun3.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    _listButton.Add(btnBuySun3);
                    break;
            }
        }
        
        // Appended after the buy buttons, so their indices depend on how many slots were filled.
        // With four entries in each list, remove-ads is index 11 and restore is 12.
        _listButton.Add(btnRemoveAds);
        _listButton.Add(btnRestore);
        // The interface moves right by 0.4 × offsetPos.x and the back button moves left by the
        // same amount. For example, an offset of 100 gives +40 and −40.
        interfaceCoin = gameObject.transform.GetChild(0).gameObject;
        interfaceCoin.transform.SetLocalPositionX(interfaceCoin.transform.localPosition.x + StartGameManager.Instance.offsetPos.x*0.4f );
        btnBackOb = gameObject.transform.GetChild(2).gameObject.transform.GetChild(2).gameObject;
        btnBackOb.transform.SetLocalPositionX(btnBackOb.transform.localPosition.x - StartGameManager.Instance.offsetPos.x*0.4f );
    }

    /// <summary>
    /// Refreshes the shop each time it is shown. It resets button scales, the balance labels, the
    /// animation flags and _isActive, then reloads the catalogue and rewrites the slot texts.
    /// _listButton and slot 3's activation are left exactly as Init set them.
    /// </summary>
    public void ResetUIShopCoin()
    {
        foreach (var button in _listButton)
        {
            button.transform.localScale = Vector3.one;
        }
        // Requires Init to have run, since _listButton is only created there.
        _listButton[0].transform.GetChild(0).gameObject.transform.localScale = Vector3.one;
        UpdateTextCoin();
        _isBtnUpDone = true;
        _isBtnDownDone = true;
        _isActive = true;
        APItemList    = FirebaseRemoteController.Instance.GetAPItemListFromFireBase();
        _listBitCoin = new List<IAP>();
        _listSunCoin = new List<IAP>();
        // Unlike Init, this pass writes the remove-ads price label as soon as it reads the type
        // "2" entry.
        for (int i = 0; i < APItemList.itemList.Count; i ++)
        {
            if (APItemList.itemList[i].type == "0")
            {
                _listBitCoin.Add(APItemList.itemList[i]);
            }

            if (APItemList.itemList[i].type == "2")
            {
                _NoAdsID = APItemList.itemList[i].storeID;
                string noAdsPrice = APItemList.itemList[i].price + "$";
                var localizedPrice = UnityIAPController.Instance.GetLocalizedPrice(_NoAdsID);
                if (localizedPrice != null)
                {
                    noAdsPrice = localizedPrice;
                }

                _NoAdsValue = noAdsPrice;
                btnRemoveAds.transform.GetChild(1).gameObject.GetComponent<Text>().text = _NoAdsValue;
            }
            
        }
        // A second pass collects type "1" entries. Catalogue order is kept, so their slot order
        // matches Init's.
        for (int i = 0; i < APItemList.itemList.Count; i ++)
        {
            if (APItemList.itemList[i].type == "1")
            {
                _listSunCoin.Add(APItemList.itemList[i]);
            }
        }
        for (int i = 0; i < _listBitCoin.Count; i++)
        {
            string priceValue;
            priceValue = _listBitCoin[i].price + "$";
            var localizedPrice  = UnityIAPController.Instance.GetLocalizedPrice(_listBitCoin[i].storeID);
            if (localizedPrice != null)
            {
                priceValue = localizedPrice;
            }
            string valueItem = int.Parse(_listBitCoin[i].value).ToString("n0");
            switch (i)
            {
                case 0:
                    btnBuyCoin.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    break;
                case 1:
                    btnBuyCoin1.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin1.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin1.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    break;
                case 2:
                    btnBuyCoin2.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin2.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin2.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    break;
                case 3:
                    btnBuyCoin3.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSingCoin3.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSingCoin3.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listBitCoin[i].name;
                    break;
            }
        }
        for (int i = 0; i < _listSunCoin.Count; i++)
        {
            string priceValue;
            priceValue = _listSunCoin[i].price + "$";
            var localizedPrice  = UnityIAPController.Instance.GetLocalizedPrice(_listSunCoin[i].storeID);
            if (localizedPrice != null)
            {
                priceValue = localizedPrice;
            }
            string valueItem = int.Parse(_listSunCoin[i].value).ToString("n0");
            switch (i)
            {
                case 0:
                    btnBuySun.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    break;
                case 1:
                    btnBuySun1.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun1.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun1.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    break;
                case 2:
                    btnBuySun2.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun2.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun2.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    break;
                case 3:
                    btnBuySun3.transform.GetChild(1).gameObject.GetComponent<Text>().text = priceValue;
                    ItemSun3.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueItem;
                    ItemSun3.transform.GetChild(2).gameObject.GetComponent<Text>().text = _listSunCoin[i].name;
                    break;
            }
        }
    }
    
    /// <summary>
    /// Both labels are set from the same GetCurrentC value with group separators.
    /// </summary>
    public void UpdateTextCoin()
    {
        txtBitCoin.text = PanelButton.Instance.GetCurrentC().ToString("n0");
        txtSunCoin.text = PanelButton.Instance.GetCurrentC().ToString("n0");
    }


    public void OnIAPPremiumBuyCallback(string iapID)
    {
        
    }

    #region button

    /// <summary>
    /// Marks the shop inactive, stops every running LeanTween through StartGameManager, and asks
    /// PanelButton to switch to screen 0.
    /// </summary>
    public void ButtonBack()
    {
        _isActive = false;
        StartGameManager.Instance.ForceStopAllLeanTween();
        PanelButton.Instance.onClickButton(0);
    }
    public void ButtonBitCoin()
    {
        // Slides the content to x 0 over 0.1 seconds to show the first list.
        LeanTween.moveLocalX(ContentView, 0, 0.1f);
    }

    public void ButtonSunCoin()
    {
        // Slides the content to x -1600 over 0.1 seconds to show the second list.
        LeanTween.moveLocalX(ContentView, -1600, 0.1f);
    }
    /// <summary>
    /// btnNumber indexes the full catalogue, not the per-type lists. The number each button passes
    /// must therefore match its entry's position in the remote list. skipShowAdsPopUp is set before
    /// the purchase coroutine starts.
    /// </summary>
    public void ButtonBuy(int btnNumber)
    {
        StartGameManager.Instance.skipShowAdsPopUp = true;
        StartCoroutine(StartIAPPurchase(APItemList.itemList[btnNumber].storeID));
    }
    #endregion

    #region Button Effect

    /// <summary>
    /// Plays the tap sound and shrinks the pressed button to 0.8 scale. It is blocked while a
    /// previous press tween runs, and a blocked press also skips the tab switch below.
    /// </summary>
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        MusicGameController.Instance.PlaySoundOneShort("sfx_button_tap", 1f);
        // The back button shrinks its child graphic instead of itself, matching the child reset in
        // Init and ResetUIShopCoin.
        if (btnNumber == 0)
        {
            LeanTween.scale(_listButton[btnNumber].gameObject.transform.GetChild(0).gameObject,  Vector3.one*0.8f, timetool).setEaseOutQuart()
                .setOnComplete(() =>
                {
                    _isBtnDownDone = true;
                });
        }
        else
        {
            LeanTween.scale(_listButton[btnNumber].gameObject,  Vector3.one*0.8f, timetool).setEaseOutQuart()
                .setOnComplete(() =>
                {
                    _isBtnDownDone = true;
                });
        }

        // Indices 1 and 2 are the tab buttons, so a press on them also slides the content.
        switch (btnNumber)
        {
            case 1:
                ButtonSunCoin();
                break;
            case 2:
                ButtonBitCoin();
                break;
        }
    }

    /// <summary>
    /// Scales the released button back to 1. It has its own flag, so a release can start while the
    /// press tween is still running.
    /// </summary>
    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
            return;
        if (btnNumber == 0)
        {
            _isBtnUpDone = false;
            LeanTween.scale(_listButton[btnNumber].gameObject.transform.GetChild(0).gameObject,  Vector3.one, timetool).setEaseOutQuart()
                .setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
        }
        else
        {
            _isBtnUpDone = false;
            LeanTween.scale(_listButton[btnNumber].gameObject,  Vector3.one, timetool).setEaseOutQuart()
                .setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
        }
    }

    #endregion
    /// <summary>
    /// Looks up the restored product. The only state change is removing PanelButton's no-ads button
    /// when the ID matches _NoAdsID.
    /// </summary>
    public void AutoRestore(string id)
    {
        var product = UnityIAPController.Instance.GetProduct(id);
        var encrypted_receipt = product.receipt;
        string priceCode = product.metadata.isoCurrencyCode;
        // Price in hundredths, truncated toward zero: 0.99 gives 99 and 0.995 gives 99.
        int amount = (Decimal.ToInt32(product.metadata.localizedPrice * 100));
        if(_NoAdsID==id){
            PanelButton.Instance.RemoveBtnNoAds();
        }
    }

    /// <summary>
    /// Success handler for a purchase or restore. The no-ads ID sets the saved no-ads flag, drops
    /// the settings no-ads button from UISetting's list and hides it, and removes PanelButton's
    /// button. Any other ID credits coins for matching catalogue entries. Both paths then save and
    /// close the overlay.
    /// </summary>
    public void BuyIAPProduct(string id)
    {
        Product product = UnityIAPController.Instance.GetProduct(id);

        string encrypted_receipt = product.receipt;

        string priceCode = product.metadata.isoCurrencyCode;
        int amount = (Decimal.ToInt32(product.metadata.localizedPrice * 100));

       float animTime = 0.5f;

        if(_NoAdsID == id){
            StartGameManager.Instance._saveGame._IsNoAds = true;
            
            UISetting.Instance._listButton.Remove(UISetting.Instance.btnNoAds);
            UISetting.Instance.btnNoAds.gameObject.SetActive(false);
            if (StartGameManager.Instance._saveGame._IsNoAds)
            {
                
                PanelButton.Instance.RemoveBtnNoAds();
            }
        }else{
            // The loop does not stop at the first match, so each catalogue entry with this store
            // ID is credited.
            for (int i = 0; i < APItemList.itemList.Count; i++)
            {
                if (APItemList.itemList[i].storeID.Equals(id))
                {

                    if (APItemList.itemList[i].type.Equals("0"))
                    {
                        // For type "0" entries, the currentCostIsSun feature flag only picks which
                        // label animates. The credit to the balance is the same either way.
                        if (GameDefineConstant.Instance.currentCostIsSun == GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE)
                        {
                            PanelButton.Instance.AddcurrentC(DesignHelper.ExcelToInt(APItemList.itemList[i].value));
                            // Count-up from the label's displayed number to the new balance over
                            // 0.5 seconds. The purchase sound is played on every update tick of
                            // the tween.
                            float fromValueSunCoin = float.Parse(txtSunCoin.text);
                            LeanTween.value(fromValueSunCoin, PanelButton.Instance.GetCurrentC(), animTime).setEaseLinear()
                                .setOnUpdate((float value) =>
                                {
                                    var valueReturnSunCoin = value;
                                    txtSunCoin.text = ((int) valueReturnSunCoin).ToString();
                                    MusicGameController.Instance.PlaySoundOneShort("sfx_purchase_done", 1.0f);
                                });
                        }
                        else
                        {
                            PanelButton.Instance.AddcurrentC(DesignHelper.ExcelToInt(APItemList.itemList[i].value));
                            float fromValueBitCoin = float.Parse(txtBitCoin.text);
                            LeanTween.value(fromValueBitCoin, PanelButton.Instance.GetCurrentC(), animTime).setEaseLinear()
                                .setOnUpdate((float value) =>
                                {
                                    var valueReturnBitCoin = value;
                                    txtBitCoin.text = ((int) valueReturnBitCoin).ToString();
                                    MusicGameController.Instance.PlaySoundOneShort("sfx_purchase_done", 1.0f);
                                });
                        }
                    }
                    else if (APItemList.itemList[i].type.Equals("1"))
                    {
                        PanelButton.Instance.AddcurrentC(DesignHelper.ExcelToInt(APItemList.itemList[i].value));
                        float fromValueSunCoin = float.Parse(txtSunCoin.text);
                        LeanTween.value(fromValueSunCoin, PanelButton.Instance.GetCurrentC(), animTime).setEaseLinear()
                            .setOnUpdate((float value) =>
                            {
                                var valueReturnSunCoin = value;
                                txtSunCoin.text = ((int) valueReturnSunCoin).ToString();
                                MusicGameController.Instance.PlaySoundOneShort("sfx_purchase_done", 1.0f);
                            });
                    }
                }
            }
        }

        // Runs on both paths, persisting the new balance or no-ads flag and then closing the
        // overlay opened by StartIAPPurchase.
        SaveGameManager.SaveGame();
        LoadingWaiting.Instance.EndWaiting();
    }
    /// <summary>
    /// Opens the loading overlay and waits frame by frame until its _playing flag clears, then
    /// starts the store purchase. Success routes to BuyIAPProduct and failure only closes the
    /// overlay.
    /// </summary>
    private IEnumerator StartIAPPurchase(string productId)
    {
        LoadingWaiting.Instance.StartWaiting();
        while(LoadingWaiting.Instance._playing)
        {
            yield return null;
        }

        UnityIAPController.Instance.BuyProductID(productId, suscess=>
        {
            Debug.Log("<-- StartIAPPurchase -->" + productId);
            BuyIAPProduct(productId);
        }, (suscess, reason)=>{
            LoadingWaiting.Instance.EndWaiting();
        });

        // Runs right after the request is issued, not after it completes. It closes UINoCoins if
        // that panel or PanelInGame is active.
        if (UINoCoins.Instance._isActive || PanelInGame.Instance._isActive)
        {
            UINoCoins.Instance.MoveOutUI();
        }

        yield return null;
    }


    /// <summary>
    /// Restores purchases behind the same overlay wait. Each restored product ID goes through
    /// BuyIAPProduct just like a new purchase. A per-product failure does nothing, and either
    /// completion or an error closes the overlay.
    /// </summary>
    private IEnumerator StartIAPRestore()
    {
        LoadingWaiting.Instance.StartWaiting();
        while (LoadingWaiting.Instance._playing)
        {
            yield return null;
        }

        UnityIAPController.Instance.RestorePurchases(productId =>
        {
            BuyIAPProduct(productId);
        }, (productId, reason) =>
        {
        }, (result) =>
        {
            LoadingWaiting.Instance.EndWaiting();
        }, (errorMessage) =>
        {
            LoadingWaiting.Instance.EndWaiting();
        });

        if (UINoCoins.Instance._isActive || PanelInGame.Instance._isActive)
        {
            UINoCoins.Instance.MoveOutUI();
        }
    }

    /// <summary>
    /// Holds a store name, transaction ID and payload. The parameterless constructor starts all
    /// three as empty strings.
    /// </summary>
    public class Receipt
    {
        public String Store;
        public string TransactionID;
        public string Payload;

        public Receipt()
        {
            Store = TransactionID = Payload = string.Empty;
        }

        public Receipt(string store, string transactionID, string payload)
        {
            Store = store;
            TransactionID = transactionID;
            Payload = payload;
        }
    }
}
