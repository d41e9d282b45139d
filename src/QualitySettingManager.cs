using UnityEngine;

/// <summary>
/// Device quality switches read by the match and the home screen: below the scene-set quality
/// levels, effects are turned off and online matches are played as fake online with the remote
/// food and bot limits.
/// </summary>
public class QualitySettingManager : BrineZoObject
{
	public static QualitySettingManager Instance;

	[Tooltip("Quality levels below this one play without effects.")]
	public int minLevelEffect = 1;

	[Tooltip("Quality levels below this one never join real online rooms.")]
	public int minLevelOnline = 1;

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref Instance);
	}

	public bool IsDisableEffect()
	{
		return QualitySettings.GetQualityLevel() < minLevelEffect;
	}

	public bool IsDisableOnline()
	{
		return QualitySettings.GetQualityLevel() < minLevelOnline;
	}
}
