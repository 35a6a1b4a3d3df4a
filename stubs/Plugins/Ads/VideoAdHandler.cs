// Stand-in for the rewarded video ad plugin: no video is shown here; it logs the video as watched to its end.
using UnityEngine;
using System;

public class VideoAdHandler : WelbeVel.Singleton<VideoAdHandler>
{
	public void ShowAdvertisement(Action completed)
	{
		Debug.Log("Video ad: would show a rewarded video, watched to its end");
		if (completed != null)
			completed();
	}
}
