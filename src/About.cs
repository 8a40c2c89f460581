/*
 * Shows an about screen whose credits scroll continuously and whose buttons open web pages or a
 * feedback email. Awake fills the version label and shows the screen, saving the current page name
 * so HideAbout can restore it before destroying the object. Update advances the scroll view each
 * frame and rewinds it once the panel passes textMaxOffset.
 */
using UnityEngine;
using Prime31;
using System;

public class About : MonoBehaviour {

	public GameObject aboutUi;
	public UILabel versionNumber;
	public UIScrollView creditsScrollView;
	public UIPanel _mPanel;
	/// <summary>
	/// Compared against the negated clip offset, so 1200 resets the credits once clipOffset.y drops
	/// below -1200.
	/// </summary>
	public float textMaxOffset = 1200f;
	public float scrollSpeed = -1f;

	void Awake(){
		versionNumber.text = "VERSION "+AppInfo.Version;
		ShowAbout();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaling by Time.deltaTime keeps scroll speed independent of frame rate.
		creditsScrollView.Scroll( Time.deltaTime * scrollSpeed );
		if( _mPanel.clipOffset.y < -textMaxOffset )
		{
			creditsScrollView.Scroll( 0f );
			creditsScrollView.ResetPosition();
		}
	}
	public void ShowAbout()
	{
		CONTROLLER.tempCurrentPage = CONTROLLER.CurrentPage;
		CONTROLLER.CurrentPage = "aboutpage";
		NGUITools.SetActive(aboutUi, true);
		MoPubAndEventListener.Instance.showTheBannerAd();
	}
	public void HideAbout()
	{
		MoPubAndEventListener.Instance.hideTheBannerAd();
		MoPubAndEventListener.Instance.showTheInterestialAd();

		CONTROLLER.CurrentPage = CONTROLLER.tempCurrentPage;
		NGUITools.SetActive(aboutUi, false);
		// Destroys the whole GameObject, not just this component.
		DestroyImmediate( gameObject ); 
	}

		public void ButtonEvent(){

		// Picks the action by the clicked object's name; unmatched names do nothing.
		string selectedObjName = UICamera.selectedObject.name; 
		if(selectedObjName == "PrivacyPolicy")
			Application.OpenURL("http://www.gamestudio.example/privacy_policy.html");
		else if(selectedObjName == "TermsOfUse")
			Application.OpenURL("http://www.gamestudio.example/terms_of_use.html");
		else if(selectedObjName == "Feedback"){
			string mailId = "feedback@gamestudio.example";
			string version = "VERSION:"+AppInfo.Version;
			string sub = "Bat Attack Cricket-"+version+"-Feedback-"+AppInfo.Platform;
			string body = string.Empty;
			// The editor falls back to a mailto URL; devices use the native composer with an empty
			// body.
			if(Application.isEditor){
				Application.OpenURL("mailto:feedback@gamestudio.example?subject="+sub+"&body=Hi");
			}
			else{
				EtceteraAndroid.showEmailComposer(mailId,sub,body,false);
			}
		}
		else if(selectedObjName == "FenriNex"){
			Application.OpenURL("http://gamestudio.example/");
		}
		
	}

}
