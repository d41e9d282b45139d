/*
 * Scene singleton whose coroutine pulses a UI Text's alpha with LeanTween value tweens, one
 * half-second tween per step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameFunctionHelper : BrineZoObject
{
	public static GameFunctionHelper Instance;

	protected override void Awake()
	{
		base.Awake();
		// Duplicates are not destroyed, so Instance keeps the first object to wake.
		CreateSingleton(ref Instance);
	}

	/// <summary>
	/// Runs 100 half-second steps, about 50 s. Step 0 fades in from 0, odd steps fade to 0.2 and
	/// even steps return to 1, ending at 0.2. Every tween writes one captured color, so RGB stays
	/// as read at start.
	/// </summary>
	public IEnumerator TextChopChop(Text txtTap)
	{
		Color colorAlpha = txtTap.color;
		int i = 0;
		while (i < 100)
		{
			if (i == 0)
			{
				LeanTween.value(0f, 1f, 0.5f).setEaseLinear().setOnUpdate(delegate(float value)
				{
					colorAlpha.a = value;
					txtTap.color = colorAlpha;
				})
					.setOnComplete((System.Action)delegate
					{
						colorAlpha.a = 1f;
						txtTap.color = colorAlpha;
					});
			}
			else if (i % 2 == 0)
			{
				LeanTween.value(0.2f, 1f, 0.5f).setEaseLinear().setOnUpdate(delegate(float value)
				{
					colorAlpha.a = value;
					txtTap.color = colorAlpha;
				})
					.setOnComplete((System.Action)delegate
					{
						colorAlpha.a = 1f;
						txtTap.color = colorAlpha;
					});
			}
			else
			{
				LeanTween.value(1f, 0.2f, 0.5f).setEaseLinear().setOnUpdate(delegate(float value)
				{
					colorAlpha.a = value;
					txtTap.color = colorAlpha;
				})
					.setOnComplete((System.Action)delegate
					{
						colorAlpha.a = 0.2f;
						txtTap.color = colorAlpha;
					});
			}
			yield return new WaitForSeconds(0.5f);
			i++;
		}
	}
}
