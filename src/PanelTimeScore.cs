using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the player's rank and the end-of-round countdown; the countdown blinks in its last
/// seconds.
/// </summary>
public class PanelTimeScore : BrineZoObject
{
    public Text txtRank;
    public Text txtToalBot;
    public GameObject panelTime;

    public bool _isCounting;

    public Text txtHour, txtDot, txtMinutes;

    float roofColorG, roofColorB, roofColorR;
    public Image imgOverTime;
    public static PanelTimeScore Instance;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    /// <summary>
    /// Out of the bots plus one counts the player in the field. A dead player is shown at the last
    /// rank, and MainRank is zero-based, so one is added.
    /// </summary>
    public void UpdatePanelTimeScore()
    {
        if (PlayerController.Instance.isOnlineModeActive)
        {
        }
        else
        {
            txtToalBot.text = (PlayerController.Instance.GetTotalBot() + 1).ToString();
        }
        if (MainCharacterController.Instance.YouDie)
        {
            txtRank.text = txtToalBot.text;
        }
        else
        {
            txtRank.text = (MainCharacterController.Instance.MainRank + 1).ToString();
        }
    }

    /// <summary>
    /// Guard so repeated calls never start a second overlapping countdown coroutine.
    /// </summary>
    public void TimeCountDownAction()
    {
        if (_isCounting)
            return;
        _isCounting = true;
        StartCoroutine(TimeCountDown());
    }

    public IEnumerator TimeCountDown()
    {
        // Counts down from one below the default time. Example: a default of 10 shows 09 first and
        // ends at 00.
        int countTurn = (int)PlayerController.Instance.DefaultTimeCountDown - 1;
        // Keeps the text's starting color so the blink can switch between it and red.
        roofColorR = txtHour.color.r;
        roofColorG = txtHour.color.g;
        roofColorB = txtHour.color.b;
        Color colorRoof = new Color(roofColorR, roofColorG, roofColorB);
        Color colorDef = new Color(1, 0, 0);
        Color imgOV = imgOverTime.color;
        imgOV.a = 0;
        imgOverTime.color = imgOV;
        txtHour.color = colorDef;
        txtDot.color = colorDef;
        txtMinutes.color = colorDef;
        for (int i = countTurn; i > -1; i--)
        {

            // Tests countTurn, which drops each pass, so the digits alternate between the original
            // color and red every second.
            if (countTurn % 2 == 0)
            {
                txtHour.color = colorRoof;
                txtDot.color = colorRoof;
                txtMinutes.color = colorRoof;
            }
            else
            {
                txtHour.color = colorDef;
                txtDot.color = colorDef;
                txtMinutes.color = colorDef;
            }
            // Four chained 0.245 s fades flash the overlay twice in about 0.98 s, which fits
            // inside the one-second wait.
            LeanTween.value(0, 1, 0.245f)
                .setEaseLinear()
                .setOnUpdate(value =>
                {
                    imgOV = imgOverTime.color;
                    imgOV.a = value;
                    imgOverTime.color = imgOV;
                })
                .setOnComplete(() =>
                {
                    LeanTween.value(1, 0, 0.245f)
                        .setEaseLinear()
                        .setOnUpdate(value =>
                        {
                            imgOV = imgOverTime.color;
                            imgOV.a = value;
                            imgOverTime.color = imgOV;
                        })
                        .setOnComplete(() =>
                        {
                            LeanTween.value(0, 1, 0.245f)
                                .setEaseLinear()
                                .setOnUpdate(value =>
                                {
                                    imgOV = imgOverTime.color;
                                    imgOV.a = value;
                                    imgOverTime.color = imgOV;
                                })
                                .setOnComplete(() =>
                                {
                                    LeanTween.value(1, 0, 0.245f)
                                        .setEaseLinear()
                                        .setOnUpdate(value =>
                                        {
                                            imgOV = imgOverTime.color;
                                            imgOV.a = value;
                                            imgOverTime.color = imgOV;
                                        });

                                });
                        });
                });
            string Minu = countTurn.ToString();
            // Pads single digits with a zero so the display stays two characters wide.
            if (countTurn < 10)
            {
                Minu = string.Format("0{0}", countTurn.ToString());
            }
            txtMinutes.text = Minu;
            countTurn--;
            yield return new WaitForSeconds(1);
        }
    }

}
