// Stand-in for the interstitial and house ad plugin: ads are not shown here; each call logs what it would show.
using UnityEngine;
using System;

public class vg_interstitial : MonoBehaviour, WelbeVel.LoadingScreen.IShowAd
{
	public event Action OnCloseCallBack;
	public event Action OnFailCallBack;

	public void Show()
	{
		Debug.Log("Interstitial: would show an interstitial ad, then close it");
		if (OnCloseCallBack != null)
			OnCloseCallBack();
	}

	public void Preload()
	{
		Debug.Log("Interstitial: would preload an interstitial ad");
	}

	public void ShowBanner()
	{
		Debug.Log("Interstitial: would show the house ad");
	}

	public void ClearCloseCallBack()
	{
		OnCloseCallBack = null;
	}

	public void ClearFailCallBack()
	{
		OnFailCallBack = null;
	}
}
