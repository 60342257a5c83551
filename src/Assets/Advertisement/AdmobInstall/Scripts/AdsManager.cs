/*
 * Runs one persistent ad controller that starts the AdMob, Unity Ads, Heyzap and optionally
 * Chartboost SDKs, keeps their ads requested on timers, and offers show methods reached through
 * the static Instance. Awake publishes Instance, and Start initializes each network and then moves
 * on to the next scene after three seconds. Each init, load and show method except
 * UnityRewardedvideo and HideBanner first reads RemoveAds and skips when it is nonzero. The
 * fallback methods show the first network with a ready ad in a fixed order, and
 * LevelFailedAndClearAds rotates that order through a persisted AdsTime counter.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


public class AdsManager : MonoBehaviour {
	
	public string AdmobAppId;
	public string AdmobBannerId;
	public string AdmobInterstitialId;
	public string AdmobRewardedVideoId;
	
	public string UnityAdsId;
	public string HeyzapId;
	public string ChartboostAppId;
	public string ChartbosstSignatureId;

	/// <summary>
	/// AdsTest reaches the show methods through this reference, so it is null until Awake has run.
	/// </summary>
	public static AdsManager Instance;

	/// <summary>
	/// With both flags set, two banners load but bannerView keeps only the bottom one, so
	/// ShowBanner and HideBanner act on it alone.
	/// </summary>
	public bool UseSmartBannerAtTop;
	public bool UseSmartBannerAtBottom;
	public bool UseAdmobRewardedVideo;
	public bool UseChartBoostAds;

	private BannerView bannerView;
	private InterstitialAd interstitialAd;
	private RewardBasedVideoAd rewardBasedVideoAd;

     //Unity Ads
	private const string ZoneId = "rewardedVideo";
	
	void Awake()
	{
		Instance = this;
		// Keeps this manager and its loaded ads alive when LoadSceneAfterSomeTime switches scenes.
		DontDestroyOnLoad (this.gameObject);
	}
	
	void Start ()
	{
		// The repeating interstitial request below first fires one second after Start and then
		// every ten seconds; by then InitializeAdmobInterstitial has created interstitialAd.
		Time.timeScale = 1;
		//Admob Init
		MobileAds.Initialize (AdmobAppId);
		//Admob Interstitial Ads
		InvokeRepeating ("LoadAndRequestInterstitial", 1f, 10f);

		if (UseSmartBannerAtTop) {
			InitialzeAdmobSmartBannerAtTop();
		}

		if (UseSmartBannerAtBottom) {
			InitialzeAdmobSmartBannerAtBottom();
		}

		if (UseAdmobRewardedVideo) {
			InitializeAdmobRewardedVideo();
		}

		if (UseChartBoostAds) {
			InitializeCharboostAds();
			InvokeRepeating("LoadCharBoostAds",1f,1f);
		}
		// Must precede the direct LoadAndRequestInterstitial call just below, which dereferences
		// interstitialAd.
		InitializeAdmobInterstitial ();
			InitializeUnityAd ();
			InitializeHeyzapAd ();
			LoadAndRequestInterstitial ();

		StartCoroutine (LoadSceneAfterSomeTime ());
		

	}





	IEnumerator LoadSceneAfterSomeTime ()
	{
		yield return new WaitForSeconds (3f);

		// Loads the next scene in build order three seconds after Start, e.g. index 0 leads to 1.
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync (Application.loadedLevel + 1);
	}




	// $$ Admob Ads
		public void InitialzeAdmobSmartBannerAtBottom()
		{
				// GetInt returns 0 for a missing key, so ads stay on until RemoveAds is stored as
				// any other value.
				if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
						bannerView = new BannerView (AdmobBannerId, AdSize.SmartBanner, AdPosition.Bottom);
						AdRequest request = new AdRequest.Builder ().Build ();
						bannerView.LoadAd (request);
				}
		}

	public void InitialzeAdmobSmartBannerAtTop()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				bannerView = new BannerView (AdmobBannerId, AdSize.SmartBanner, AdPosition.Top);
				AdRequest request = new AdRequest.Builder ().Build ();
				bannerView.LoadAd (request);
		}
	}
	
	public void InitializeAdmobInterstitial ()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
						interstitialAd = new InterstitialAd (AdmobInterstitialId);
						LoadAndRequestInterstitial ();		
				}
	}
	
	public void LoadAndRequestInterstitial()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
			AdRequest request = new AdRequest.Builder ().Build ();
			interstitialAd.LoadAd (request);
			}
	}
	
	public void InitializeAdmobRewardedVideo()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
				// ShowRewardedVideoAdmob uses this reference, so it needs this method to have run
				// first.
				rewardBasedVideoAd = RewardBasedVideoAd.Instance;
				AdRequest request = new AdRequest.Builder().Build();
				rewardBasedVideoAd.LoadAd(request, AdmobRewardedVideoId);
			}
	}
	// ****** End Of Admob   **************	
	
	// $$ Charboost Ads
	public void InitializeCharboostAds()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
			ChartboostSDK.Chartboost.CreateWithAppId(ChartboostAppId,ChartbosstSignatureId);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
			}
	}
	
	// ***** End Of Chartboost *****************
	
	// $$ Unity Ads
	public void InitializeUnityAd()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
			if(!UnityEngine.Advertisements.Advertisement.isInitialized)
			{
				UnityEngine.Advertisements.Advertisement.Initialize(UnityAdsId);
			}
		}
	}
	// ********************* END OF unity  *****************************
	
	
	//$$ Heyzap  $$$$$$$$$
	public void InitializeHeyzapAd()
	{
		if (PlayerPrefs.GetInt("RemoveAds",0) == 0) {
				Heyzap.HeyzapAds.Start (HeyzapId, 0);
				Heyzap.HZVideoAd.Fetch ();
		}
	}
	//********************* End OF Heyzap Ads *************************
	
	//$$ All Show Functions
	public void ShowAdmobInterstitial()
	{
		if(PlayerPrefs.GetInt ("RemoveAds",0) == 0)
		{
			// With nothing loaded the call does nothing and reports nothing; the ten-second reload
			// timer from Start is what fills the ad.
			if (interstitialAd.IsLoaded ()) 
			{
				interstitialAd.Show ();
			}
		}
	}
	
	public void ShowRewardedVideoAdmob()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
				if (rewardBasedVideoAd.IsLoaded ()) {
						rewardBasedVideoAd.Show ();
				}
		}
	}
	
	public void ShowChartboostInterstitial()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
				if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
						ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
				}
		}
	}
	
	public void ShowChartbosstVideo()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
				if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default)) {
						ChartboostSDK.Chartboost.showRewardedVideo (ChartboostSDK.CBLocation.Default);
				}

		}
	}
	
	public void LoadCharBoostAds()
	{
		if(PlayerPrefs.GetInt ("RemoveAds") == 0)
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheRewardedVideo(ChartboostSDK.CBLocation.Default);
		}
	}
	
	public void ShowUnityAd()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) 
		{
          if (Advertisement.IsReady())
          {	
             Advertisement.Show();
           }
		}
	}
	
	public void ShowHeyzapVideo()
	{
		if (PlayerPrefs.GetInt ("RemoveAds",0) == 0) {
				if (Heyzap.HZVideoAd.IsAvailable ()) {
						Heyzap.HZVideoAd.Show ();
				}
		}
	}

	public void PauseAndExitNoFnWithChartBosst()
	{
		// Shows at most one ad, trying Unity Ads, Heyzap video, Chartboost rewarded video,
		// Chartboost interstitial and lastly the AdMob interstitial.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (Advertisement.IsReady()) {	
				Advertisement.Show ();
			}
            else if(Heyzap.HZVideoAd.IsAvailable())
			{
				Heyzap.HZVideoAd.Show();
			}
			else if (ChartboostSDK.Chartboost.hasRewardedVideo (ChartboostSDK.CBLocation.Default)) {
						ShowChartbosstVideo ();
			}
			else if (ChartboostSDK.Chartboost.hasInterstitial (ChartboostSDK.CBLocation.Default)) {
						ShowChartboostInterstitial ();
			}
			else
			{
				 ShowAdmobInterstitial();
			}
		}

	}

	public void PauseAndExitNoButtonFnWithoutChartboost()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				if (Advertisement.IsReady()) {	
					Advertisement.Show ();
						} else if (Heyzap.HZVideoAd.IsAvailable ()) {
								Heyzap.HZVideoAd.Show ();
				} else {
					ShowAdmobInterstitial ();
				}
		}
		
	}
	
	public void LevelFailedAndClearAds()
	{
		// AdsTime persists across runs and defaults to 0; states 0 and 1 prefer Unity Ads, state 2
		// prefers the AdMob interstitial.
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
			if (PlayerPrefs.GetInt ("AdsTime",0) == 0) {
								if (Advertisement.IsReady ()) {	
										Advertisement.Show ();
								} else if (Heyzap.HZVideoAd.IsAvailable ()) {
										Heyzap.HZVideoAd.Show ();
								} else {
										ShowAdmobInterstitial ();
										// State 0 only advances when nothing earlier was ready,
										// e.g. with Unity Ads and Heyzap unready, AdMob is tried
										// and the next call starts at state 1.
										PlayerPrefs.SetInt ("AdsTime", 1);
								}
			}
			else if (PlayerPrefs.GetInt ("AdsTime") == 1) {
					if (Advertisement.IsReady ()) {	
							Advertisement.Show ();
					} else if (interstitialAd.IsLoaded ()) {
							interstitialAd.Show ();
					}  else if (Heyzap.HZVideoAd.IsAvailable ()) {
							Heyzap.HZVideoAd.Show ();
					} else {
							// At states 1 and 2 a call that shows nothing advances the state, and
							// state 2 wraps back to 0.
							PlayerPrefs.SetInt ("AdsTime", 2);
					}
				}
				else if (PlayerPrefs.GetInt ("AdsTime") == 2) {
						if (interstitialAd.IsLoaded ()) {
								interstitialAd.Show ();
						}  else if (Advertisement.IsReady ()) {	
								Advertisement.Show ();
						} else if (Heyzap.HZVideoAd.IsAvailable ()) {
								Heyzap.HZVideoAd.Show ();
						} else {
								PlayerPrefs.SetInt ("AdsTime", 0);
						}
				}
		}
	}
	
	public void UnityRewardedvideo()
	{
		// Unlike the other show methods this ignores RemoveAds and shows the rewardedVideo
		// placement with HandleShowResult as its callback.
		if (Advertisement.IsReady ()) 
		{
			ShowOptions options = new ShowOptions {
				resultCallback = HandleShowResult
			};
			Advertisement.Show (ZoneId, options);
		}			
	}
	
	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
				break;
		case ShowResult.Skipped:
				break;
		case ShowResult.Failed:
				break;
		}
	}
	public void HideBanner()
	{
		// Needs a banner to exist, which happens only when Start created one while RemoveAds was
		// 0.
		bannerView.Hide ();
	}
	
	public void ShowBanner()
	{
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
				bannerView.Show ();
		}
	}
}
