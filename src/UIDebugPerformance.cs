/*
 * Debug overlay that writes a smoothed frames-per-second value and averageScore to two Text fields
 * every frame. ActiveUI shows it, resets its position and sets IsActive; DisActiveUI clears
 * IsActive and hides it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIDebugPerformance : BrineZoObject
{
    public static UIDebugPerformance Instance;

    public bool IsActive;


    public GameObject PanelDebugPerformance;




    public Text txtFPS;
    public Text txtRating;

    private float deltaTime;
    private float fps;
    private int fpsInt;
    private string FPSString = "FPS : ";

    [HideInInspector]
    public float averageScore = 0.1f;

    protected override void Awake()
    {
        base.Awake();
        this.CreateSingleton(ref Instance, false, false);

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Exponential moving average with weight 0.1, using unscaled time so Time.timeScale has no
        // effect: 0.016 averaged with a 0.026 frame gives 0.017.
        deltaTime += (Time.unscaledDeltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;
        // Truncates to two decimals: 59.876 fps becomes 5987, displayed as 59.87.
        fpsInt = (int)(fps * 100);
        txtFPS.text = FPSString + (fpsInt / 100f).ToString();
        txtRating.text = averageScore.ToString();
    }

    #region Ham Move

    public void ActiveUI()
    {
        gameObject.SetActive(true);
        Init();
    }

    public void Init()
    {
        transform.localPosition = Vector3.zero;
        
        IsActive = true;
    }

    public void Reset()
    {
        
        IsActive = false;
    }

    public void DisActiveUI()
    {
        Reset();
        gameObject.SetActive(false);
    }
    #endregion
}
