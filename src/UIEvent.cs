/*
 * Event pop-up panel. ActiveUI enables the object and Init resets it, caching the panel's
 * CanvasGroup and turning on UIHalloween if it is off. EventMoveIn fades the background to half
 * alpha and pops the panel in. EventMoveOut shrinks and fades it, then deactivates the object.
 * RollLineActive is a separate per-call step for a scrolling lane.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIEvent : BrineZoObject
{
    public static UIEvent Instance;

    public GameObject PanelEvent;
    private CanvasGroup canvasGroupUI;
    public Image imgBG;

    private Coroutine CoroEventOut;


    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton(ref Instance, false, false);

    }

    public void Init()
    {
        (this.gameObject.GetComponent<Image>()).raycastTarget = (false);
        C_Transform.transform.localPosition = Vector3.zero;
        PanelEvent.transform.localScale = Vector3.zero;
        // EventMoveOut fades through this cached CanvasGroup, so Init must have run first, as it
        // does through ActiveUI or EventMoveIn.
        canvasGroupUI = PanelEvent.transform.GetComponent<CanvasGroup>();
        canvasGroupUI.alpha = 1;
        Color colorBG = imgBG.color;
        colorBG.a = 0;
        imgBG.color = colorBG;
        // Stops CoroEventOut if a coroutine is stored there.
        if (CoroEventOut != null)
        {
            StopCoroutine(CoroEventOut);
        }

		// ActiveUI on UIHalloween is called only when its IsActive is false.
		if(UIHalloween.Instance.IsActive== false)
        {
		UIHalloween.Instance.ActiveUI();
        }
    }

    public void Reset()
    {
    }

    #region Ham Move

    public void ActiveUI()
    {
        gameObject.SetActive(true);
        Init();
    }

    public void DisActiveUI()
    {
        Reset();
        gameObject.SetActive(false);
    }


    /// <summary>
    /// Moves the lane down by speed on each call and jumps it to bottom once below stopPosition: at
    /// y -5 with speed 10 and stopPosition -10, it reaches -15 and is moved to bottom.
    /// </summary>
    public void RollLineActive(Transform LaneTranform, float speed, float bottom, Vector3 tagetPosition, float stopPosition)
    {
        LaneTranform.SetLocalPositionY(LaneTranform.localPosition.y - speed);
        if (LaneTranform.localPosition.y < stopPosition)
        {
            LaneTranform.SetLocalPositionY(bottom);
        }
    }

    public void EventMoveIn()
    {

		Debug.Log("EventMoveIn EventMoveIn EventMoveIn");
		ActiveUI();
        Color colorBG = imgBG.color;
        LeanTween.value(0, 0.5f, 0.2f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });
        // After a 0.1s delay the panel grows to 1.2 over 0.4s, settles to 1 over 0.2s, and only
        // then does the background take raycasts.
        LeanTween.scale(PanelEvent, Vector3.one * 1.2f, 0.4f).setDelay(0.1f).setOnComplete(() =>
        {
            LeanTween.scale(PanelEvent, Vector3.one, 0.2f).setOnComplete(() =>
            {
                (imgBG.gameObject.GetComponent<Image>()).raycastTarget = (true);
            }); ;
        });

    }

    /// <summary>
    /// All three tweens last 0.2s. The background fade starts at 0.5, matching EventMoveIn's end
    /// value, and its completion calls DisActiveUI.
    /// </summary>
    public void EventMoveOut()
    {

        float time = 0.2f;
        LeanTween.scale(PanelEvent, Vector3.zero, time);


        LeanTween.value(1, 0, time).setOnUpdate((float value) =>
        {
            canvasGroupUI.alpha = value;
        });

        Color colorBG = imgBG.color;
        LeanTween.value(0.5f, 0, time).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        }).setOnComplete(() =>
        {
            DisActiveUI();

        });
    }


    #endregion
}
