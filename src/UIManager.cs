/*
 * Forwards in-game UI calls to the time-score, wow-text and in-game panel singletons. Init caches
 * their Instance references and must run after those panels exist and before any forwarding
 * method, because each forwarding method calls through the cached field.
 */
using UnityEngine;

public class UIManager : BrineZoObject
{

    #region Public Variables

    public static UIManager Instance;

    #endregion

    #region Private Variables

    PanelTimeScore panelTimeScore;
    PanelWowText panelWowText;
    PanelInGame panelInGame;

    #endregion

    #region Unity CallBacks

    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    #endregion

    #region Public Methods

    public void Init()
    {
        panelTimeScore = PanelTimeScore.Instance;
        panelWowText = PanelWowText.Instance;
        panelInGame = PanelInGame.Instance;
    }
    public void UpdatePanelTimeScore()
    {
        panelTimeScore.UpdatePanelTimeScore();
    }
    public void ShowWowText(string bugName, int killBy)
    {
        panelWowText.ShowWowText(bugName, killBy);
    }

    public void MoveOutPanelInGame()
    {
        panelInGame.MoveOut();
    }

    public void GameOver()
    {
        panelInGame.GameOver();
    }
    #endregion



}
