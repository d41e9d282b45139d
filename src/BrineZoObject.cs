/*
 * Caches the object's own common components in Awake, claims singleton slots through a ref
 * parameter, and throttles per-frame work for objects off camera. Subclasses call base.Awake
 * first. Both throttle checks share one accumulator field, so calling both on one object mixes
 * their timing.
 */
using UnityEngine;

public class BrineZoObject : MonoBehaviour
{
	/// <summary>
	/// Seconds summed since the last allowed off-screen update. It is zeroed whenever an update is
	/// allowed or the object is on screen.
	/// </summary>
	protected float _OffScreenRunningFPSUpdateTime;

	[Header("Running At Limit FPS (Need Implement into Code)")]
	[Range(1f, 60f)]
	public float OffScreenRunningLimitFPS = 5f;

	public GameObject C_GameObject { get; protected set; }

	public Transform C_Transform { get; protected set; }

	public RectTransform C_RectTransform { get; protected set; }

	public SpriteRenderer C_SpriteRenderer { get; private set; }

	public Renderer C_Render { get; private set; }

	public Animator C_Animator { get; private set; }

	public Collider2D C_Collider2D { get; private set; }

	public Collider C_Collider { get; private set; }

	public ParticleSystem C_ParticleSystem { get; private set; }

	protected virtual void Awake()
	{
		C_GameObject = base.gameObject;
		C_Transform = base.transform;
		C_RectTransform = GetComponent<RectTransform>();
		C_SpriteRenderer = GetComponent<SpriteRenderer>();
		C_Render = GetComponent<Renderer>();
		C_Animator = GetComponent<Animator>();
		C_Collider2D = GetComponent<Collider2D>();
		C_Collider = GetComponent<Collider>();
		C_ParticleSystem = GetComponent<ParticleSystem>();
	}

	/// <summary>
	/// Claims an empty slot. If the slot is already taken, the existing instance is kept, and this
	/// object is destroyed only when isDeleteDuplicate is set.
	/// </summary>
	protected void CreateSingleton<T>(ref T instance, bool isDontDestroyOnUnload = false, bool isDeleteDuplicate = false) where T : class
	{
		if (instance == null)
		{
			instance = this as T;
			if (isDontDestroyOnUnload)
			{
				Object.DontDestroyOnLoad(base.gameObject);
			}
		}
		else if (isDeleteDuplicate)
		{
			DestroyBrineZoObject();
		}
	}

	public virtual void DestroyBrineZoObject(float delay = 0f)
	{
		Object.Destroy(base.gameObject, delay);
	}

	/// <summary>
	/// On screen means in front of the camera (z &gt; 0) within a quarter-screen margin. Off screen
	/// at 5 FPS the interval is 0.2 s: with 0.016 s frames, the thirteenth call reaches 0.208,
	/// returns true and outputs 0.208. When false is returned, newUpdateTime is left untouched.
	/// </summary>
	protected virtual bool CheckRunningLimitFPSAvailable(float updateTime, ref float newUpdateTime, Camera camera)
	{
		bool result = false;
		Vector3 viewportPoint = camera.WorldToViewportPoint(C_Transform.position);
		bool isOnScreen = viewportPoint.z > 0f && viewportPoint.x > -0.25f && viewportPoint.x < 1.25f && viewportPoint.y > -0.25f && viewportPoint.y < 1.25f;
		if (isOnScreen)
		{
			result = true;
			newUpdateTime = updateTime;
			_OffScreenRunningFPSUpdateTime = 0f;
		}
		else
		{
			float interval = 1f / OffScreenRunningLimitFPS;
			_OffScreenRunningFPSUpdateTime += updateTime;
			if (_OffScreenRunningFPSUpdateTime >= interval)
			{
				newUpdateTime = _OffScreenRunningFPSUpdateTime;
				_OffScreenRunningFPSUpdateTime = 0f;
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Uses the same accumulator without the camera test, so it throttles even while visible.
	/// </summary>
	protected virtual bool CheckRunningLimitFPSAvailable(float updateTime, ref float newUpdateTime)
	{
		bool result = false;
		float interval = 1f / OffScreenRunningLimitFPS;
		_OffScreenRunningFPSUpdateTime += updateTime;
		if (_OffScreenRunningFPSUpdateTime >= interval)
		{
			newUpdateTime = _OffScreenRunningFPSUpdateTime;
			_OffScreenRunningFPSUpdateTime = 0f;
			result = true;
		}
		return result;
	}
}
