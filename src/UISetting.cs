/*
 * Runs the settings screen: a column of item panels scrolling upward in a loop, On/Off toggles for
 * sound and notifications, outside links, restoring earlier purchases and buying no-ads. Init must
 * run before ResetPanelSetting, because it builds _listButton, which the other methods index by
 * position (0 sound, 1 notifications, 5 back). ResetPanelSetting lays the panels out and starts
 * the scroll that Update drives until ButtonBack stops it. Restore and no-ads share one timeout
 * handle, so a new request cancels the pending timeout of the previous one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MEC;
using UnityEngine.Purchasing;

public class UISetting : BrineZoObject
{
    public static UISetting Instance;
    public Text buildVertion;
    public Button btnSound, btnNoti, btnContact, btnFb, btnTw, btnBack, btnRestore, btnNoAds, btnFbBackup, btnTutorial;
    /// <summary>
    /// Seven panels stacked and scrolled by Update as one looping column.
    /// </summary>
    public GameObject PanelItem, PanelItem1, PanelItem2, PanelItem3, PanelItem4, PanelItem5, PanelItem6;
    public static readonly string WeldenexFb = "https://www.facebook.com/samplestudio";
    public static readonly string WeldenexTw = "https://twitter.com/samplestudio?lang=en";
    public static readonly string WeldenexWeb = "https://www.samplestudio.example/";
    private bool _isActive;
    private GameObject btnBackOb;
    /// <summary>
    /// Handle of the pending loading-overlay timeout; it is killed before each new request and in
    /// DoneLoading.
    /// </summary>
    private CoroutineHandle coroHandleTimeOut;
    /// <summary>
    /// Seconds before the loading overlay is hidden if no restore callback has arrived.
    /// </summary>
    private float timeOutLoad = 5;
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    /// <summary>
    /// Positions matter because other methods use these indexes directly; btnNoAds is appended
    /// last, at index 9, and only while no-ads is not owned.
    /// </summary>
    public List<Button> _listButton;
    private float timetool = 0.2f;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void Init()
    {

        _listButton = new List<Button>();
        _listButton.Add(btnSound);
        _listButton.Add(btnNoti);
        _listButton.Add(btnContact);
        _listButton.Add(btnFb);
        _listButton.Add(btnTw);
        _listButton.Add(btnBack);
        _listButton.Add(btnRestore);
        _listButton.Add(btnFbBackup);
        _listButton.Add(btnTutorial);
        // When no-ads is owned, its button is hidden and left out of the list, so
        // ResetPanelSetting never resets its scale.
        if (!StartGameManager.Instance._saveGame._IsNoAds)
        {
            _listButton.Add(btnNoAds);
        }
        else
        {
            btnNoAds.gameObject.SetActive(false);
        }
        _isActive = false;
        // The third child of this object is taken as the back button and moved left by 40 percent
        // of StartGameManager's offsetPos.x; for example, an offsetPos.x of 100 moves it 40 units.
        btnBackOb = this.gameObject.transform.GetChild(2).gameObject;
        btnBackOb.transform.SetLocalPositionX(btnBackOb.transform.localPosition.x - StartGameManager.Instance.offsetPos.x * 0.4f);
        buildVertion.text = "Version : " + Application.version.ToString();
    }
    public void ResetPanelSetting()
    {

        foreach (Button b in _listButton)
        {
            // Undoes any press scale left behind by tweens that were stopped early.
            b.transform.localScale = Vector3.one;
        }
        // Index 5 is btnBack, whose pressed visual is its first child, so that child's scale is
        // reset too.
        _listButton[5].gameObject.transform.GetChild(0).gameObject.transform.localScale = Vector3.one;
        // Panels are stacked downward at 50 units per child. With 3 children in PanelItem and 2 in
        // PanelItem1, PanelItem sits at 0, PanelItem1 at -150 and PanelItem2 at -250.
        float value = 0;
        PanelItem.transform.SetLocalPositionY(value);
        value = value - PanelItem.transform.childCount * 50;

        PanelItem1.transform.SetLocalPositionY(value);
        value = value - PanelItem1.transform.childCount * 50;

        PanelItem2.transform.SetLocalPositionY(value);
        value = value - PanelItem2.transform.childCount * 50;

        PanelItem3.transform.SetLocalPositionY(value);
        value = value - PanelItem3.transform.childCount * 50;

        PanelItem4.transform.SetLocalPositionY(value);
        value = value - PanelItem4.transform.childCount * 50;

        PanelItem5.transform.SetLocalPositionY(value);
        value = value - PanelItem5.transform.childCount * 50;

        PanelItem6.transform.SetLocalPositionY(value);
        value = value - PanelItem6.transform.childCount * 50;

        // The sound button's label, its second child, mirrors the saved mute flag.
        if (StartGameManager.Instance._saveGame._IsMusicMute)
        {
            _listButton[0].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = "Off";
        }
        else
        {
            _listButton[0].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = "On";
        }
        // The flags are cleared here because ButtonBack stops all tweens, which can leave a
        // completion callback unrun and a flag stuck at false.
        _isBtnUpDone = true;
        _isBtnDownDone = true;
        _isActive = true;
    }
    private void Update()
    {
        // Each panel rises 2.5 units per frame, not scaled by frame time, and jumps to -800 once
        // it passes 490, so the column loops. At 60 frames per second a panel crosses the
        // 1290-unit span in about 8.6 s.
        if (_isActive)
        {
            float speed = 2.5f;
            float valueReset = -800;
            float valueShow = 490;
            PanelItem.transform.SetLocalPositionY(PanelItem.transform.localPosition.y + speed * 1);

            if (PanelItem.transform.localPosition.y > valueShow)
            {
                PanelItem.transform.SetLocalPositionY(valueReset);
            }

            PanelItem1.transform.SetLocalPositionY(PanelItem1.transform.localPosition.y + speed * 1);

            if (PanelItem1.transform.localPosition.y > valueShow)
            {

                PanelItem1.transform.SetLocalPositionY(valueReset);
            }
            PanelItem2.transform.SetLocalPositionY(PanelItem2.transform.localPosition.y + speed * 1);

            if (PanelItem2.transform.localPosition.y > valueShow)
            {

                PanelItem2.transform.SetLocalPositionY(valueReset);
            }
            PanelItem3.transform.SetLocalPositionY(PanelItem3.transform.localPosition.y + speed * 1);
            if (PanelItem3.transform.localPosition.y > valueShow)
            {

                PanelItem3.transform.SetLocalPositionY(valueReset);
            }
            PanelItem4.transform.SetLocalPositionY(PanelItem4.transform.localPosition.y + speed * 1);
            if (PanelItem4.transform.localPosition.y > valueShow)
            {

                PanelItem4.transform.SetLocalPositionY(valueReset);
            }
            PanelItem5.transform.SetLocalPositionY(PanelItem5.transform.localPosition.y + speed * 1);
            if (PanelItem5.transform.localPosition.y > valueShow)
            {

                PanelItem5.transform.SetLocalPositionY(valueReset);
            }
            PanelItem6.transform.SetLocalPositionY(PanelItem6.transform.localPosition.y + speed * 1);
            if (PanelItem6.transform.localPosition.y > valueShow)
            {

                PanelItem6.transform.SetLocalPositionY(valueReset);
            }
        }
    }
    public void ButtonBack()
    {
        // Stops the scroll first, then every tween, then hands control to PanelButton with button
        // 0.
        _isActive = false;
        StartGameManager.Instance.ForceStopAllLeanTween();
        PanelButton.Instance.onClickButton(0);
    }

    public void ButtonFaceBook()
    {
        // skipShowAdsPopUp is set on StartGameManager before each link is opened.
        StartGameManager.Instance.skipShowAdsPopUp = true;
        Application.OpenURL(WeldenexFb);
    }

    public void ButtonTwitter()
    {
        StartGameManager.Instance.skipShowAdsPopUp = true;
        Application.OpenURL(WeldenexTw);
    }

    public void ButtonWeb()
    {
        StartGameManager.Instance.skipShowAdsPopUp = true;

        Application.OpenURL(WeldenexWeb);
    }

    /// <summary>
    /// Every restore outcome calls this, and it kills the timeout so the five-second callback does
    /// not fire after a result has arrived.
    /// </summary>
    private void DoneLoading()
    {
        PanelInGame.Instance.DisActiveLoadingBlack();
        Timing.KillCoroutines(coroHandleTimeOut);
    }
    public void ButtonRestore()
    {
        // Any pending timeout from an earlier request is cancelled before the new overlay and
        // timeout start.
        Timing.KillCoroutines(coroHandleTimeOut);
        PanelInGame.Instance.ActiveLoadingBlack();
        coroHandleTimeOut = Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(timeOutLoad, () =>
        {
            PanelInGame.Instance.DisActiveLoadingBlack();
        }));
        // The restore request itself starts one second later, inside a delayed callback.
        Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(1, () =>
        {
            // The catch covers only exceptions thrown while RestorePurchases runs; callbacks that
            // run after it returns are outside it.
            try
            {
                // On success the restored product goes to UIShopCoin, PanelButton removes its
                // no-ads button and the restore dialog shows text 0. Every other outcome shows
                // text 1, and all paths call DoneLoading.
                UnityIAPController.Instance.RestorePurchases(onBuySuccess =>
                {
                    UIShopCoin.Instance.BuyIAPProduct(onBuySuccess);
                    Debug.Log("<>==### onBuySuccess SHOW: " + onBuySuccess);
                    DoneLoading();
                    PanelButton.Instance.RemoveBtnNoAds();
                    UIRestore.Instance.ActiveUI(0);
                }, (onBuyFail, onBuyFail2) =>
                {
                    Debug.Log("<>==### onBuyFail SHOW: " + onBuyFail + "==" + onBuyFail2);
                    DoneLoading();
                    UIRestore.Instance.ActiveUI(1);
                }, onComplete =>
                {
                    Debug.Log("<>==### onComplete SHOW: " + onComplete);
                    DoneLoading();
                    UIRestore.Instance.ActiveUI(1);
                }, onRestoreFail =>
                {
                    Debug.Log("<>==### onRestoreFail SHOW: " + onRestoreFail);
                    DoneLoading();
                    UIRestore.Instance.ActiveUI(1);
                });
            }
            catch (System.Exception e)
            {
                Debug.Log("<===### Restore Error " + e);
                DoneLoading();
                UIRestore.Instance.ActiveUI(1);
            }
        }));
    }
    public void ButtonNoAds()
    {
        // When no-ads is already owned, only a short loading overlay appears; DoneLoading hides it
        // after one second, ahead of the five-second timeout.
        if (StartGameManager.Instance._saveGame._IsNoAds)
        {
            Timing.KillCoroutines(coroHandleTimeOut);
            PanelInGame.Instance.ActiveLoadingBlack();
            coroHandleTimeOut = Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(timeOutLoad, () =>
            {
                PanelInGame.Instance.DisActiveLoadingBlack();
            }));
            Timing.RunCoroutine(GameObjectHelper.Instance.DelayMethodCoro_Float(1, () =>
            {
                DoneLoading();
            }));
        }
        else
            try
            {
                Debug.Log("UIShopCoin.Instance._NoAdsAndroid : " + UIShopCoin.Instance._NoAdsID);
                // Buys shop entry 8 through UIShopCoin; exceptions thrown here are logged and
                // otherwise ignored.
                UIShopCoin.Instance.ButtonBuy(8);

            }
            catch (System.Exception e)
            {
                Debug.Log("<===### NoAds Error " + e);

            }
    }
    public void ButtonSound()
    {
        // The label text itself holds the state: "Off" becomes "On" and anything else becomes
        // "Off". The saved mute flag, the music and the save then follow the new label.
        string valueButtonOnOff = _listButton[0].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
        if (valueButtonOnOff == "Off")
        {
            valueButtonOnOff = "On";
        }
        else
        {
            valueButtonOnOff = "Off";
        }
        _listButton[0].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
        if (valueButtonOnOff == "Off")
        {

            StartGameManager.Instance._saveGame._IsMusicMute = true;
            MusicGameController.Instance.MusicBackGroudStop();
            SaveGameManager.SaveGame();
        }
        else
        {
            StartGameManager.Instance._saveGame._IsMusicMute = false;
            MusicGameController.Instance.MusicBackGroudPlayInGame();
            SaveGameManager.SaveGame();
        }
    }

    public void ButtonNoti()
    {
        // Only the label flips; nothing is saved or passed on.
        string valueButtonOnOff = _listButton[1].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
        if (valueButtonOnOff == "Off")
        {
            valueButtonOnOff = "On";
        }
        else
        {
            valueButtonOnOff = "Off";
        }
        _listButton[1].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
    }
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        // The tap sound plays only when the press is not blocked by a running tween.
        MusicGameController.Instance.PlaySoundOneShort("sfx_button_tap", 1);

        // For index 5 the back button's first child is scaled instead of the button itself.
        if (btnNumber == 5)
        {
            LeanTween.scale(_listButton[btnNumber].gameObject.transform.GetChild(0).gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => _isBtnDownDone = true);
        }
        else
        {
            Debug.Log("btnNumber btnNumber : " + btnNumber);
            LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => _isBtnDownDone = true);
        }
        // Indexes 0 and 1 also flip their On/Off label on press, and AniButtonUp flips it again on
        // release, so a change to either flip changes the label seen after a full tap.
        switch (btnNumber)
        {
            case 0:
                string valueButtonOnOff = _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                if (valueButtonOnOff == "Off")
                {
                    valueButtonOnOff = "On";
                }
                else
                {
                    valueButtonOnOff = "Off";
                }
                _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
                break;
            case 1:
                valueButtonOnOff = _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                if (valueButtonOnOff == "Off")
                {
                    valueButtonOnOff = "On";
                }
                else
                {
                    valueButtonOnOff = "Off";
                }
                _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
                break;
        }
    }

    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
            return;
        _isBtnUpDone = false;
        // Release mirrors the press: it scales back to 1, again acting on the first child for
        // index 5.
        if (btnNumber == 5)
        {
            LeanTween.scale(_listButton[btnNumber].gameObject.transform.GetChild(0).gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => _isBtnUpDone = true);
        }
        else
        {
            LeanTween.scale(_listButton[btnNumber].gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => _isBtnUpDone = true);
        }
        switch (btnNumber)
        {
            case 0:
                string valueButtonOnOff = _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                if (valueButtonOnOff == "Off")
                {
                    valueButtonOnOff = "On";
                }
                else
                {
                    valueButtonOnOff = "Off";
                }
                _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
                break;
            case 1:
                valueButtonOnOff = _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text;
                if (valueButtonOnOff == "Off")
                {
                    valueButtonOnOff = "On";
                }
                else
                {
                    valueButtonOnOff = "Off";
                }
                _listButton[btnNumber].gameObject.transform.GetChild(1).gameObject.GetComponent<Text>().text = valueButtonOnOff;
                break;
        }
    }
}
