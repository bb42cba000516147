/*
 * Static ad helper that holds ad-network settings and shared flags. It drives an AdMob bottom
 * banner, a self-showing AdMob interstitial, Tapjoy connect and Upsight placements. The banner and
 * the interstitial each keep one static instance that every request destroys and rebuilds. An
 * interstitial request registers handlers so that a successful load shows the ad at once and a
 * failed load requests again. Most entry points return early when AdsRemoved is true, which its
 * getter never is. The lower-case wrappers swallow exceptions from the banner calls.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager
{

   
    public const string TAPJOY_APP_SECRET_KEY = "YOUR_TAPJOY_APP_SECRET_KEY";
    

    public const string TAPJOY_APP_ID = "YOUR_TAPJOY_APP_ID";

  
    public const string CB_APPID = "YOUR_CHARTBOOST_APP_ID";

    public const string CB_APPSIGNATURE = "YOUR_CHARTBOOST_APP_SIGNATURE";

  
    public const string AdMob_BannerAd = "YOUR_ADMOB_BANNER_AD_UNIT_ID";

    public const string AdMob_AllInterstitial = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";

    
    public const string ADMOB_PUBID = "YOUR_ADMOB_PUBLISHER_ID";
    //upsight keys//
    public const string PH_GAMELAUNCH = "game_launch";
    public const string PH_GAMERESUME = "game_resume";
    public const string PH_GAMEMAINMENU = "main_menu";
    public const string PH_GAMELEVELCOMPLETE = "level_complete";
    public const string PH_STOREOPEN = "store_open";
    //moboqo keys//
    public const string TAG_MOPUB = "mopub";
    public const int MOBOQOADUNITID_ANDROID = 442812;

    public const int MOBOQOADUNITID_IOS = 442814;

    public const int MOBOQO_DIVIDER = 4;
    //leadbolt keys//
    public const string LB_BANNDERAD_ID = "YOUR_LEADBOLT_BANNER_AD_ID";
    public const string LB_NOTIFICATION_ID = "YOUR_LEADBOLT_NOTIFICATION_ID";
    public const int LB_DIVIDER = 3;

  
    public const string AIRPUSH_APIKEY = "YOUR_AIRPUSH_API_KEY";

    public const int P_ANDROID = 0;

    public const int P_AMAZON = 1;

    /// <summary>
    /// Platform selector, fixed at compile time to P_ANDROID.
    /// </summary>
    public const int PLATFORM = P_ANDROID;

    public const string MP_BannerAd = "YOUR_MOPUB_BANNER_AD_UNIT_ID";

    public const string MP_AllInterstitial = "YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID";

	public const string PH_ADTAG = "mopub";

    /// <summary>
    /// One shared interstitial; each RequestAdMobInterstitial destroys it and replaces it with a
    /// fresh instance and handlers.
    /// </summary>
    static InterstitialAd interstitial;
    /// <summary>
    /// Set by MainMenu on its first load so the launch placement shows once per process; later menu
    /// visits request an interstitial instead.
    /// </summary>
    public static bool Islaunched;

    public static bool isRateUsShowing;

    public static bool TAPJOY_INIT;

    public static bool areAdsInit;

    public static bool isAdmobCalled;

    public static bool isBannerLoaded;

    public static int AD_COUNT;

	public static bool areAdsInitialized;

	public static bool isMoboqoLoaded;

    public static bool isExitPressed = false;

    public static bool showInterstatialWhenLoaded;

    public static void cacheChartBoost()
    {


    }

    #region AdMob


    static BannerView bannerView = null;

    /// <summary>
    /// Each call destroys the previous BannerView and creates a new one.
    /// </summary>
    public static void RequestAdmobBanner()
    {
        if (AdsRemoved)
            return;
        if (bannerView != null)
            bannerView.Destroy();
        // Bottom-anchored standard banner; LoadAd below fetches it, and ShowAdmobBanner and
        // HideAdmobBanner act on this same instance.
        bannerView = new BannerView(AdMob_BannerAd, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public static void ShowAdmobBanner()
    {
        if (AdsRemoved)
            return;
        Debug.Log("BannerShow");
		// bannerView must already exist, so RequestAdmobBanner has to run first; showAdmob wraps
		// this call in a catch-all.
		bannerView.Show();
    }

    public static void HideAdmobBanner()
    {
		// Same precondition as ShowAdmobBanner; hideAdmob catches any exception raised here.
		bannerView.Hide ();
    }

    #endregion

    public static void showChartBoost()
    {

       
    }

    public static void initTapJoy()
    {
        if (AdsRemoved)
            return;
        // Connects with the Tapjoy app id and secret above; GameState calls this once when it
        // starts.
        TapjoyPlugin.RequestTapjoyConnect(TAPJOY_APP_ID, TAPJOY_APP_SECRET_KEY);
    }

	public static void TapJoyEngagement(GameState gameState)
	{
		
	}

	public static void loadBanner()
	{
        if (AdsRemoved)
            return;
		try
		{
            
				// The flag is set before the request is made, so it records that loading was
				// started, not that a banner arrived.
				isBannerLoaded = true;
				RequestAdmobBanner();
            
			
		}
		catch {
			
		}
	}

	public static void showAdmob()
    {
        Debug.Log("Constants,adsremoves");
        Debug.Log(AdsRemoved);
        if (AdsRemoved)
            return;
		
		try 
		{
                ShowAdmobBanner();
            
		}
		catch 
		{
			
		}
	}

	public static void hideAdmob()
	{
		try 
		{
			HideAdmobBanner();
		}
		catch {
		
		}
	}

    public static void ShowPHContent(string tag)
    {
        if (AdsRemoved)
            return;
		Debug.Log ("showing PH tag : " + tag);
        upSightAdmanager.SendContentRequest(tag);
    }

    /// <summary>
    /// Looked up by tag on every access; the tagged object survives scene loads through
    /// DontDestroyOnLoad in UpsightAdmanager.Start.
    /// </summary>
    public static UpsightAdmanager upSightAdmanager
    {
        get
        {
            return GameObject.FindGameObjectWithTag("UpsightManager").GetComponent<UpsightAdmanager>();
        }
    }

    /// <summary>
    /// Always reads false and the setter stores nothing, so every AdsRemoved guard lets the ad call
    /// through.
    /// </summary>
    public static bool AdsRemoved
    {
        get
        {
            return false;
        }
        set
        {

        }
    }

    /// <summary>
    /// The replaced interstitial is destroyed with its handlers, so its events no longer reach
    /// here.
    /// </summary>
    public static void RequestAdMobInterstitial ()
    {
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(AdMob_AllInterstitial);
        // Register for ad events.
        interstitial.AdFailedToLoad += AdFailedToLoad;
        interstitial.AdLoaded += AdLoaded;
        interstitial.AdOpened += AdOpened;
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
        Debug.Log("RequestAdMobInterstitial");
       
    }

    public static void ShowAdmobInterstitial()
    {
        // interstitial must already have been created by RequestAdMobInterstitial before this is
        // called.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            Debug.Log("ShowAdmonInterstitial");
        }
        else
        {
            Debug.Log("Not loaded .. Loading ad");
            // The new request shows itself through AdLoaded once loading finishes.
            RequestAdMobInterstitial();
        }

    }

    public static void AdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        Debug.Log(" AdFailedToLoad .. " + e.Message);
        // Requests a replacement straight away; the new instance gets the same three handlers.
        RequestAdMobInterstitial();
    }

    public static void AdLoaded(object sender, System.EventArgs e)
    {
        // Shows the interstitial as soon as it loads, so callers of RequestAdMobInterstitial get a
        // displayed ad rather than a cached one.
        ShowAdmobInterstitial();
        Debug.Log(" AdLoadedSuccessFul .. ");
    }

    public static void AdOpened(object sender, System.EventArgs e)
    {
        Debug.Log(" Ad shown .. ");
    }
}
