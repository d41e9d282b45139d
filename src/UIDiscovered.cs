/*
 * Pop-up that reveals newly collected bugs. Callers add each new bug with AddNewSkin, which fills
 * the next of seven bug images and counts them. MoveIn resets the panel, waits for PanelButton's
 * timeHome plus 0.1s, fades in the background and pops the panel. It then lays out one to seven
 * gift templates by that count, staggers their appearance and counts up the have/need numbers.
 * MoveOut is accepted only once MoveIn's final one-second wait has passed; it fades everything out
 * and zeroes the count for the next batch.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIDiscovered : BrineZoObject
{
    public static UIDiscovered Instance;

    /// <summary>
    /// Bugs added since the last MoveOut; it picks the image AddNewSkin fills and the layout MoveIn
    /// uses, and only MoveOut's completion resets it to 0.
    /// </summary>
    private int NumSkinCount = 0;
    public GameObject PanelBlock;
    public GameObject PanelDiscovered;

    public GameObject imgButtonOK;

    public Image imgBG;
    public ParticleSystem partiLong;
    public ParticleSystem partiResult;

    public GameObject imgGiftTemplate1;
    public GameObject imgGiftTemplate2;
    public GameObject imgGiftTemplate3;
    public GameObject imgGiftTemplate4;
    public GameObject imgGiftTemplate5;
    public GameObject imgGiftTemplate6;
    public GameObject imgGiftTemplate7;

    public MatrixModel imgGift1;
    public MatrixModel imgGift2;
    public MatrixModel imgGift3;
    public MatrixModel imgGift4;
    public MatrixModel imgGift5;
    public MatrixModel imgGift6;
    public MatrixModel imgGift7;

    public Image imgBug1;
    public Image imgBug2;
    public Image imgBug3;
    public Image imgBug4;
    public Image imgBug5;
    public Image imgBug6;
    public Image imgBug7;

    /// <summary>
    /// Set by AddNewSkin and cleared when MoveOut finishes.
    /// </summary>
    public bool _haveNewBug;

    public Text txtBugHave;
    public Text txtBugNeed;



    /// <summary>
    /// Gate for MoveOut; set true one second after the panel settles in MoveIn, and cleared as soon
    /// as MoveOut starts.
    /// </summary>
    private bool _isCanOut;

    /// <summary>
    /// Stagger between consecutive gift templates; with seven shown the last starts 6 × 0.05 = 0.3s
    /// after the first.
    /// </summary>
    private float timeAppear = 0.05f;

    /// <summary>
    /// Stop a new press or release tween from starting while the previous one on the OK button is
    /// still running.
    /// </summary>
    private bool _isBtnUpDone = true;
    private bool _isBtnDownDone = true;
    private float timetool = 0.2f;

    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton(ref Instance, false, false);

    }

    /// <summary>
    /// Hides the panel and replaces the first three imgGift fields with new MatrixModel(0, 1)
    /// instances.
    /// </summary>
    public void Init()
    {
        PanelDiscovered.SetActive(false);

        imgGift1 = new MatrixModel(0, 1);
        imgGift2 = new MatrixModel(0, 1);
        imgGift3 = new MatrixModel(0, 1);
    }

    /// <summary>
    /// Puts everything in MoveIn's starting state: block and panel active but the panel at scale
    /// zero, all seven templates at scale zero, particles stopped, background fully transparent,
    /// texts empty and button flags ready.
    /// </summary>
    public void Reset()
    {
        PanelBlock.SetActive(true);
        PanelDiscovered.SetActive(true);
        PanelDiscovered.transform.localScale = Vector3.zero;

        imgGiftTemplate1.transform.localScale = Vector3.zero;
        imgGiftTemplate2.transform.localScale = Vector3.zero;
        imgGiftTemplate3.transform.localScale = Vector3.zero;
        imgGiftTemplate4.transform.localScale = Vector3.zero;
        imgGiftTemplate5.transform.localScale = Vector3.zero;
        imgGiftTemplate6.transform.localScale = Vector3.zero;
        imgGiftTemplate7.transform.localScale = Vector3.zero;

        partiLong.Stop();
        partiResult.Stop();

		Color colorBG = imgBG.color;
		colorBG.a = 0;
		imgBG.color = colorBG;

        _isBtnUpDone = true;
        _isBtnDownDone = true;

        // PanelDiscovered must carry a CanvasGroup; alpha goes back to 1 because MoveOut fades it
        // to 0.
        CanvasGroup canvasGroupShow = PanelDiscovered.gameObject.GetComponent<CanvasGroup>();
		canvasGroupShow.alpha = 1;

        PanelBlock.transform.SetLocalPositionY(0);
        txtBugHave.text = string.Empty;
        txtBugNeed.text = string.Empty;
    }

    public void MoveIn()
    {
        Reset();
        // The delay is read when MoveIn is called, as PanelButton.Instance.timeHome plus 0.1s.
        StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(PanelButton.Instance.timeHome + 0.1f , () =>
        {
            MusicGameController.Instance.PlaySoundOneShort("sfx_level_up", 1f);

            // Color is a struct, so the lambda works on this captured copy and reassigns the whole
            // color on each update to change alpha.
            Color colorBG = imgBG.color;
            LeanTween.value(0, 0.8f, 0.3f).setOnUpdate((float value) =>
            {
                colorBG.a = value;
                imgBG.color = colorBG;
            });
            // The panel jumps to 0.4, grows to 1.2 in 0.2s, and the tween below waits those 0.2s
            // before settling it to 1 in 0.1s.
            PanelDiscovered.transform.localScale = Vector3.one * 0.4f;
            LeanTween.scale(PanelDiscovered, Vector3.one * 1.2f, 0.2f).setOnComplete(() =>
            {
                Debug.Log("<====#### NumSkinCount : " + NumSkinCount);
                // Counts of 0 and 1 both show one template, 2 to 6 use the matching layout, and 7
                // or more use seven; e.g. 4 new bugs call MoveFour.
                if (NumSkinCount < 2)
                {
                    MoveOne();

                }
                else if (NumSkinCount < 3)
                {

                    MoveTwo();
                }
                else if (NumSkinCount < 4)
                {
                    MoveThree();
                }
                else if (NumSkinCount < 5)
                {
                    MoveFour();
                }
                else if (NumSkinCount < 6)
                {
                    MoveFive();
                }
                else if (NumSkinCount < 7)
                {
                    MoveSix();
                }
                else
                {
                    MoveSeven();
                }
            });
			LeanTween.scale(PanelDiscovered, Vector3.one, 0.1f).setDelay(0.2f).setOnComplete(() =>
			{
				// Particles start and the numbers begin counting only once the panel has settled
				// at full size.
				partiLong.Simulate(0f,true);
				partiResult.Simulate(0f,true);
				NumberRun();

			// MoveOut stays ignored until this one-second wait ends.
			StartCoroutine(GameObjectHelper.Instance.DelayMethodCore(1f,() => {
					_isCanOut = true;
				}));
			});
        }));
    }

	/// <summary>
	/// Counts two numbers up from 0 over 0.5s after a 0.5s delay: bugs found in this batch, and
	/// bugs still missing overall. With 20 bugs in total and 12 saved, the second counts up to 8.
	/// Values are truncated to int on each update.
	/// </summary>
	void NumberRun()
	{
        int numNeed = PanelShopBee.Instance.BugAllCount - StartGameManager.Instance._saveGame.ListBug.Count;
        LeanTween.value(0f, NumSkinCount, 0.5f).setDelay(0.5f).setOnUpdate((float value) => {
            txtBugHave.text = ((int)value).ToString();
        });
        LeanTween.value(0f, numNeed, 0.5f).setDelay(0.5f).setOnUpdate((float value) =>
        {
            txtBugNeed.text = ((int)value).ToString();
        });
    }

    /// <summary>
    /// set ảnh bug
    /// </summary>
    /// <param name="indexSkin"></param>
    /// <param name="bugRare"></param>
    public void AddNewSkin(int indexSkin, int bugRare)
    {
        _haveNewBug = true;
        Debug.Log("AddNewSkin NumSkinCount : " + NumSkinCount);
        // Counts 0 to 6 fill imgBug1 to imgBug7 in order; further calls still raise the count but
        // set no image.
        switch (NumSkinCount)
        {
            case 0:
                imgBug1.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 1:
                imgBug2.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 2:
                imgBug3.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 3:
                imgBug4.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 4:
                imgBug5.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 5:
                imgBug6.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
            case 6:
                imgBug7.sprite = SkinManager.Instance.getBugSprite(indexSkin, bugRare);
                break;
        }
        NumSkinCount++;
    }

    /// <summary>
    /// Two rows at y 100 and 40, spread from x -190 to 190; the smaller layouts below use the same
    /// rows with narrower spreads.
    /// </summary>
    void MoveSeven()
    {
        Debug.Log("<===### Move 7");

        imgGiftTemplate1.transform.SetLocalPositionX(-130);
        imgGiftTemplate1.transform.SetLocalPositionY(100);

        imgGiftTemplate2.transform.SetLocalPositionX(-190);
        imgGiftTemplate2.transform.SetLocalPositionY(40);

        imgGiftTemplate3.transform.SetLocalPositionX(-65);
        imgGiftTemplate3.transform.SetLocalPositionY(40);

        imgGiftTemplate4.transform.SetLocalPositionX(0);
        imgGiftTemplate4.transform.SetLocalPositionY(100);

        imgGiftTemplate5.transform.SetLocalPositionX(60);
        imgGiftTemplate5.transform.SetLocalPositionY(40);

        imgGiftTemplate6.transform.SetLocalPositionX(130);
        imgGiftTemplate6.transform.SetLocalPositionY(100);

        imgGiftTemplate7.transform.SetLocalPositionX(190);
        imgGiftTemplate7.transform.SetLocalPositionY(40);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
        BugNewAppear(imgGiftTemplate3, timeAppear * 2);
        BugNewAppear(imgGiftTemplate4, timeAppear * 3);
        BugNewAppear(imgGiftTemplate5, timeAppear * 4);
        BugNewAppear(imgGiftTemplate6, timeAppear * 5);
        BugNewAppear(imgGiftTemplate7, timeAppear * 6);
    }

    void MoveSix()
    {
        Debug.Log("<===### Move 6");
        imgGiftTemplate1.transform.SetLocalPositionX(-100);
        imgGiftTemplate1.transform.SetLocalPositionY(100);

        imgGiftTemplate2.transform.SetLocalPositionX(-160);
        imgGiftTemplate2.transform.SetLocalPositionY(40);

        imgGiftTemplate3.transform.SetLocalPositionX(-35);
        imgGiftTemplate3.transform.SetLocalPositionY(40);

        imgGiftTemplate4.transform.SetLocalPositionX(30);
        imgGiftTemplate4.transform.SetLocalPositionY(100);

        imgGiftTemplate5.transform.SetLocalPositionX(90);
        imgGiftTemplate5.transform.SetLocalPositionY(40);

        imgGiftTemplate6.transform.SetLocalPositionX(160);
        imgGiftTemplate6.transform.SetLocalPositionY(100);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
        BugNewAppear(imgGiftTemplate3, timeAppear * 2);
        BugNewAppear(imgGiftTemplate4, timeAppear * 3);
        BugNewAppear(imgGiftTemplate5, timeAppear * 4);
        BugNewAppear(imgGiftTemplate6, timeAppear * 5);
    }

    void MoveFive()
    {
        Debug.Log("<===### Move 5");
        imgGiftTemplate1.transform.SetLocalPositionX(-65);
        imgGiftTemplate1.transform.SetLocalPositionY(100);

        imgGiftTemplate2.transform.SetLocalPositionX(-125);
        imgGiftTemplate2.transform.SetLocalPositionY(40);

        imgGiftTemplate3.transform.SetLocalPositionX(0);
        imgGiftTemplate3.transform.SetLocalPositionY(40);

        imgGiftTemplate4.transform.SetLocalPositionX(65);
        imgGiftTemplate4.transform.SetLocalPositionY(100);

        imgGiftTemplate5.transform.SetLocalPositionX(125);
        imgGiftTemplate5.transform.SetLocalPositionY(40);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
        BugNewAppear(imgGiftTemplate3, timeAppear * 2);
        BugNewAppear(imgGiftTemplate4, timeAppear * 3);
        BugNewAppear(imgGiftTemplate5, timeAppear * 4);
    }

    void MoveFour()
    {
        Debug.Log("<===### Move 4");
        imgGiftTemplate1.transform.SetLocalPositionY(100);
        imgGiftTemplate1.transform.SetLocalPositionX(-40);

        imgGiftTemplate2.transform.SetLocalPositionY(40);
        imgGiftTemplate2.transform.SetLocalPositionX(-100);

        imgGiftTemplate3.transform.SetLocalPositionY(40);
        imgGiftTemplate3.transform.SetLocalPositionX(30);

        imgGiftTemplate4.transform.SetLocalPositionY(100);
        imgGiftTemplate4.transform.SetLocalPositionX(90);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
        BugNewAppear(imgGiftTemplate3, timeAppear * 2);
        BugNewAppear(imgGiftTemplate4, timeAppear * 3);
    }

    void MoveThree()
    {
        Debug.Log("<===### Move 3");
        imgGiftTemplate1.transform.SetLocalPositionY(100);
        imgGiftTemplate1.transform.SetLocalPositionX(0);

        imgGiftTemplate2.transform.SetLocalPositionY(40);
        imgGiftTemplate2.transform.SetLocalPositionX(65);

        imgGiftTemplate3.transform.SetLocalPositionY(40);
        imgGiftTemplate3.transform.SetLocalPositionX(-65);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
        BugNewAppear(imgGiftTemplate3, timeAppear * 2);
    }

    void MoveTwo()
    {
        Debug.Log("<===### Move 2");
        imgGiftTemplate1.transform.SetLocalPositionY(40);
        imgGiftTemplate1.transform.SetLocalPositionX(65);

        imgGiftTemplate2.transform.SetLocalPositionY(40);
        imgGiftTemplate2.transform.SetLocalPositionX(-65);

        BugNewAppear(imgGiftTemplate1, 0);
        BugNewAppear(imgGiftTemplate2, timeAppear);
    }

    void MoveOne()
    {
        Debug.Log("<===### Move 1");
        imgGiftTemplate1.transform.SetLocalPositionY(40);
        imgGiftTemplate1.transform.SetLocalPositionX(0);
        BugNewAppear(imgGiftTemplate1, 0);
    }

    /// <summary>
    /// The template is set straight to half size, so it is visible during its delay, then grows to
    /// 1.1 in 0.2s and settles at 0.9 in 0.1s.
    /// </summary>
    void BugNewAppear(GameObject imgGiftTemp, float timeDelay)
    {
        imgGiftTemp.transform.localScale = Vector3.one * 0.5f;
        LeanTween.scale(imgGiftTemp, Vector3.one * 1.1f, 0.2f).setDelay(timeDelay).setOnComplete(() =>
        {
            LeanTween.scale(imgGiftTemp, Vector3.one * 0.9f, 0.1f);
        });
    }

    /// <summary>
    /// Background alpha goes from 0.8 to 0 and panel alpha from 1 to 0 over 0.2s while the panel
    /// shrinks to zero over 0.3s. Only when the shrink finishes are the objects hidden and the
    /// count cleared, so the next AddNewSkin starts again at imgBug1.
    /// </summary>
    public void MoveOut()
    {
        if (!_isCanOut)
        {
            return;
        }
        _isCanOut = false;
        CanvasGroup canvasGroupShow = PanelDiscovered.gameObject.GetComponent<CanvasGroup>();
        canvasGroupShow.alpha = 1;
		Color colorBG = imgBG.color;
        LeanTween.value(0.8f, 0, 0.2f).setOnUpdate((float value) =>
        {
            colorBG.a = value;
            imgBG.color = colorBG;
        });
        LeanTween.value(1, 0, 0.2f).setOnUpdate((float value) =>
        {
            canvasGroupShow.alpha = value;
        });
        LeanTween.scale(PanelDiscovered, Vector3.zero, 0.3f).setOnComplete(() =>
        {
            PanelDiscovered.SetActive(false);
            PanelBlock.SetActive(false);
            NumSkinCount = 0;
            _haveNewBug = false;
        });
    }

    /// <summary>
    /// Button 0 shrinks the OK button to 0.8 over timetool (0.2s) with an ease-out-quart curve;
    /// _isBtnDownDone blocks further press tweens until it completes.
    /// </summary>
    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
        {
            return;
        }
        _isBtnDownDone = false;
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(imgButtonOK, Vector3.one * 0.8f, timetool).setEase(LeanTweenType.easeOutQuart).setOnComplete(() =>
                {
                    _isBtnDownDone = true;
                });
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Button 0 scales the OK button back to 1 over the same 0.2s; _isBtnUpDone blocks overlapping
    /// release tweens.
    /// </summary>
    public void AniButtonUp(int btnNumber)
    {
        if (!_isBtnUpDone)
        {
            return;
        }
        _isBtnUpDone = false;
        switch (btnNumber)
        {
            case 0:
                LeanTween.scale(imgButtonOK, Vector3.one, timetool).setEase(LeanTweenType.easeOutQuart).setOnComplete(() =>
                {
                    _isBtnUpDone = true;
                });
                break;
            default:
                break;
        }
    }
}
