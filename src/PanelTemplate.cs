/*
 * Provides a bare singleton panel skeleton. Start calls Init to clear the active state and both
 * press flags. Reset, MoveIn and MoveOut are empty. The two press handlers scale the panel's own
 * object down to 0.8 and back, and each flag blocks a new tween until its current one completes.
 */
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class PanelTemplate : BrineZoObject
{
    public static PanelTemplate Instance;
    public bool _isActive;

    bool _isBtnUpDone = true;
    bool _isBtnDownDone = true;
    float timetool = 0.2f;

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    void Start()
    {
        Init();
    }

    public void Init()
    {
        _isActive = false;
        _isBtnUpDone = true;
        _isBtnDownDone = true;
    }

    public void Reset()
    {
    }

    public void MoveIn()
    {
    }


    public void MoveOut()
    {
    }


    public void AniButtonDown(int btnNumber)
    {
        if (!_isBtnDownDone)
            return;
        _isBtnDownDone = false;
        switch (btnNumber)
        {
            case 0:
                // Scales the whole panel object, not a child button.
                LeanTween.scale(gameObject, Vector3.one * 0.8f, timetool)
                    .setEaseOutQuart()
                    .setOnComplete(() =>
                    {
                        _isBtnDownDone = true;
                    });
                break;
            default:
                // Unknown button numbers release the flag at once, so they never lock out later
                // presses.
                _isBtnDownDone = true;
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
                LeanTween.scale(gameObject, Vector3.one, timetool)
                    .setEaseOutQuart()
                    .setOnComplete(() =>
                    {
                        _isBtnUpDone = true;

                    });
                break;
            default:
                // Same release as the press-down handler, for the same reason.
                _isBtnUpDone = true;
                break;
        }
    }
}
