/*
 * Scene singleton of motion helpers: down and up scale tweens gated by busy flags, delayed
 * callbacks, and frame-by-frame lerps that move, jump or shrink objects and then report through a
 * callback. It also builds circle directions and checks screen resolution. Callers start the
 * IEnumerator coroutines with StartCoroutine and the IEnumerator<float> ones with MEC's
 * Timing.RunCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using MEC;
using UnityEngine;

public class GameObjectHelper : BrineZoObject
{
	public static GameObjectHelper Instance;

	/// <summary>
	/// Each flag is false while its tween runs, so calls arriving mid-tween are dropped. The two
	/// flags are separate, so an up tween can start while a down tween is still running.
	/// </summary>
	private bool _isBtnUpDone = true;

	private bool _isBtnDownDone = true;

	private float timetool = 0.2f;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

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
			// Scales this helper's own GameObject to 0.8 over 0.2 s.
			LeanTween.scale(base.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete((System.Action)delegate
			{
				_isBtnDownDone = true;
			});
			break;
		case 1:
			LeanTween.scale(base.gameObject, Vector3.one * 0.8f, timetool).setEaseOutQuart().setOnComplete((System.Action)delegate
			{
				_isBtnDownDone = true;
			});
			break;
		}
	}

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
			LeanTween.scale(base.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete((System.Action)delegate
			{
				_isBtnUpDone = true;
			});
			break;
		case 1:
			LeanTween.scale(base.gameObject, Vector3.one, timetool).setEaseOutQuart().setOnComplete((System.Action)delegate
			{
				_isBtnUpDone = true;
			});
			break;
		}
	}

	/// <summary>
	/// Steps evenly counterclockwise from angle 0. For example, 4 gives roughly (1,0), (0,1),
	/// (-1,0), (0,-1), each normalized to unit length. A numberAngle of 0 returns an empty list.
	/// </summary>
	public List<Vector3> GetVectorCircle(int numberAngle, float circleR)
	{
		var directions = new List<Vector3>();
		float angleStep = 360f / numberAngle;
		for (int i = 0; i < numberAngle; i++)
		{
			float angle = angleStep * i * 3.14f / 180f;
			float x = Mathf.Cos(angle) * circleR;
			float y = Mathf.Sin(angle) * circleR;
			Vector3 direction = new Vector3(x, y, 0f);
			direction.Normalize();
			directions.Add(direction);
		}
		return directions;
	}

	public void DisAppearSprite(SpriteRenderer renderer)
	{
		Color color = renderer.color;
		color.a = 0f;
		renderer.color = color;
	}

	public void AppearSprite(SpriteRenderer renderer)
	{
		Color color = renderer.color;
		color.a = 1f;
		renderer.color = color;
	}

	public IEnumerator<float> DelayMethodCoro_Float(float delayTime, System.Action callback)
	{
		yield return Timing.WaitForSeconds(delayTime);
		callback();
	}

	public IEnumerator DelayMethodCore(float delay, System.Action callback)
	{
		yield return new WaitForSeconds(delay);
		callback();
	}

	public IEnumerator JumpActionCoro(GameObject objBug, float HightJump, float timeJumpUp, System.Action<bool> callBackFunction)
	{
		float timeTick = 0f;
		float jumpSpeed = 5f;
		while (true)
		{
			timeTick += Time.deltaTime;
			// The fraction is deltaTime over the remaining time at jumpSpeed, so z advances about
			// jumpSpeed*deltaTime per frame. Example: a gap of 2, speed 5 and dt 0.02 give t =
			// 0.05, a 0.1 move.
			float jumpTimepercent = Time.deltaTime / (Mathf.Abs(HightJump - objBug.transform.position.z) / jumpSpeed);
			base.transform.SetPositionZ(Mathf.Lerp(base.transform.position.z, HightJump, jumpTimepercent));
			if (timeTick > timeJumpUp)
			{
				callBackFunction(true);
				break;
			}
			yield return null;
		}
	}

	public IEnumerator JumpActionDownCoro(GameObject objBug, float TimeDown, System.Action<bool> callBackFunction)
	{
		float timeTick = 0f;
		float jumpSpeed = 10f;
		float objBugX = objBug.transform.position.x;
		float objBugY = objBug.transform.position.y;
		while (true)
		{
			timeTick += Time.deltaTime;
			Vector3 desiredPosition = new Vector3(objBugX, objBugY, 0f);
			// Only z is taken from the lerp. Each frame closes jumpSpeed*deltaTime of the gap to
			// 0, for example 10*0.02 = a fifth, so z nears 0 geometrically until TimeDown ends the
			// loop.
			Vector3 smoothedPositon = Vector3.Lerp(new Vector3(objBugX, objBugY, objBug.transform.position.z), desiredPosition, jumpSpeed * Time.deltaTime);
			objBug.transform.SetLocalPositionZ(smoothedPositon.z);
			if (timeTick > TimeDown)
			{
				callBackFunction(true);
				break;
			}
			yield return null;
		}
	}

	public IEnumerator<float> ScaleSizeDownCoro(GameObject objScale, float scaleTaget, float timeDone, System.Action callBackFunction)
	{
		float timeTick = 0f;
		float speedScale = 4f;
		// x and y shrink toward zero. The loop ends without the callback if objScale is destroyed
		// or 1000 steps pass before timeDone.
		scaleTaget = 0f;
		if (objScale != null)
		{
			for (int i = 0; i < 1000; i++)
			{
				if (objScale == null)
				{
					break;
				}
				timeTick += Time.deltaTime;
				float currentSpeedScale = speedScale * 1.085f;
				float scaleTimepercent = Time.deltaTime / (Mathf.Abs(scaleTaget - objScale.transform.localScale.z) / currentSpeedScale);
				objScale.transform.SetLocalScaleX(Mathf.Lerp(objScale.transform.localScale.x, scaleTaget, scaleTimepercent));
				objScale.transform.SetLocalScaleY(Mathf.Lerp(objScale.transform.localScale.y, scaleTaget, scaleTimepercent));
				if (timeTick > timeDone)
				{
					callBackFunction();
					break;
				}
				yield return Timing.WaitForSeconds(0.01f);
			}
		}
	}

	/// <summary>
	/// Lerps from's local x and y toward to's until their world distance drops below
	/// arriveDistance, then passes true to the callback.
	/// </summary>
	public IEnumerator MoveToMain(GameObject from, GameObject to, float arriveDistance, System.Action<bool> callBackFunction)
	{
		float smoothSpeed = 25f;
		while (true)
		{
			if (Vector3.Distance(from.transform.position, to.transform.position) < arriveDistance)
			{
				callBackFunction(true);
				break;
			}
			float currentSpeedScale = smoothSpeed * 1.085f;
			// If the x gap is zero, the division yields infinity and Lerp clamps it to 1, which
			// snaps y onto the target in one frame.
			float scaleTimepercent = Time.deltaTime / (Mathf.Abs(to.transform.localPosition.x - from.transform.localPosition.x) / currentSpeedScale);
			from.transform.SetLocalPositionX(Mathf.Lerp(from.transform.localPosition.x, to.transform.localPosition.x, scaleTimepercent));
			from.transform.SetLocalPositionY(Mathf.Lerp(from.transform.localPosition.y, to.transform.localPosition.y, scaleTimepercent));
			yield return null;
		}
	}

	/// <summary>
	/// Matches exact pixel sizes only. Swapped width and height, as in the other orientation,
	/// return 0.
	/// </summary>
	public int DetectScreen()
	{
		int width = Screen.width;
		int height = Screen.height;
		if (width == 2960 && height == 1440)
		{
			return 1;
		}
		if (width == 2436 && height == 1125)
		{
			return 2;
		}
		return 0;
	}
}
