using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The ad network an interstitial, reward or video came from.
/// </summary>
public enum INTERSTITIAL_TYPE
{
	UNITY
}

public enum REWARD_TYPE
{
	UNITY
}

public enum VIDEO_TYPE
{
	UNITY
}

/// <summary>
/// Ads mediation under AdsController: loads and shows each kind of ad through UnityAdsController
/// and reports every load and show back through its events, with the network and the outcome.
/// </summary>
public class AdsManager : BrineZoObject
{
	// Seconds a load waits for its placement before it is reported failed.
	private const float LOAD_TIMEOUT_SECOND = 30f;

	public static AdsManager instance;

	public UnityAdsController unityAds;

	public event Action<INTERSTITIAL_TYPE, bool> OnInterstitialLoadComplete;

	public event Action<INTERSTITIAL_TYPE, bool> OnInterstitialShowFinished;

	public event Action<REWARD_TYPE, bool> OnRewardLoadComplete;

	public event Action<REWARD_TYPE, bool> OnRewardShowFinished;

	public event Action<VIDEO_TYPE, bool> OnVideoLoadComplete;

	public event Action<VIDEO_TYPE, bool> OnVideoShowFinished;

	// Seconds each load has waited, indexed by UnityAdsController.enumUnityAdsType; below 0 when
	// that kind is not loading.
	private float[] _loadTime = new float[] { -1f, -1f, -1f };

	protected override void Awake()
	{
		base.Awake();
		CreateSingleton(ref instance);
	}

	public void Init()
	{
		unityAds.InitUnityAds();
	}

	public void LoadAllInterstitial()
	{
		Load(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL);
	}

	public void LoadAllReward()
	{
		Load(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD);
	}

	public void LoadAllVideo()
	{
		Load(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_VIDEO);
	}

	public void ShowInterstitial()
	{
		Show(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL);
	}

	public void ShowReward()
	{
		Show(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD);
	}

	public void ShowVideo()
	{
		Show(UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_VIDEO);
	}

	private void Load(UnityAdsController.enumUnityAdsType adsType)
	{
		// A load already waiting is left running, so callers may ask again every frame.
		if (_loadTime[(int)adsType] < 0f)
		{
			_loadTime[(int)adsType] = 0f;
		}
	}

	private void Update()
	{
		// Unity Ads fills its placements by itself; a load ends when its placement is ready or when
		// it has waited too long.
		for (int i = 0; i < _loadTime.Length; i++)
		{
			if (_loadTime[i] < 0f)
			{
				continue;
			}
			var adsType = (UnityAdsController.enumUnityAdsType)i;
			bool isReady = unityAds.IsHaveAds(adsType);
			_loadTime[i] += Time.unscaledDeltaTime;
			if (isReady || _loadTime[i] >= LOAD_TIMEOUT_SECOND)
			{
				// Cleared before reporting, so a failed load's handler can start the next one.
				_loadTime[i] = -1f;
				Report(adsType, true, isReady);
			}
		}
	}

	private void Show(UnityAdsController.enumUnityAdsType adsType)
	{
		// Only a finished ad counts; a skipped or failed one, or none ready, reports false.
		unityAds.ShowAds(adsType, (ShowResult result) => Report(adsType, false, result == ShowResult.Finished), () => Report(adsType, false, false));
	}

	private void Report(UnityAdsController.enumUnityAdsType adsType, bool isLoad, bool isSuccessful)
	{
		switch (adsType)
		{
			case UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL:
				(isLoad ? OnInterstitialLoadComplete : OnInterstitialShowFinished)?.Invoke(INTERSTITIAL_TYPE.UNITY, isSuccessful);
				break;
			case UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD:
				(isLoad ? OnRewardLoadComplete : OnRewardShowFinished)?.Invoke(REWARD_TYPE.UNITY, isSuccessful);
				break;
			case UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_VIDEO:
				(isLoad ? OnVideoLoadComplete : OnVideoShowFinished)?.Invoke(VIDEO_TYPE.UNITY, isSuccessful);
				break;
		}
	}
}
