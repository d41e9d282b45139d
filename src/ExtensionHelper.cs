/*
 * Extension methods that overwrite one component of a Transform's position, local position, local
 * scale, Euler angles or rotation quaternion, keeping the other components as read. Each reads the
 * whole struct into a shared static scratch field, changes one member and assigns it back. This is
 * needed because the Transform properties return struct copies that cannot be edited in place.
 */
using UnityEngine;
public static class ExtensionHelper
{
	/// <summary>
	/// Scratch values shared by every call. They mean something only inside a single method call.
	/// </summary>
	private static Vector3 _TempVector3;

	private static Quaternion _TempRotation;

	/// <summary>
	/// The argument replaces the quaternion's raw x component, so it is not an angle in degrees;
	/// the Y and Z variants work the same way.
	/// </summary>
	public static void SetLocalRotationX(this Transform transform, float x)
	{
		_TempRotation = transform.localRotation;
		_TempRotation.x = x;
		transform.localRotation = _TempRotation;
	}

	public static void SetLocalRotationY(this Transform transform, float y)
	{
		_TempRotation = transform.localRotation;
		_TempRotation.y = y;
		transform.localRotation = _TempRotation;
	}

	public static void SetLocalRotationZ(this Transform transform, float z)
	{
		_TempRotation = transform.localRotation;
		_TempRotation.z = z;
		transform.localRotation = _TempRotation;
	}

	/// <summary>
	/// Works on the world rotation, unlike the local variants above.
	/// </summary>
	public static void SetRotationZ(this Transform transform, float z)
	{
		_TempRotation = transform.rotation;
		_TempRotation.z = z;
		transform.rotation = _TempRotation;
	}

	public static void SetPositionX(this Transform transform, float x)
	{
		_TempVector3 = transform.position;
		_TempVector3.x = x;
		transform.position = _TempVector3;
	}

	public static void SetPositionY(this Transform transform, float y)
	{
		_TempVector3 = transform.position;
		_TempVector3.y = y;
		transform.position = _TempVector3;
	}

	public static void SetPositionZ(this Transform transform, float z)
	{
		_TempVector3 = transform.position;
		_TempVector3.z = z;
		transform.position = _TempVector3;
	}

	public static void SetLocalPositionX(this Transform transform, float x)
	{
		_TempVector3 = transform.localPosition;
		_TempVector3.x = x;
		transform.localPosition = _TempVector3;
	}

	public static void SetLocalPositionY(this Transform transform, float y)
	{
		_TempVector3 = transform.localPosition;
		_TempVector3.y = y;
		transform.localPosition = _TempVector3;
	}

	public static void SetLocalPositionZ(this Transform transform, float z)
	{
		_TempVector3 = transform.localPosition;
		_TempVector3.z = z;
		transform.localPosition = _TempVector3;
	}

	public static void SetLocalScaleX(this Transform transform, float x)
	{
		_TempVector3 = transform.localScale;
		_TempVector3.x = x;
		transform.localScale = _TempVector3;
	}

	public static void SetLocalScaleY(this Transform transform, float y)
	{
		_TempVector3 = transform.localScale;
		_TempVector3.y = y;
		transform.localScale = _TempVector3;
	}

	public static void SetLocalScaleZ(this Transform transform, float z)
	{
		_TempVector3 = transform.localScale;
		_TempVector3.z = z;
		transform.localScale = _TempVector3;
	}

	/// <summary>
	/// Euler angles are read back as Unity derives them from the rotation. The untouched axes may
	/// therefore return as different but equivalent angles, such as values in 0 to 360 instead of
	/// negatives.
	/// </summary>
	public static void SetEulerX(this Transform transform, float x)
	{
		_TempVector3 = transform.eulerAngles;
		_TempVector3.x = x;
		transform.eulerAngles = _TempVector3;
	}

	public static void SetEulerY(this Transform transform, float y)
	{
		_TempVector3 = transform.eulerAngles;
		_TempVector3.y = y;
		transform.eulerAngles = _TempVector3;
	}

	public static void SetEulerZ(this Transform transform, float z)
	{
		_TempVector3 = transform.eulerAngles;
		_TempVector3.z = z;
		transform.eulerAngles = _TempVector3;
	}

	/// <summary>
	/// Zero or positive directionX gives a factor of 1 and negative gives -1. Example: localScale.x
	/// of -2, directionX of 3 and worldScale.x of 1 give 2; directionX of -3 gives -2.
	/// </summary>
	public static void FlipFollowClientDirection(this Transform transform, float directionX, Vector3 worldScale)
	{
		int facing = (!(directionX < 0f)) ? 1 : (-1);
		transform.SetLocalScaleX(Mathf.Abs(transform.localScale.x) * facing * worldScale.x);
	}
}
