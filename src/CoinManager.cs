/*
 * Holds one coin that reports itself once to the in-game panel when a collider tagged BugUI stays
 * inside its trigger. Init restores the position saved in Awake, the looping idle animation and
 * the trigger, so the coin can be collected again.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinManager : BrineZoObject
{
    public static CoinManager Instance;
    private Vector3 posStart;
    private bool hasCheck;
    
    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton(ref Instance, false, false);
        posStart = C_RectTransform.anchoredPosition;
    }

    public void Init()
    {
        gameObject.SetActive(true);
        C_RectTransform.anchoredPosition = posStart;
        gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
        var ani = gameObject.transform.GetChild(0).GetComponent<SpineAni>();
        ani.PlayAnimationLoop("anim_Gold_idle");
        ani.SetTimeScale(1f);
        hasCheck = false;
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("BugUI") && !hasCheck)
        {
            // Set before reporting, so only the first stay counts until Init clears it.
            hasCheck = true;
            PanelInGame.Instance.AddCoinCollected(gameObject, 0f);
            gameObject.GetComponent<BoxCollider2D>().isTrigger = false;
        }
    }
}
