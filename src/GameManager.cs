/*
 * Polls two static flags set elsewhere: LevelCompleteStatus, which EndPointCollide sets, and
 * LevelfailedStatus. For each, it swaps the play panel for the result panel and clears the flag.
 * Unless the ADSUNLOCK key is 1, it also shows a banner and one full-screen ad. Completion also
 * saves a progress key chosen from Level and Environment.
 */
using UnityEngine;
using Heyzap;
using GUIAnimator;
using UnityEngine.UI;
// for using advertisement
using UnityEngine.Advertisements;
using admob;
using StartApp;

public class GameManager : MonoBehaviour 
{
	public			     	GameObject	     LevelCompletePanel;
	public			     	GameObject		 playPanel;
	public			     	GameObject		 LevelfailedPanel;
	public			     	GameObject		 liftControl;

	public static		     int				LevelCompleteStatus = 0;
	public static		     int			    LevelfailedStatus;

	/// <summary>
	/// Per instance and reset in Start, so at most one full-screen ad appears per scene load,
	/// counting completion and failure together.
	/// </summary>
	private bool once = true;

	void Start () 
	{
		once = true;
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZVideoAd.fetch();
		HZInterstitialAd.fetch();
		StartAppWrapper.init();
		StartAppWrapper.loadAd();
		
		// Static fields survive scene loads, so a completion left from an earlier scene would
		// otherwise reopen the panel.
		LevelCompleteStatus = 0;
	}

	void Update () 
	{
		if (LevelCompleteStatus == 1) 
		{
		TimeControl.StopLevelTime=0;
			// Example: Level 2 with Environment 2 saves Level10; combinations not listed save
			// nothing here.
			if(PlayerPrefs.GetInt("Level")==2)
			{
				if(PlayerPrefs.GetInt ("Environment") == 1)
				{
					PlayerPrefs.SetInt("Level5",1);
				}else if (PlayerPrefs.GetInt("Environment")==2) {
					PlayerPrefs.SetInt("Level10",1);
				} else if(PlayerPrefs.GetInt("Environment")==4) {
					PlayerPrefs.SetInt("Level13",1);
				}

			}
			if (PlayerPrefs.GetInt("Level")==1 && (PlayerPrefs.GetInt ("Environment") == 2))
			{
				PlayerPrefs.SetInt("Level9",1);
			}
			if (PlayerPrefs.GetInt("Level")==3 &&PlayerPrefs.GetInt ("Environment")==1) 
			{
				PlayerPrefs.SetInt("Level6",1);
			}
			if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
			{
				Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0);
			}
			playPanel.gameObject.SetActive(false);
			LevelCompletePanel.gameObject.SetActive(true);
		LevelCompleteStatus = 0;
		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1){
					// Tries the providers in a fixed fallback order and shows a StartApp splash
					// when none is ready; the failure path tries Unity Ads first.
					if (once) {
						if (HZVideoAd.isAvailable()) {
							HZVideoAd.show ();
						} else if (HZInterstitialAd.isAvailable()) {
							HZInterstitialAd.show ();
						} else if (Advertisement.IsReady()) {
							Advertisement.Show ();
						} else if (Admob.Instance ().isInterstitialReady ()) {
							Admob.Instance ().showInterstitial ();
						} else {
							StartAppWrapper.showSplash ();
							StartAppWrapper.loadAd ();
						}
						once = false;
					}
				}
		}
		if(LevelfailedStatus == 1){
		
		if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
			{
			Admob.Instance().showBannerRelative (AdSize.MediumRectangle, AdPosition.TOP_RIGHT, 0);
			}
			// The lift control is hidden on failure only when Level5.LiftControlTrue is 1.
			if(Level5.LiftControlTrue==1)
				liftControl.gameObject.SetActive(false);

			playPanel.gameObject.SetActive(false);
			LevelfailedPanel.gameObject.SetActive(true);
			LevelfailedStatus = 0;
			if(PlayerPrefs.GetInt("ADSUNLOCK")!=1)
			{
				if (once)
				{
						if (Advertisement.IsReady()) {
							Advertisement.Show ();
						} else if (HZVideoAd.isAvailable()) {
							HZVideoAd.show ();
						} else if (HZInterstitialAd.isAvailable()) {
							HZInterstitialAd.show ();
						} else if (Admob.Instance ().isInterstitialReady ()) {
							Admob.Instance ().showInterstitial ();
						} else {
							StartAppWrapper.showSplash ();
							StartAppWrapper.loadAd ();
						}

					once = false;
				}
			}
		}
	}
}
