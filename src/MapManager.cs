/*
 * Cycles a set of four line sprites: while active, they pulse in alpha and width together. Init
 * must run before ActiveLine, because the coroutine writes to the SpriteRenderers that Init
 * caches. ActiveLine and DisActiveLine show or hide the lines and start or stop that single pulse
 * coroutine.
 */
using System.Collections;
using UnityEngine;

public class MapManager : BrineZoObject
{
	public static MapManager Instance;

	[Header("Map Setting")]
	public int TotalOfCloud;

	public GameObject cloud01;

	public GameObject cloud02;

	public GameObject cloud03;

	public GameObject cloud04;

	public GameObject cloud05;

	public GameObject Line;

	public GameObject Line1;

	public GameObject Line2;

	public GameObject Line3;

	public SpriteRenderer C_Line;

	public SpriteRenderer C_Line1;

	public SpriteRenderer C_Line2;

	public SpriteRenderer C_Line3;

	public float MapSize = 160f;

	public float TimeDelay = 4f;

	public float TimeColor = 3.9f;

	private Coroutine corouLineColor;

	protected override void Awake()
	{
		base.Awake();
		base.CreateSingleton<MapManager>(ref MapManager.Instance, false, false);
	}

	public void Init()
	{
		this.C_Line = this.Line.GetComponent<SpriteRenderer>();
		this.C_Line1 = this.Line1.GetComponent<SpriteRenderer>();
		this.C_Line2 = this.Line2.GetComponent<SpriteRenderer>();
		this.C_Line3 = this.Line3.GetComponent<SpriteRenderer>();
	}

	public void ActiveLine()
	{
		this.Line.SetActive(true);
		this.Line1.SetActive(true);
		this.Line2.SetActive(true);
		this.Line3.SetActive(true);
		// Stopping the previous loop first keeps at most one pulse coroutine running.
		if (this.corouLineColor != null)
		{
			base.StopCoroutine(this.corouLineColor);
		}
		this.corouLineColor = base.StartCoroutine(this.LineColor());
	}

	public void DisActiveLine()
	{
		this.Line.SetActive(false);
		this.Line1.SetActive(false);
		this.Line2.SetActive(false);
		this.Line3.SetActive(false);
		if (this.corouLineColor != null)
		{
			base.StopCoroutine(this.corouLineColor);
		}
	}

	private IEnumerator LineColor()
	{
		WaitForSeconds wait = new WaitForSeconds(this.TimeDelay);
		// Only alpha is changed, so all four lines take C_Line's RGB from when the loop started.
		Color colorChange = this.C_Line.color;
		float from = 1f;
		float to = 0.7f;
		for (;;)
		{
			// Each cycle tweens from 1 to 0.7 over TimeColor, with x scale following at value*4 (4
			// down to 2.8). The next cycle starts TimeDelay later. With 3.9 s and 4 s, each tween
			// ends before the next one begins.
			LeanTween.value(from, to, this.TimeColor).setOnUpdate(delegate (float value)
			{
				colorChange.a = value;
				this.C_Line.color = colorChange;
				this.C_Line1.color = colorChange;
				this.C_Line2.color = colorChange;
				this.C_Line3.color = colorChange;
				this.C_Line.transform.SetLocalScaleX(value * 4f);
				this.C_Line1.transform.SetLocalScaleX(value * 4f);
				this.C_Line2.transform.SetLocalScaleX(value * 4f);
				this.C_Line3.transform.SetLocalScaleX(value * 4f);
			}).setOnComplete(delegate ()
			{
				// Swapping the captured from and to reverses the next cycle, so the lines fade out
				// and back in turn.
				float temp = from;
				from = to;
				to = temp;
			});
			yield return wait;
		}
	}
}
