/*
 * Runs a pop-up that lets the player pay suns to finish a flower's remaining timer early. Init
 * caches the CanvasGroup and reads the seconds-per-sun rate, so it must run before Reset, MoveIn
 * or MoveOut, which all use that group. MoveIn resets the panel, shows the chosen flower's icon
 * and stores its remaining time. Update then mirrors PanelTree's countdown text and writes the
 * price, and ButtonBuy parses that price back from txtSun to charge it. The shared _isActive flag
 * stops Update once the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class PanelSpeedUp : BrineZoObject
{
    public static PanelSpeedUp Instance;
    public CoinSunItemList coinsunDesign;

    CanvasGroup canvasGroup;
    public Button btnBuy;
    public GameObject PanelBuy;
    public GameObject flowerBuy;

    public Text txtTime;
    public Text txtSun;

    int flowerOldIndex;

    /// <summary>
    /// Seconds that one sun buys: the remote-config minutes times 60, set in Init.
    /// </summary>
    float timePerSun;

    public bool _isActive;
    bool _isBtnUpDone = true;
    bool _isBtnDownDone = true;

    float timetool = 0.2f;
    /// <summary>
    /// Remaining time handed to MoveIn. Nothing here counts it down, so the price shown stays fixed
    /// while the panel is open.
    /// </summary>
    public float timeflower;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    private void Update()
    {
        if (!_isActive)
            return;

        // Only indices 0 to 3 have a countdown label on PanelTree; any other index leaves txtTime
        // unchanged.
        switch (PanelTree.Instance.flowerIndex)
        {
            case 0:
                txtTime.text = PanelTree.Instance.txtCountTime.text;
                break;
            case 1:
                txtTime.text = PanelTree.Instance.txtCountTime1.text;
                break;
            case 2:
                txtTime.text = PanelTree.Instance.txtCountTime2.text;
                break;
            case 3:
                txtTime.text = PanelTree.Instance.txtCountTime3.text;
                break;
            default:
                break;
        }
        // The price rounds down and adds one, so any leftover time costs at least one sun.
        // Example: timePerSun 300 and timeflower 650 give 2 + 1 = 3 suns, while timeflower 0 gives
        // 1.
        txtSun.text = ((int)(timeflower / timePerSun) + 1).ToString();
    }

    public void Init()
    {
        canvasGroup = transform.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        _isActive = false;
        _isBtnUpDone = true;
        _isBtnDownDone = true;

        timePerSun = FirebaseRemoteController.Instance.GetSun_To_Minutes() * 60;

        // PanelBuy starts at half size so the scale tween in MoveIn grows it to full.
        PanelBuy.transform.localScale = Vector3.one * 0.5f;
        flowerOldIndex = 0;
    }

    public void Reset()
    {
        canvasGroup.alpha = 0;
        canvasGroup.blocksRaycasts = false;
        _isActive = false;
        _isBtnUpDone = true;
        _isBtnDownDone = true;
        btnBuy.gameObject.transform.localScale = Vector3.one;

        // Restores half size after MoveOut or ButtonBuy has shrunk PanelBuy to zero.
        PanelBuy.transform.localScale = Vector3.one * 0.5f;

        // Hides all five flower icons so MoveIn can show just one, which means the flowerIndex
        // passed there must be 0 to 4.
        flowerBuy.transform.GetChild(0).transform.gameObject.SetActive(false);
        flowerBuy.transform.GetChild(1).transform.gameObject.SetActive(false);
        flowerBuy.transform.GetChild(2).transform.gameObject.SetActive(false);
        flowerBuy.transform.GetChild(3).transform.gameObject.SetActive(false);
        flowerBuy.transform.GetChild(4).transform.gameObject.SetActive(false);
    }

    public void MoveIn(int flowerIndex, float timeActive)
    {
        Reset();
        Debug.Log("flowerIndex " + flowerIndex);
        flowerBuy.transform.GetChild(flowerIndex).transform.gameObject.SetActive(true);
        _isActive = true;
        timeflower = timeActive;
        // The scale and alpha tweens both last 0.2 seconds, so the panel grows and fades in
        // together.
        LeanTween.scale(PanelBuy, Vector3.one, 0.2f).setEaseOutQuad(); ;
        // Raycasts open at once, before the fade finishes, so the buy button responds during the
        // tween.
        canvasGroup.blocksRaycasts = true;

        LeanTween.value(0, 1, 0.2f)
            .setEaseLinear()
            .setOnUpdate(value =>
            {
                canvasGroup.alpha = value;
            });
    }

    public void MoveOut()
    {
        _isActive = false;
        canvasGroup.blocksRaycasts = false;
        LeanTween.scale(PanelBuy, Vector3.zero, 0.2f).setEaseOutQuad();

        LeanTween.value(1, 0, 0.2f)
            .setEaseLinear()
            .setOnUpdate(value =>
            {
                canvasGroup.alpha = value;
            });
    }

    public void ButtonBuy()
    {
        // The price is read back from the text Update last wrote, so the check and the charge use
        // exactly the number shown.
        if (PanelButton.Instance.GetCurrentC() < int.Parse(txtSun.text))
        {
           // With too little currency the panel stays open, and the no-coins UI is given the
           // required amount.
           UINoCoins.Instance.MoveInUI(int.Parse(txtSun.text), true);
        }
        else
        {
            _isActive = false;
            canvasGroup.blocksRaycasts = false;
            PanelTree.Instance.ChageFlowerToCanOpen();
            LeanTween.scale(PanelBuy, Vector3.zero, 0.2f).setEaseOutQuad();
            // Deducts the price by adding its negative.
            PanelButton.Instance.AddcurrentC((int.Parse(txtSun.text)) * -1);
            LeanTween.value(1, 0, 0.2f)
            .setEaseLinear()
            .setOnUpdate(value =>
            {
                canvasGroup.alpha = value;
            });
        }

    }


    public void AniButtonDown(int btnNumber)
    {
        // Each flag blocks a new press tween until the current one completes, so rapid taps do not
        // stack tweens on btnBuy.
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnBuy.gameObject, Vector3.one * 0.8f, timetool)
                    .setEaseOutQuart()
                    .setOnComplete(() =>
                    {
                        _isBtnDownDone = true;
                    });
                break;
            default:
                break;
        }
    }

    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
            return;
        _isBtnUpDone = false;
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnBuy.gameObject, Vector3.one, timetool)
                    .setEaseOutQuart()
                    .setOnComplete(() =>
                    {
                        _isBtnUpDone = true;

                    });
                break;
            default:
                break;
        }
    }
}
