/*
 * Shows an overlay while a scene loads asynchronously with activation held back. The scene then
 * activates either directly or after an ad closes or fails. Load, by name or by index, starts the
 * load. Update watches progress, starts the ad or the activation once, and then hides the overlay
 * and clears the operation when loading is done. Ad callbacks are added for each load and removed
 * when the scene is shown. LoadFake shows the overlay around an ad without loading a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

using UnityEngine.UI;
using System;

namespace WelbeVel.LoadingScreen
{
	public class LoadingScreen : Singleton<LoadingScreen> 
	{
      private IShowAd ad;

	    public Action<string> onSceneChanged;
		[Header("Canvas overlay to show when loading")]
		public GameObject OverLay;
		public GameObject BlackOverLay;
        public bool PreloadAfterSceneLoad;
        [Header("Amount of seconds before showing the scene")]
        public float SceneDelay;

        [Header("Shows the ad when scene is loaded")]
        public bool EnableAd = true;

		private bool isVirtuallyDone = false;
	    private float FakeLoad = 0f;
	    private bool isFakeLoading;

	    private AsyncOperation async;

        protected override void Awake()
        {
          base.Awake();

          ad = (IShowAd)GetComponent(typeof (IShowAd));
          // The stored ad preference decides whether ads are shown, overriding the inspector
          // value.
          EnableAd = !PlayerPrefsHelper.AreAdsDisabled();
        }

		public float Progress
		{
			get { return async == null ? 0 : async.progress; }
		}

		public void ShowLoadingScreen()
		{
			OverLay.SetActive (true);
		}
		public void HideLoadingScreen() {
			OverLay.SetActive(false);
		}

		public void Load(string levelName)
		{
		  Debug.LogWarning("OnSceneChanged is null "+ (onSceneChanged == null));

		  // This fires before the busy check below, so listeners get the name even when this call
		  // then returns without loading.
		  if( onSceneChanged != null)
		  {
		    onSceneChanged.Invoke(levelName);
		  }		

			// Only one load can run at a time, and a call made during an unfinished load is
			// ignored.
			if(async != null && !async.isDone)
			{
				return;
			}

			isVirtuallyDone = false;
           
            if (ad != null)
            {
                ad.OnCloseCallBack += OnAdClosed;
                ad.OnFailCallBack += OnAdFailClosed;
            }

			OverLay.SetActive(true);

			StartCoroutine(LoadScene(levelName));
		}

	    public void Load(int index)
	    {
	      if (async != null && !async.isDone)
	      {
	        return;
	      }

	      isVirtuallyDone = false;


	      if (ad != null)
	      {
	        ad.OnCloseCallBack += OnAdClosed;
	        ad.OnFailCallBack += OnAdFailClosed;
	      }

	      OverLay.SetActive(true);

	      StartCoroutine(LoadSceneByIndex(index));
	    }

	    IEnumerator LoadSceneByIndex(int index)
	    {
	      async = SceneManager.LoadSceneAsync(index);
	      async.allowSceneActivation = false;
	      yield return async;
	    }
    
	    IEnumerator LoadScene(string levelName) {
		  async = SceneManager.LoadSceneAsync (levelName);
		  async.allowSceneActivation = false;
			yield return async;
	    }

	    void OnAdFailClosed()
        {
          Debug.Log("Ad failed");

          // Close and fail are handled the same way: the scene activates SceneDelay seconds later.
          Invoke("ShowScene", SceneDelay);
        }

        void OnAdClosed()
        {
           Debug.Log("Ad Closed by user");
           Invoke("ShowScene", SceneDelay);
        }

        void ShowScene()
        {
          Debug.Log("Showing Next Scene");

          async.allowSceneActivation = true;

          if(ad != null)
          {
            ad.OnCloseCallBack -= OnAdClosed;
            ad.OnFailCallBack -= OnAdFailClosed;
          }

        }

		void OnLevelWasLoaded(int level)
		{
			SafetyClose ();
		}

		void Update()
		{
		  // While activation is held, Unity stops progress at 0.9, so this marks the scene as
		  // ready. isVirtuallyDone keeps the ad or activation from starting again on later frames.
		  if (!isVirtuallyDone && async != null && async.progress >= 0.9f)
		  {
		    if (ad != null && EnableAd)
		    {
		      Debug.Log("Ad.show initiating");
		      // The black overlay is turned on 0.1 second before the ad is shown, and SafetyClose
		      // turns it off after the level loads.
		      BlackOverLay.SetActive(true);
		      Invoke("DisplayAd", 0.1f);
		    }
		    else
		    {
		      ShowScene();
		    }

		    isVirtuallyDone = true;
		  }

			if(async != null && async.isDone)
			{
				OverLay.SetActive(false);

                if (PreloadAfterSceneLoad && ad != null)
                {
                   ad.Preload();
                }
       
        // Clearing the operation sets Progress back to 0 and lets the next Load through.
        async = null;
			}
		}



		void DisplayAd()
        {
          ad.Show();
        }


	    public void LoadFake(Action cb)
	    {
	      FakeLoad = 0f;

	      if (ad != null )
	      {
	        ad.OnCloseCallBack += OnFakeLoadClose;
	        ad.OnFailCallBack += OnFakeLoadClose;

	        if(cb != null)
	        {
	          ad.OnCloseCallBack += cb;
	          ad.OnFailCallBack += cb;
	        }
	      }

	      isFakeLoading = true;

	      OverLay.SetActive(true);
	    }

	    void OnFakeLoadClose()
	    {
	      // The overlays are hidden one second later through SafetyClose.
	      Invoke("SafetyClose", 1);
	      ad.ClearCloseCallBack();
        ad.ClearFailCallBack();
	      isFakeLoading = false;
	    }
      //on android it sometimes block the overlay
      void SafetyClose()
	    {
	      OverLay.SetActive(false);
	      BlackOverLay.SetActive(false);
	    }
  }
}
