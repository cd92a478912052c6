/*
 * Fills the community screen's labels from translation keys, wires its link buttons and the
 * sidebar games button, and opens the chosen destination. DrawCommunityScreen sets every label and
 * then calls InitialiseButtons, which hooks each button to openSocialMedia with one SocialMedia
 * value. openSocialMedia picks an Android package name, an in-app link and a web link for that
 * value. It opens the in-app link when checkPackageAppIsPresent finds the package installed, and
 * the web link otherwise. For the wiki, the subdomain comes from the saved language through
 * GetWikiLanguageCodeFromSystemLanguage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

public class CommunityScreen : MonoBehaviour {

	// VARIABLE AND INFOMATION DECLARATIONS

	public enum SocialMedia { facebook, instagram, forum, youtube, twitter, games, wiki };

	static Dictionary<string, int> ContinentDict;

	// FUNCTION DECLARATIONS

	// Set up screen details

	public void DrawCommunityScreen()
	{
		Game game = Game.instance;

		GameObject OverlayCanvas = GameObject.Find ("OverlayCanvas");
		GameObject SideBar = OverlayCanvas.transform.Find ("SideBar").gameObject;
		GameObject CommunityTabs = SideBar.transform.Find ("CommunityTabs").gameObject;

		// The screen is looked up here by the fixed index 51 and in InitialiseButtons by
		// UI.Screens.COMMUNITYSCREEN. Both methods walk the same child paths, so renaming a child
		// means changing both.
		GameObject communityContainer = UI.screens [51];
		GameObject searchResult = communityContainer.transform.Find ("Container").gameObject;
		GameObject TitlePanel = searchResult.transform.Find ("TitlePanel").gameObject;
		GameObject socialMediaPanel = communityContainer.transform.Find ("SearchResults").gameObject;
		GameObject searchPanel = socialMediaPanel.transform.Find ("ResultsContainer/ScrollView/Panel").gameObject;

		GameObject forumRow = searchPanel.transform.Find ("ForumRow").gameObject;
		GameObject twitterRow = searchPanel.transform.Find ("TwitterRow").gameObject;
		GameObject facrBookRow = searchPanel.transform.Find ("FaceBookRow").gameObject;
		GameObject instaRow = searchPanel.transform.Find ("InstagramRow").gameObject;
		GameObject youtubeRow = searchPanel.transform.Find ("YoutubeRow").gameObject;
		GameObject wikiRow = searchPanel.transform.Find ("WikiRow").gameObject;

		TitlePanel.transform.Find ("Text").GetComponent<Text> ().text = Translation.GetText ("community-container-titlepanel");

		// Each title and description is a translated template passed through
		// Translation.TemplateReplace with a small map of key and value strings for that row.
		forumRow.transform.Find ("TitlePanel/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-forum-title"), new Dictionary<string, string> {
			{"AlleVio 2018", "Pitchside Gaffer"}
		});

		forumRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-forum-description"), new Dictionary<string, string> {
			{"SM18", "Pitchside Gaffer"}
		});

		forumRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.GetText ("community-go-button");

		twitterRow.transform.Find ("TitlePanel/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-twitter-title"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"Twitter", "Twitter"}
		});

		twitterRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-twitter-description"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"Twitter", "Twitter"}
		});

		twitterRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.GetText ("community-follow-button");

		facrBookRow.transform.Find ("TitlePanel/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-facebook-title"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"Facebook", "Facebook"}
		});

		facrBookRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-facebook-description"), new Dictionary<string, string> {
			{"Facebook", "Facebook"}
		});

		facrBookRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-like-button"), new Dictionary<string, string> {
			{"Facebook", "Facebook"}
		});

		instaRow.transform.Find ("TitlePanel/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-insta-title"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"Instagram", "Instagram"}
		});

		instaRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-insta-description"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"Instagram", "Instagram"}
		});

		instaRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.GetText ("community-follow-button");

		youtubeRow.transform.Find ("TitlePanel/Text").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-youtube-title"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"YouTube", "YouTube"}
		});

		youtubeRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.TemplateReplace (Translation.GetText ("community-youtube-description"), new Dictionary<string, string> {
			{"AlleVio", "Pitchside Gaffer"}, {"YouTube", "YouTube"}
		});

		youtubeRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.GetText ("community-youtube-button");

		// The wiki row gets no title text here, only its description and button label.
		wikiRow.transform.Find ("Description").GetComponent<Text> ().text = Translation.GetText ("community-wiki-description");

		wikiRow.transform.Find ("Button/Text").GetComponent<Text> ().text = Translation.GetText ("community-go-button");

		// Sidebar
		CommunityTabs.transform.Find("OurGames/Text").GetComponent<Text>().text = Translation.GetText("community-sidebar-games");

		InitialiseButtons ();
	}

	// Initialise Buttons

	public void InitialiseButtons()
	{
		Game game = Game.instance;

		GameObject communityContainer = UI.screens[(int)UI.Screens.COMMUNITYSCREEN];

		GameObject socialMediaPanel = communityContainer.transform.Find ("SearchResults").gameObject;
		GameObject searchPanel = socialMediaPanel.transform.Find ("ResultsContainer/ScrollView/Panel").gameObject;
		GameObject forumRow = searchPanel.transform.Find ("ForumRow").gameObject;
		GameObject twitterRow = searchPanel.transform.Find ("TwitterRow").gameObject;
		GameObject faceBookRow = searchPanel.transform.Find ("FaceBookRow").gameObject;
		GameObject instaRow = searchPanel.transform.Find ("InstagramRow").gameObject;
		GameObject youtubeRow = searchPanel.transform.Find ("YoutubeRow").gameObject;

		GameObject OverlayCanvas = GameObject.Find ("OverlayCanvas");
		GameObject SideBar = OverlayCanvas.transform.Find ("SideBar").gameObject;
		GameObject CommunityTabs = SideBar.transform.Find ("CommunityTabs").gameObject;

		GameObject wikiRow = searchPanel.transform.Find ("WikiRow").gameObject;

		//Our Games
		Button OurGames = CommunityTabs.transform.Find ("OurGames").GetComponent<Button> ();
		// Each button drops its earlier listeners before adding its own. Every DrawCommunityScreen
		// call runs InitialiseButtons again, so repeated draws still leave one handler per button
		// and open one link per click.
		OurGames.onClick.RemoveAllListeners ();
		OurGames.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.games);
		});

		//Like Us On Facibook
		Button LikeUsOnFacibook = faceBookRow.transform.Find ("Button").GetComponent<Button> ();
		LikeUsOnFacibook.onClick.RemoveAllListeners ();
		LikeUsOnFacibook.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.facebook);
		});

		Button FollowUsOnTwitter = twitterRow.transform.Find ("Button").GetComponent<Button> ();
		FollowUsOnTwitter.onClick.RemoveAllListeners ();
		FollowUsOnTwitter.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.twitter);
		});

		Button concenrsOnForum = forumRow.transform.Find ("Button").GetComponent<Button> ();
		concenrsOnForum.onClick.RemoveAllListeners ();
		concenrsOnForum.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.forum);
		});

		Button followInstagram = instaRow.transform.Find ("Button").GetComponent<Button> ();
		followInstagram.onClick.RemoveAllListeners ();
		followInstagram.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.instagram);
		});

		Button howTo = youtubeRow.transform.Find ("Button").GetComponent<Button> ();
		howTo.onClick.RemoveAllListeners ();
		howTo.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.youtube);
		});
		
		Button soccerWookie = wikiRow.transform.Find ("Button").GetComponent<Button> ();
		soccerWookie.onClick.RemoveAllListeners ();
		soccerWookie.onClick.AddListener (() => {
			openSocialMedia (SocialMedia.wiki);
		});
	}


	// Where to go depending on request

	public void openSocialMedia(SocialMedia selectedMedia)
	{

		// If the social app is installed it is opened directly, otherwise the website is opened in a browser

		string fullUrl = string.Empty;
		string appUrl = string.Empty;
		string packageName = string.Empty;

		string currentSavedLanguage = Translation.GetSavedLanguage ();
		// Drops the last three characters of the saved language, so a value such as "de-DE"
		// becomes "de". A saved value shorter than three characters makes Substring throw
		// ArgumentOutOfRangeException.
		currentSavedLanguage = currentSavedLanguage.Substring (0, currentSavedLanguage.Length - 3);
		var languageVersion = GetWikiLanguageCodeFromSystemLanguage (currentSavedLanguage);

		// The Facebook, Twitter, YouTube and Instagram cases set all three strings. Forum, games
		// and wiki set a null package and app link, so only their web link is opened. An unmatched
		// value leaves all three strings empty.
		switch (selectedMedia) 
		{
		case SocialMedia.facebook:
			packageName = "com.facebook.katana";
			appUrl = "fb://page/PAGE_ID";
			fullUrl = "https://www.facebook.com/PitchsideGaffer";
			break;
		case SocialMedia.twitter:
			packageName = "com.twitter.android";
			appUrl = "twitter://user?screen_name=PitchsideGaffer";
			fullUrl = "https://www.twitter.com/PitchsideGaffer";
			break;
		case SocialMedia.youtube:
			packageName = "com.google.android.youtube";
			appUrl = "https://youtube.com/channel/CHANNEL_ID";
			fullUrl = "https://www.youtube.com/channel/CHANNEL_ID";
			break;
		case SocialMedia.instagram:
			packageName = "com.instagram.android";
			appUrl = "instagram://user?username=pitchsidegaffer";
			fullUrl = "https://www.instagram.com/pitchsidegaffer/?hl=en";
			break;
		case SocialMedia.forum:
			packageName = null;
			appUrl = null;
			fullUrl = "http://community.pitchside.example/";
			break;
		case SocialMedia.games:
			packageName = null;
			appUrl = null;
			fullUrl = "https://www.pitchside.example/more-games/";
			break;
		case SocialMedia.wiki:
			packageName = null;
			appUrl = null;
			fullUrl = "https://" + languageVersion + ".playerbase.example/";
			break;
		default:
			break;
		}

		// For a null package, the CompareTo against it returns a positive number, so it never
		// counts as installed and the web link opens.
		if (checkPackageAppIsPresent (packageName))
		{
			Application.OpenURL (appUrl);
		} 
		else
		{
			Application.OpenURL (fullUrl);
		}
	}

	// Check an app is on a phone

	private bool checkPackageAppIsPresent(string package) {
		// Asks the Android package manager, through Unity's JNI bridge, for the list of installed
		// packages and scans it one entry at a time, making two Java calls per package.
		AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject getPackageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");
		AndroidJavaObject getInstalledPackages = getPackageManager.Call<AndroidJavaObject>("getInstalledPackages", 0);
		
		int packageCount = getInstalledPackages.Call<int>("size");
		
		for (int i = 0; i < packageCount; i++) {
			AndroidJavaObject getApplicationInfo = getInstalledPackages.Call<AndroidJavaObject>("get", i);
			string packageName = getApplicationInfo.Get<string>("packageName");
			
			// Returns on the first exact name match; if no installed package matches, the loop
			// ends and the method returns false.
			if (packageName.CompareTo(package) == 0)
				return true;
		}
		
		return false;
	}

	// Map a language code to the wiki's language subdomain

	public static string GetWikiLanguageCodeFromSystemLanguage(string systemLanguage)
	{
		// Seven codes are recognised: six map to themselves and "tr" maps to "tr-tr". Any other
		// code, such as "ja", falls back to "en".
		switch (systemLanguage)
		{
		case "es":  return "es";
		case "fr":  return "fr";
		case "de":  return "de";
		case "it":  return "it";
		case "nl":  return "nl";
		case "pt":  return "pt";
		case "tr":  return "tr-tr";
		default:    return "en";
		}
	}

}
