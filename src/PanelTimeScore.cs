/*
 * Shows the player's rank against the match total and runs a final countdown on the clock text.
 * UpdatePanelTimeScore fills the total and rank labels from PlayerController and
 * MainCharacterController. TimeCountDownAction starts the TimeCountDown coroutine, guarded by
 * _isCounting. The coroutine ticks txtMinutes down once per second, blinking the digits between
 * red and their starting colour and pulsing the imgOverTime overlay.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PanelTimeScore : BrineZoObject
{
    public Text txtRank;
    public Text txtToalBot;
    public GameObject panelTime;

    public bool _isCounting;

    public Text txtHour, txtDot, txtMinutes;

    float startColorG, startColorB, startColorR;
    public Image imgOverTime;
    public static PanelTimeScore Instance;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void UpdatePanelTimeScore()
    {
        if (PlayerController.Instance.isOnlineModeActive)
        {
        }
        else
        {
            // Offline, the total counts every bot plus the player. Online, this label is left as
            // it was.
            txtToalBot.text = (PlayerController.Instance.GetTotalBot() + 1).ToString();
        }
        if (MainCharacterController.Instance.YouDie)
        {
            // A dead player is shown in last place, equal to the total.
            txtRank.text = txtToalBot.text;
        }
        else
        {
            // MainRank is zero-based here, so 0 shows as rank 1.
            txtRank.text = (MainCharacterController.Instance.MainRank + 1).ToString();
        }
    }

    public void TimeCountDownAction()
    {
        // _isCounting is never cleared in this class, so after the first start, later calls return
        // without launching a second coroutine.
        if (_isCounting)
            return;
        _isCounting = true;
        StartCoroutine(TimeCountDown());
    }

    public IEnumerator TimeCountDown()
    {
        // Starts one below the default time. With a default of 10, the labels show 09 down to 00,
        // ten ticks one second apart.
        int countTurn = (int)PlayerController.Instance.DefaultTimeCountDown - 1;
        // The start colour is sampled before the text is turned red, so it keeps whatever colour
        // the label had.
        startColorR = txtHour.color.r;
        startColorG = txtHour.color.g;
        startColorB = txtHour.color.b;
        Color colorStart = new Color(startColorR, startColorG, startColorB);
        Color colorRed = new Color(1, 0, 0);
        Color overlayColor = imgOverTime.color;
        // The overlay begins fully transparent before the first pulse.
        overlayColor.a = 0;
        imgOverTime.color = overlayColor;
        txtHour.color = colorRed;
        txtDot.color = colorRed;
        txtMinutes.color = colorRed;
        for (int i = countTurn; i > -1; i--)
        {

            // countTurn falls in step with i, so odd values show red and even values the start
            // colour, making the digits blink each second.
            if (countTurn % 2 == 0)
            {
                txtHour.color = colorStart;
                txtDot.color = colorStart;
                txtMinutes.color = colorStart;
            }
            else
            {
                txtHour.color = colorRed;
                txtDot.color = colorRed;
                txtMinutes.color = colorRed;
            }
            // Four chained 0.245-second fades make two overlay pulses lasting 0.98 seconds, just
            // inside the one-second wait.
            LeanTween.value(0, 1, 0.245f)
                .setEaseLinear()
                .setOnUpdate(value =>
                {
                    overlayColor = imgOverTime.color;
                    overlayColor.a = value;
                    imgOverTime.color = overlayColor;
                })
                .setOnComplete(() =>
                {
                    LeanTween.value(1, 0, 0.245f)
                        .setEaseLinear()
                        .setOnUpdate(value =>
                        {
                            overlayColor = imgOverTime.color;
                            overlayColor.a = value;
                            imgOverTime.color = overlayColor;
                        })
                        .setOnComplete(() =>
                        {
                            LeanTween.value(0, 1, 0.245f)
                                .setEaseLinear()
                                .setOnUpdate(value =>
                                {
                                    overlayColor = imgOverTime.color;
                                    overlayColor.a = value;
                                    imgOverTime.color = overlayColor;
                                })
                                .setOnComplete(() =>
                                {
                                    LeanTween.value(1, 0, 0.245f)
                                        .setEaseLinear()
                                        .setOnUpdate(value =>
                                        {
                                            overlayColor = imgOverTime.color;
                                            overlayColor.a = value;
                                            imgOverTime.color = overlayColor;
                                        });

                                });
                        });
                });
            string countText = countTurn.ToString();
            // Pads single digits, so 7 shows as "07".
            if (countTurn < 10)
            {
                countText = string.Format("0{0}", countTurn.ToString());
            }
            txtMinutes.text = countText;
            countTurn--;
            yield return new WaitForSeconds(1);
        }
    }

}
