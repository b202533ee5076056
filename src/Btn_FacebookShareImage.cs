using UnityEngine;
using System;
using System.Collections.Generic;
#if UNITY_ANDROID
using Prime31;

public class Btn_FacebookShareImage : MonoBehaviour
{	
	private static Btn_FacebookShareImage instance;

	public Btn_FacebookShareImage() {
		instance = this;
	}
	
	public static string screenshotFilename = "Screenshot.png";
	public static Btn_FacebookShareImage Instance {
		get {
			return instance == null ? new Btn_FacebookShareImage() : instance;
		}
	}

	void Start()
	{
		FacebookAndroid.init(true);
		FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SSOWithFallback);
	}

	public void ShareImageToFacebook() {
		if (!FacebookAndroid.isSessionValid()) {
			FacebookAndroid.loginWithPublishPermissions(new string[] { "publish_actions" } );
		} else {
			var filePath = Application.persistentDataPath + "/" + screenshotFilename;
			var bytes = System.IO.File.ReadAllBytes(filePath);
			Dictionary<string, string> dict = new Dictionary<string, string>();		
			if (AD.adVersion == Version.GooglePlay){
				dict = new Dictionary<string, string>();
	 			dict.Add("link", "http://goalkeeper-link.example/worldcup");
	            dict.Add("name", "Super Goalkeeper - World Cup");
	            dict.Add("picture", "http://www.studio-games.example/wp-content/uploads/2014/07/Icon_152.png");
	            dict.Add("caption", "The Best Goalkeeper Game on Android!");
			}
			
			if (AD.adVersion == Version.Amazon) {
				dict = new Dictionary<string, string>();
	 			dict.Add("link", "http://www.amazon.com/gp/mas/dl/android?p=com.studiogames.worldcup2014");
	            dict.Add("name", "Super Goalkeeper - World Cup");
	            dict.Add("picture", "http://www.studio-games.example/wp-content/uploads/2014/07/Icon_152.png");
	            dict.Add("caption", "The Best Goalkeeper Game on Android!");
			}

			FacebookAndroid.showDialog("stream.publish", dict);
		}
	}

    void OnEnable()
    {
        Invoke("CaptureScreen", 0.1f);
     
        FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedWithUrlEvent;
		FacebookManager.dialogFailedEvent += dialogFailedEvent;
    }

    void CaptureScreen(){
    	// Not sharing ad-banner
    	AD.HideADBanner();
    	Application.CaptureScreenshot(screenshotFilename);
    	AD.ShowADBanner();
    }
    
    void OnDisable()
    {
        FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedWithUrlEvent;
		FacebookManager.dialogFailedEvent -= dialogFailedEvent;
    }

    void dialogCompletedWithUrlEvent( string url )
	{
		Debug.Log( "dialogCompletedWithUrlEvent: " + url );		
		
		DataManager.AddTotalCoins(500, true);		
		DisplayManager.ShowParticle();
        MasterAudio.PlaySound("GetCoins");
        
        var title = Localization.Get("string_Successful");
        var message = Localization.Get("string_SuccessfulShared");
        var ok = Localization.Get("string_OK");
        	
		EtceteraAndroid.showAlert(title, message, ok );
		
        GA.API.Design.NewEvent("Facebook:ShareFacebookSuccessful!");        
	} 
	

	void dialogFailedEvent( P31Error error )
	{
		Debug.Log("dialogFailedEvent: " + error);
		
		var title = Localization.Get("string_shareFailed");		
		var ok = Localization.Get("string_OK");
			
		EtceteraAndroid.showAlert(title, error.ToString(), ok );
		
	}

    void completionHandler( string error, object result )
	{
		if( error != null )
		{
			
			var title = Localization.Get("string_Failed");		
			var ok = Localization.Get("string_OK");
				
			EtceteraAndroid.showAlert(title, error, ok );
			Debug.LogError( error );
		}
		else
		{
			DataManager.AddTotalCoins(500, true);
			DisplayManager.ShowParticle();
            MasterAudio.PlaySound("GetCoins");
            
            var title = Localization.Get("string_Successful");
            var message = Localization.Get("string_SuccessfulShared");
            var ok = Localization.Get("string_OK");
            	
			EtceteraAndroid.showAlert(title, message, ok );
			
            GA.API.Design.NewEvent("Facebook:ShareImage");
			Utils.logObject( result );
		}
	}

	void sessionOpenedEvent()
	{
		Debug.Log( "Successfully logged in to Facebook" );
		ShareImageToFacebook();
	}
}
#endif
