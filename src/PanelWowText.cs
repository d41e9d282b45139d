/*
 * Shows a short "You stomped/chomped <name>" message in one of five text slots, each with its own
 * particle effect, then fades it out. ShowWowText picks the slot from countTurn and writes the
 * message into it. HideTextWow blanks the other four texts so only the newest message reads. A
 * pop-scale, a wait and a one-second fade follow, and countTurn then moves to the next slot,
 * wrapping after the fifth.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelWowText : BrineZoObject
{
    public static PanelWowText Instance;

    public ParticleSystem WowParticle;
    public ParticleSystem WowParticle1;
    public ParticleSystem WowParticle2;
    public ParticleSystem WowParticle3;
    public ParticleSystem WowParticle4;
    public ParticleSystem WowParticle5;
    public GameObject WowText;
    public GameObject WowText1;
    public GameObject WowText2;
    public GameObject WowText3;
    public GameObject WowText4;
    public Text txtWow;
    public Text txtWow1;
    public Text txtWow2;
    public Text txtWow3;
    public Text txtWow4;

    /// <summary>
    /// Index (0 to 4) of the slot the next ShowWowText call will use; it rotates so consecutive
    /// messages land in different slots.
    /// </summary>
    private int countTurn;

    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton(ref Instance, false, false);

    }

    public void ShowWowText(string bugName, int killBy)
    {
        
        // Names longer than 8 characters are cut to their first 8 plus "...", e.g. an 11-character
        // name becomes 8 characters followed by "...".
        if (bugName.Length > 8)
        {
            bugName = bugName.Substring(0, 8) + "...";
        }
        // Only killBy 1 gives "chomped"; 0 and every other value keep the default "stomped".
        string nameMethod = "stomped";
        switch (killBy)
        {
            case 0:  //0: Stomped          1: chomped
                break;
            case 1:
                nameMethod = "chomped";
                break;
            default:
                break;
        }
        // Rich-text markup gives the verb phrase and the bug name separate colors in the same Text
        // component.
        string text = string.Format("<color=#000000FF>You {0} </color><color=#08A1F5BA>{1}</color>", nameMethod, bugName);
        // Defaults to the first slot, so a countTurn outside 0 to 4 would animate WowText without
        // setting any text or particles.
        GameObject wowTextSlot = WowText;

        switch (countTurn)
        {
            case 0:
                // Each case runs its slot's particle system through Simulate from time 0 with
                // children included, then fills that slot's text.
                WowParticle.Simulate(0, true);
                wowTextSlot = WowText;
                txtWow.text = text;
                break;
            case 1:
                WowParticle1.Simulate(0, true);
                wowTextSlot = WowText1;
                txtWow1.text = text;
                break;
            case 2:
                WowParticle2.Simulate(0, true);
                wowTextSlot = WowText2;
                txtWow2.text = text;
                break;
            case 3:
                WowParticle3.Simulate(0, true);
                wowTextSlot = WowText3;
                txtWow3.text = text;
                break;
            case 4:
                WowParticle4.Simulate(0, true);
                wowTextSlot = WowText4;
                txtWow4.text = text;
                break;
        }

        // The slot must carry a CanvasGroup; alpha is reset to 1 because an earlier call's fade
        // may have left it at 0.
        CanvasGroup canvasGroup = wowTextSlot.GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1;
        HideTextWow(countTurn);
            // Chain: grow to 1.2 in 0.1s, back to 1 in 0.2s, then a 0.4s scale of
            // PlayerController.Instance.TimeTool whose completion starts a 1s linear fade, so
            // fading begins about 0.7s after the call.
            LeanTween.scale(wowTextSlot, Vector3.one * 1.2f, 0.1f).setOnComplete(() => {
                LeanTween.scale(wowTextSlot, Vector3.one, 0.2f).setOnComplete(() =>
                {
                    LeanTween.scale(PlayerController.Instance.TimeTool, Vector3.one, 0.4f).setOnComplete(() => {
                        LeanTween.value(1, 0, 1).setEaseLinear().setOnUpdate((float value) => {
                            canvasGroup.alpha = value;
                        }).setOnComplete(() => {
                            // Pins alpha at exactly 0 when the fade ends.
                            canvasGroup.alpha = 0;
                        });
                    });
                });
            });
        // Wraps at 5, so five calls in a row use slots 0,1,2,3,4 and the sixth reuses slot 0.
        countTurn++;
        if (countTurn == 5)
        {
            countTurn = 0;
        }

    }


 

    /// <summary>
    /// Clears the text of every slot except index; an index outside 0 to 4 clears nothing.
    /// </summary>
    private void HideTextWow(int index)
    {
        switch (index)
        {
            case 0:
                txtWow1.text = string.Empty;
                txtWow2.text = string.Empty;
                txtWow3.text = string.Empty;
                txtWow4.text = string.Empty;
                break;
            case 1:
                txtWow.text = string.Empty;
                txtWow2.text = string.Empty;
                txtWow3.text = string.Empty;
                txtWow4.text = string.Empty;
                break;
            case 2:
                txtWow.text = string.Empty;
                txtWow1.text = string.Empty;
                txtWow3.text = string.Empty;
                txtWow4.text = string.Empty;
                break;
            case 3:
                txtWow.text = string.Empty;
                txtWow2.text = string.Empty;
                txtWow1.text = string.Empty;
                txtWow4.text = string.Empty;
                break;
            case 4:
                txtWow.text = string.Empty;
                txtWow2.text = string.Empty;
                txtWow1.text = string.Empty;
                txtWow3.text = string.Empty;
                break;
        }
    }
}
