/*
 * Sets up ad services once per app run. The first Start copies inspector settings into statics,
 * creates and loads an AdMob banner and interstitial, initializes Unity Ads and caches a
 * Chartboost interstitial. Scripts such as MENU_UNI and LevelsScript2 then use the static show
 * methods. These rely on that first Start having run, since banner and interstitial are null until
 * then. The store package and account name fields pick the store pages opened by RateUs and
 * LoadMoreFun.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;

public class TsAdsManager : MonoBehaviour 
{
	[Header("Google Ad Id's")]
	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;


	[Space(8)]
	[Header("Apple Ad Id's")]	
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;


	[Space(20)]
	public AMPosition BannerPosition;	
	[Space(20)]
	public AccountName GameAccount;
	[Space(20)]
	public GameType GameGenre;

	public bool IOSBannerTest = false;
		
	// Statics do not show in the inspector, so Start copies the public fields into these first.
	private static string AMBannerLoc = null;
	/// <summary>
	/// These stay null until the first Start fills them.
	/// </summary>
	private static string AMInterstitialLoc = null;
	private static string AndroidUnityIDLoc = null;
	private static string IOSUnityIDLoc = null;
	private static string AppleUrlLoc = null;
	private static string BannerPosLoc = null;
	private static string GooglePackageLoc = null;
	private static string AccountNameLoc = null;
	private static string GameGenreLoc = null;
	private static bool BannerTestLoc = false;

	/// <summary>
	/// This flag is static, so it survives scene loads, and instances in later scenes skip setup
	/// entirely.
	/// </summary>
	public static bool FirstTimeFlag = false;
	
	public static BannerView banner;
	public static InterstitialAd interstitial;

	void Start () 
	{
		if(!FirstTimeFlag)
		{
			FirstTimeFlag = true;

			BannerPosLoc = BannerPosition.ToString(); 
			AccountNameLoc = GameAccount.ToString();
			GameGenreLoc = GameGenre.ToString ();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;

			InitializeAdmobBanner();
			InitializeAdmobInterstitial();
			InitializeUnityAds();
			InitializeChartboost();	
		}
	}
		
	/// <summary>
	/// Initializes the admob banner.
	/// </summary>
	static void InitializeAdmobBanner()
	{								
		// Only the exact name "Top" puts the banner at the top. Any other AMPosition name puts it
		// at the bottom.
		if(BannerPosLoc.Equals("Top"))
		{			
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);	
		}else
		{			
			banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);	
		}


		// The banner is requested and shown straight away, so it is visible from startup.
		banner.LoadAd(createAdRequest());
		banner.Show ();
	}

	/// <summary>
	/// Initializes the admob interstitial.
	/// </summary>
	public static void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(AMInterstitialLoc);	
		interstitial.LoadAd(createAdRequest());
	}

	/// <summary>
	/// Shows the admob interstitial.
	/// </summary>
	public static void ShowAdmobInterstitial()
	{
		// Shows the interstitial that was loaded once during Start.
		interstitial.Show ();
	}

	/// <summary>
	/// Creates the ad request.
	/// </summary>
	/// <returns>The ad request.</returns>
	static AdRequest createAdRequest()
	{
		// "Game2D" tags requests for child-directed treatment. "Game3D" and any other genre name
		// get a plain request.
		if (GameGenreLoc.Equals ("Game2D")) 
		{				
			return new AdRequest.Builder().TagForChildDirectedTreatment (true).Build();
		} else if (GameGenreLoc.Equals ("Game3D")) 
		{		
			return new AdRequest.Builder().Build();
		} 

		return new AdRequest.Builder().Build();
	}

	/// <summary>
	/// Making admob visible.
	/// </summary>
	public static void VisibleAdmob()
	{
		banner.Show ();		
	}

	/// <summary>
	/// Making admob invisible.
	/// </summary>
	public static void HideAdmob()
	{
		banner.Hide();	
	}

	/// <summary>
	/// Initialize the Unity video ad
	/// </summary>
	public void InitializeUnityAds()
	{
		//Android Unity Ad
		string id = AndroidUnityIDLoc;
		
		if (UnityEngine.Advertisements.Advertisement.isSupported) 
		{			
			UnityEngine.Advertisements.Advertisement.Initialize (id);			
		}
	}

	/// <summary>
	/// Showing the Unity video ad
	/// </summary>
	public static void ShowUnityAd(UnityEngine.Advertisements.ShowOptions options = null)
	{
		if (UnityEngine.Advertisements.Advertisement.IsReady()) 
		{
			UnityEngine.Advertisements.Advertisement.Show (options);	
		}
		else
		{
			// When no Unity ad is ready, the AdMob interstitial is shown instead, and the
			// callbacks in options are then not called.
			ShowAdmobInterstitial();
		}
	}

	/// <summary>
	/// Initializes the chartboost.
	/// </summary>
	void InitializeChartboost()
	{
		ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// Shows the chartboost.
	/// </summary>
	public static void ShowChartboost()
	{
		ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
	}

	/// <summary>
	/// Rate us on Google Play or Other.
	/// </summary>
	public static void RateUs()
	{
		// Blocked while the exit dialog flag is set. The link opens the stored package's store
		// page.
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			Application.OpenURL ("market://details?id=" + GooglePackageLoc);
		}
	}

	/// <summary>
	/// Loads game(s)'s of same team/publisher.
	/// </summary>
	public static void LoadMoreFun()
	{
		if(!GameManager.Instance.b_ExitDialogEnable)
		{
			// The stored account name picks a publisher search, and a name not listed here opens
			// nothing.
			if (AccountNameLoc.Equals ("JalvaNex")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher One");
			} else if (AccountNameLoc.Equals ("DorralorStudio")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Two");
			} else if (AccountNameLoc.Equals ("BrameFen")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Three");
			} else if (AccountNameLoc.Equals ("TalriZa")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Four");
			} else if (AccountNameLoc.Equals ("BrataLio")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Five");
			} else if (AccountNameLoc.Equals ("SelvaLin")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Six");
			} else if (AccountNameLoc.Equals ("RenbeBex")) {			
				Application.OpenURL ("market://search?q=pub:Sample Publisher Seven");
			}
		}
	}
}
