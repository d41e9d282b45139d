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
	public static AdsManager instance;

	public UnityAdsController unityAds;

	public event Action<INTERSTITIAL_TYPE, bool> OnInterstitialLoadComplete;

	public event Action<INTERSTITIAL_TYPE, bool> OnInterstitialShowFinished;

	public event Action<REWARD_TYPE, bool> OnRewardLoadComplete;

	public event Action<REWARD_TYPE, bool> OnRewardShowFinished;

	public event Action<VIDEO_TYPE, bool> OnVideoLoadComplete;

	public event Action<VIDEO_TYPE, bool> OnVideoShowFinished;

	// Loads waiting for their placement, indexed by UnityAdsController.enumUnityAdsType.
	private bool[] _loading = new bool[3];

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
		_loading[(int)UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_INTERSTITIAL] = true;
	}

	public void LoadAllReward()
	{
		_loading[(int)UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_REWARD] = true;
	}

	public void LoadAllVideo()
	{
		_loading[(int)UnityAdsController.enumUnityAdsType.UNITY_ADS_TYPE_VIDEO] = true;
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

	private void Update()
	{
		// Unity Ads fills its placements by itself; a load ends when its placement is ready.
		for (int i = 0; i < _loading.Length; i++)
		{
			if (_loading[i] && unityAds.IsHaveAds((UnityAdsController.enumUnityAdsType)i))
			{
				_loading[i] = false;
				Report((UnityAdsController.enumUnityAdsType)i, true, true);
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
