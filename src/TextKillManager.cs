using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The kill feed: the newest kill of PlayerController.listKillName on the first line, older ones
/// below; the lines clear timeShow seconds after the last kill.
/// </summary>
public class TextKillManager : BrineZoObject
{
	public static TextKillManager Instance;

	public Text txtKill1;
	public Text txtKill2;
	public Text txtKill3;

	public float timeShow = 3f;

	// Set when a kill is added; the next UpdateTextKill redraws the lines.
	public bool startClear;

	// The wait before the lines clear; StartGameManager.ForceStopAllLeanTween leaves it running.
	public LTDescr ltLineMoveTimeOut;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	public void Init()
	{
		ResetTextKill();
	}

	public void ResetTextKill()
	{
		startClear = false;
		if (ltLineMoveTimeOut != null)
		{
			LeanTween.cancel(ltLineMoveTimeOut.id);
			ltLineMoveTimeOut = null;
		}
		ClearLines();
	}

	private void ClearLines()
	{
		txtKill1.text = string.Empty;
		txtKill2.text = string.Empty;
		txtKill3.text = string.Empty;
	}

	public void UpdateTextKill()
	{
		if (!startClear)
		{
			return;
		}
		startClear = false;
		List<KillNameModel> listKillName = PlayerController.Instance.listKillName;
		Text[] lines = { txtKill1, txtKill2, txtKill3 };
		for (int i = 0; i < lines.Length; i++)
		{
			int index = listKillName.Count - 1 - i;
			lines[i].text = index < 0 ? string.Empty : string.Format("{0} killed {1}", listKillName[index].BugKill, listKillName[index].BugDie);
		}
		if (ltLineMoveTimeOut != null)
		{
			LeanTween.cancel(ltLineMoveTimeOut.id);
		}
		ltLineMoveTimeOut = LeanTween.value(gameObject, 0f, 1f, timeShow).setOnComplete(() =>
		{
			ltLineMoveTimeOut = null;
			ClearLines();
		});
	}
}
