/*
 * Loads localized share texts for two channels and wraps FB calls for login and feed posting.
 * Start creates six lists, one per channel and language, fills them from two comma-separated text
 * resources, then calls CallFBInit. GetRandomTwitterString and GetRandomFacebookString pick a
 * random entry for the device's system language. CallFBLogin posts through CallFBFeed only when
 * already logged in, and every login or feed outcome is kept only as text in lastResponse.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class SocialPostString : MonoBehaviour
{
		public string facebookFileName;

		public string twitterFileName;

		/// <summary>
		/// Each list holds one column of its file, so index i in a channel's three lists comes from
		/// the same line.
		/// </summary>
		private List<string> twitterEnglishSocialString;

		private List<string> twitterJapaneseSocialString;

		private List<string> twitterKoreanSocialString;

		private List<string> facebookEnglishSocialString;
	
		private List<string> facebookJapaneseSocialString;
	
		private List<string> facebookKoreanSocialString;
	
		private string[] stringList;
	
		/// <summary>
		/// While false, its default, CallFBFeed passes null in place of FeedProperties.
		/// </summary>
		private bool IncludeFeedProperties;
	
		protected Texture2D lastResponseTexture;
	
		protected string lastResponse = string.Empty;
	
		private string FeedToId = string.Empty;
	
		private string FeedLink = string.Empty;
	
		private string FeedLinkName = string.Empty;
	
		private string FeedLinkCaption = string.Empty;
	
		private string FeedLinkDescription = string.Empty;
	
		private string FeedPicture = string.Empty;
	
		private string FeedMediaSource = string.Empty;
	
		private string FeedActionName = string.Empty;
	
		private string FeedActionLink = string.Empty;
	
		private string FeedReference = string.Empty;
	
		private Dictionary<string,string[]> FeedProperties = new Dictionary<string, string[]> ();

	private enum Language
	{
		JAPANESS = 0,
		KOREAN = 1,
		ENGLISH = 2
}
	
		private void CallFBInit ()
		{
				FB.Init (OnInitComplete, OnHideUnity, null);
		}
	
		/// <summary>
		/// Posts only when FB.IsLoggedIn is already true; otherwise it requests login and returns,
		/// and LoginCallback never posts, so sharing needs a second call.
		/// </summary>
		public void CallFBLogin (string url, string title, string post, string picture)
		{
				if (!FB.IsLoggedIn) {
						FB.Login ("email,publish_actions", LoginCallback);
				} else {
						CallFBFeed (url, title, post, picture);
				}
		}
	
		/// <summary>
		/// Returns true only if already logged in; otherwise it starts a login and returns false
		/// without waiting for LoginCallback.
		/// </summary>
		public bool Login ()
		{
				if (!FB.IsLoggedIn) {
						FB.Login ("email,publish_actions", LoginCallback);
						return false;
				}
		
				return true;
		}

		/// <summary>
		/// Only the four arguments vary per call; every other FB.Feed argument comes from the
		/// fields above, and print echoes them to the log.
		/// </summary>
		private void CallFBFeed (string storeUrl, string title, string postString, string pictureUrl)
		{
				Dictionary<string,string[]> dictionary = null; 
				if (IncludeFeedProperties) {
						dictionary = FeedProperties;
				}
				FB.Feed (FeedToId, storeUrl, title, FeedLinkCaption, postString, pictureUrl, FeedMediaSource, FeedActionName, FeedActionLink, FeedReference, dictionary, Callback);
				print (FeedToId + " : " + storeUrl + " : " + title + " : " + FeedLinkCaption + " : " + postString + " : " + pictureUrl + " : " + FeedMediaSource + " : " + FeedActionName + " : " + FeedActionLink);
		}

		/// <summary>
		/// Checks error, then text, then texture, so an error wins even when text is present; the
		/// texture is cleared first so an old one never outlives a later reply.
		/// </summary>
		protected void Callback (FBResult result)
		{
				lastResponseTexture = null;
		
				if (!string.IsNullOrEmpty (result.Error)) {
						lastResponse = "Error Response:\n" + result.Error;
				} else if (!string.IsNullOrEmpty (result.Text)) {
						lastResponse = "Success Response:\n" + result.Text;
				} else if (result.Texture != null) {
						lastResponseTexture = result.Texture;
						lastResponse = "Success Response: texture\n";
				} else {
						lastResponse = "Empty Response\n";
				}
		}
		
		public void LoginCallback (FBResult result)
		{
				if (result.Error != null) {
						lastResponse = "Error Response:\n" + result.Error;
						FB.Logout ();
				} else if (!FB.IsLoggedIn) {
						lastResponse = "Login cancelled by Player";
						FB.Logout ();
				} else {	
						lastResponse = "Login was successful!";
				}
		}
	
		private void OnHideUnity (bool isGameShown)
		{
				Debug.Log ("Is game showing? " + isGameShown);
		}
	
		void OnInitComplete ()
		{
				Debug.Log ("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		}
	
		private static byte[] StringToUTF8ByteArray (string _string)
		{
				UTF8Encoding encoding = new UTF8Encoding ();
				return encoding.GetBytes (_string);
		}
	
		/// <summary>
		/// The lists must exist before makeSocialStringList adds to them; the Twitter file is read
		/// first, then the Facebook file.
		/// </summary>
		void Start ()
		{
				twitterEnglishSocialString = new List<string> ();
				twitterJapaneseSocialString = new List<string> ();
				twitterKoreanSocialString = new List<string> ();
		
				facebookEnglishSocialString = new List<string> ();
				facebookJapaneseSocialString = new List<string> ();
				facebookKoreanSocialString = new List<string> ();
		
				makeSocialStringList (false, twitterFileName);
				makeSocialStringList (true, facebookFileName);
				CallFBInit ();
		}
	
	
		/// <summary>
		/// Loads a TextAsset from Resources by name and splits it on '\n'. A line is kept only when
		/// it has exactly three comma fields, read as Korean, Japanese, English; e.g. "a,b,c" adds
		/// a, b and c to those lists. Lines whose text holds a comma, or an empty line after a
		/// trailing newline, are skipped and logged with their 1-based number.
		/// </summary>
		private void makeSocialStringList (bool isFacebook, string fileName)
		{	
				TextAsset textAsset = (TextAsset)Resources.Load (fileName);
				string fileContent = textAsset.text;
        
				stringList = fileContent.Split ('\n');
        
				for (int i = 0; i < stringList.Length; i++) {

						string [] values = stringList [i].Split (',');
            
						if (values.Length == 3) {
								if (!isFacebook) {
										twitterJapaneseSocialString.Add (values [1]);
										twitterKoreanSocialString.Add (values [0]);
										twitterEnglishSocialString.Add (values [2]);
								} else {
										facebookJapaneseSocialString.Add (values [1]);
										facebookKoreanSocialString.Add (values [0]);
										facebookEnglishSocialString.Add (values [2]);
								}
						} else {
								Debug.Log ((i + 1) + " Line is Error");
						}
				}	
		}
	
		/// <summary>
		/// Any language other than Japanese or Korean uses English. The int Random.Range excludes
		/// its maximum, so index runs 0 to Count-1; an empty list gives 0 and the indexer throws.
		/// </summary>
		public string GetRandomTwitterString ()
		{
				List<string> socialPostString;
		
				if (Application.systemLanguage.ToString () == "Japanese") {
						socialPostString = twitterJapaneseSocialString;
				} else if (Application.systemLanguage.ToString () == "Korean") {
						socialPostString = twitterKoreanSocialString;
				} else {
						socialPostString = twitterEnglishSocialString;
				} 
		
				int index = UnityEngine.Random.Range (0, socialPostString.Count);
				return socialPostString [index];
		}
	
		/// <summary>
		/// Same selection as GetRandomTwitterString, over the Facebook lists.
		/// </summary>
		public string GetRandomFacebookString ()
		{
				List<string> socialPostString;
		
				if (Application.systemLanguage.ToString () == "Japanese") {
						socialPostString = facebookJapaneseSocialString;
				} else if (Application.systemLanguage.ToString () == "Korean") {
						socialPostString = facebookKoreanSocialString;
				} else {
						socialPostString = facebookEnglishSocialString;
				}
		
				int index = UnityEngine.Random.Range (0, socialPostString.Count);
				return socialPostString [index];
		}
}
