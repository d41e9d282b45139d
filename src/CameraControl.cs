using UnityEngine;

/// <summary>
/// Keeps the camera it sits on over the player's bug. The view starts at the design camera size and widens
/// by the bug's level camera over level 0 as it grows.
/// </summary>
public class CameraControl : BrineZoObject
{
	public static CameraControl Instance;

	// How fast the camera catches up with the bug (per second).
	public float smoothSpeed = 5f;

	private Camera mainCamera;
	private float cameraSize;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	public void OnInit(float cameraSize)
	{
		this.cameraSize = cameraSize;
		mainCamera = GetComponent<Camera>();
		mainCamera.orthographicSize = cameraSize;
		Vector3 position = MainCharacterController.Instance.transform.position;
		mainCamera.transform.position = new Vector3(position.x, position.y, mainCamera.transform.position.z);
	}

	public void UpdateCamare()
	{
		Vector3 position = MainCharacterController.Instance.transform.position;
		Vector3 target = new Vector3(position.x, position.y, mainCamera.transform.position.z);
		mainCamera.transform.position = Vector3.Lerp(mainCamera.transform.position, target, Mathf.Clamp01(smoothSpeed * Time.deltaTime));
		mainCamera.orthographicSize = Mathf.Lerp(mainCamera.orthographicSize, cameraSize + MainCharacterController.Instance.GetCameraAdd(), Mathf.Clamp01(Time.deltaTime));
	}
}
