/*
 * Shows a dialog telling the player whether a purchase restore found anything. ActiveUI activates
 * the object, prepares it through Init, picks the message and runs MoveIn. MoveOut fades the
 * dialog out, and once the fade finishes DisActiveUI resets its state and hides it again.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIRestore : BrineZoObject
{
    public static UIRestore Instance;
    public bool IsActive;
    public GameObject PanelRestore;
    public Image imgBG, imgDialog;
    public Button btnOK;
    public Text txtBody;
    private CanvasGroup canvasGroupShow;
    private string RESTORE_SUCCESS = "Previous purchases are successfully restored.";
    private string RESTORE_NO = "There’re no items to restore.";
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    private float timetool = 0.2f;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    private void Start()
    {
        // Hidden from the first frame on; ActiveUI reactivates it.
        gameObject.SetActive(false);
    }

    public void Init()
    {
        transform.localPosition = Vector3.zero;
        // The dialog starts at scale 0, so MoveIn's pop begins from nothing.
        imgDialog.transform.localScale = Vector3.zero;

        canvasGroupShow = PanelRestore.gameObject.GetComponent<CanvasGroup>();
        IsActive = true;
    }
    /// <summary>
    /// Clears the background alpha and both button flags so the next ActiveUI starts from a known
    /// state; here it is called only through DisActiveUI.
    /// </summary>
    public void Reset()
    {
        Color backgroundColor = imgBG.color;
        backgroundColor.a = 0;
        imgBG.color = backgroundColor;
        _isBtnUpDone = true;
        _isBtnDownDone = true;
        IsActive = false;
    }
    public void ActiveUI(int textCase)
    {
        gameObject.SetActive(true);
        Init();
        // 0 selects the success text and 1 the nothing-to-restore text; any other value keeps
        // whatever text was shown last.
        switch (textCase)
        {
            case 0:
                txtBody.text = RESTORE_SUCCESS;
                break;
            case 1:
                txtBody.text = RESTORE_NO;
                break;
        }
        MoveIn();
    }
    public void DisActiveUI()
    {
        Reset();
        gameObject.SetActive(false);
    }

    private void MoveIn()
    {
        canvasGroupShow.alpha = 1;

        Color colorBG = imgBG.color;
        // The background fades to 0.95 rather than 1, so it stays slightly see-through; MoveOut
        // starts its fade from the same 0.95.
        LeanTween.value(0, 0.95f, 0.4f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });

        // After 0.1 s the dialog pops from 0 to 1.2, then settles at 1.
        LeanTween.scale(imgDialog.gameObject, Vector3.one * 1.2f, 0.2f).setDelay(0.1f).setOnComplete(() =>
        {
            LeanTween.scale(imgDialog.gameObject, Vector3.one, 0.1f);
        });

    }

    public void MoveOut()
    {
        canvasGroupShow.alpha = 1;
        Color colorBG = imgBG.color;
        LeanTween.value(0.95f, 0, 0.3f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });
        LeanTween.value(1, 0, 0.3f).setOnUpdate((float value) =>
        {
            canvasGroupShow.alpha = value;
        }).setOnComplete(() =>
        {
            DisActiveUI();
        });
        LeanTween.scale(imgDialog.gameObject, Vector3.zero, 0.2f);
    }

    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        // Only 0 (btnOK) animates; any other value leaves the flag false.
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(btnOK.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete(() => _isBtnDownDone = true);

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
                LeanTween.scale(btnOK.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete(() => _isBtnUpDone = true);
                break;
        }
    }
}
