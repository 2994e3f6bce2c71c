/*
 * Sets up banner and interstitial ads from Google Mobile Ads, plus Unity Ads and a Chartboost
 * interstitial, once per run, then offers static methods other scripts call to show, hide or fall
 * back between them. Start copies the inspector values into static fields, guarded by
 * FirstTimeFlag, so a later instance in another scene neither re-initializes nor overwrites them,
 * and the static methods work with no instance reference. The show methods depend on Start having
 * run, since banner and interstitial are created only there. RateUs and LoadMoreFun open store
 * pages unless GameManager's exit-dialog flag is set.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;


public class TsAdsManager : MonoBehaviour
{
	[Space(20)]
	public AMPosition BannerPosition;
	[Space(20)]
	public AccountName GameAccount;
	public bool IOSBannerTest;

	[Header("Google Ad Id's")]

	public string PSBannerID = string.Empty;
	[Space(8)]
	public string PSInterstitialID = string.Empty;
	[Space(8)]
	public string PSUnityID = string.Empty;
	[Space(20)]
	public string GooglePackage = string.Empty;

	[Header("Apple Ad Id's")]

	[Space(8)]
	public string APBannerID = string.Empty;
	[Space(8)]
	public string APInterstitialID = string.Empty;
	[Space(8)]
	public string APUnityID = string.Empty;
	[Space(8)]
	public string AppleURL = string.Empty;
	
	/// <summary>
	/// Static copies of the inspector values; they outlive scene loads and are what the static
	/// methods read.
	/// </summary>
	static string AMBannerLoc = null;
	static string AMInterstitialLoc;
	static string AndroidUnityIDLoc;
	static string IOSUnityIDLoc;
	static string AppleUrlLoc;
	static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;
	static bool BannerTestLoc;
	/// <summary>
	/// Set on the first Start so later instances skip initialization.
	/// </summary>
	public static bool FirstTimeFlag;
	
	public static BannerView banner;
	public static InterstitialAd interstitial;


	void Start () 
	{
		if (FirstTimeFlag==false) 
		{
			FirstTimeFlag=true;
			
			// Enum values are stored as names and compared with string literals later.
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			AMBannerLoc=PSBannerID;
			AMInterstitialLoc=PSInterstitialID;
			AndroidUnityIDLoc=PSUnityID;



			GooglePackageLoc=GooglePackage;

			InitializeAdmobBanner ();
			InitializeAdmobInterstitial ();

			InitializeUnityAds ();

			InitializeChartboost ();

		}
	}

	static void InitializeAdmobBanner()
	{
		
		// Any position other than "Top" puts the banner at the bottom.
		if (BannerPosLoc.Equals ("Top")) 
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
		} 
		else 
		{
			banner = new BannerView (AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
		}
		banner.LoadAd(createAdRequest());
		banner.Show ();

	}
	
	public static void InitializeAdmobInterstitial()
	{
		interstitial = new InterstitialAd(AMInterstitialLoc);
		// Loaded at startup so that ShowAdmobInterstitial, called directly or as the Unity Ads
		// fallback, has an ad to show.
		interstitial.LoadAd(createAdRequest());
	}
	
	public static void ShowAdmobInterstitial()
	{
		
		interstitial.Show ();
		
	}
	
	/// <summary>
	/// Both banner and interstitial requests are tagged for child-directed treatment.
	/// </summary>
	static AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
				.TagForChildDirectedTreatment(true)
				.Build();
	}
	
	public static void VisibleAdmob()
	{
		banner.Show ();
		
	}
	
	public static void HideAdmob()
	{
		banner.Hide ();
		
	}

	public void InitializeUnityAds()
	{
		if(Advertisement.isSupported) 
		{
			// The second argument turns off Unity Ads test mode.
			Advertisement.Initialize(AndroidUnityIDLoc, false);
		}
	}
	
	public static void ShowUnityAd()
	{
		// When no Unity ad is ready, the AdMob interstitial is shown instead.
		if (Advertisement.IsReady()) 
		{
			Advertisement.Show();

		}
		else 
		{
			ShowAdmobInterstitial ();
		}
	}	

//===================================Chartboost setup============================================

	void InitializeChartboost()
	{
		
		
		// Caches an interstitial at the default location so ShowChartboost can display it later.
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		
	}
	
	public static void ShowChartboost()
	{
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		
		
	}
	
	public static void RateUs()
	{
		// Ignored while the exit-dialog flag is set; mainmenu sets it on Escape and clears it in
		// DeclineExit.
		if(GameManager.Instance.b_ExitDialogEnable ==false)
		{
			// The store listing is built from the package name copied in Start.
			Application.OpenURL("market://details?id="+ GooglePackageLoc);
		}
	}
	
	public static void LoadMoreFun()
	{
		if(GameManager.Instance.b_ExitDialogEnable ==false)
		{
			 // Maps the account name to a publisher search page; a name not matched here opens
			 // nothing.
			 if (AccountNameLoc.Equals("JalvaNex")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher A");
			} 
			else if (AccountNameLoc.Equals("DorralorStudio")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher B");
			} 
			else if (AccountNameLoc.Equals("BrameFen")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher C");
			} 
			else if (AccountNameLoc.Equals("TalriZa")) 
			{
				Application.OpenURL("market://search?q=pub:Sample Publisher D");
			}
			else if (AccountNameLoc.Equals("BrataLio")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher E");
			} 
			else if (AccountNameLoc.Equals("SelvaLin")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher F");
			} 
			else if (AccountNameLoc.Equals("RenbeBex")) 
			{
				Application.OpenURL ("market://search?q=pub:Sample Publisher G");
			} 
			
		}
	}


}
