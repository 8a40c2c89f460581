	/*
	 * Shows a message popup over whatever page was open. On wake it saves the current page name
	 * and blanks it. On start it sets the error-popup flag and hides any open retry popup. HideMe
	 * clears that flag, restores the saved page name and destroys the popup. DisplayError sets the
	 * label text and stores the action code that Update checks when Escape is pressed.
	 */
	using UnityEngine;
	using System.Collections;
	
	public class DisplayMsg : MonoBehaviour {
		
		public static DisplayMsg instance;
		
		private string tempCurrentPage = string.Empty;
		private Vector3 shownPosition;
		
		public int requiredPageIndex;
		
		protected void Awake() {
			instance = this;
			// HideMe restores this saved name, so the page underneath becomes current again once
			// the popup closes.
			tempCurrentPage = CONTROLLER.CurrentPage;
			CONTROLLER.CurrentPage = "";
			
			// Pulls the popup forward to z = -0.1 and keeps its x and y.
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, -0.1f);
			
			shownPosition = new Vector3(0.0f, 0.0f, 0.4f);
		}
		protected void Start () {
			CONTROLLER.errorPopup = true;
			addEventListener();
			if(RetryPopup.instance != null) {
				RetryPopup.instance.HideMe();
			}
		}
		
		void Update(){
			
			// Escape is handled only while the popup sits exactly at (0, 0, 0.4) and the back flag
			// is set. It closes the popup only for action code 0 over the splash page.
			if(gameObject.transform.localPosition == shownPosition && CONTROLLER.canPressBackBtn && Input.GetKeyDown(KeyCode.Escape)) {
				CONTROLLER.canPressBackBtn = false;
				
				
				if(requiredPageIndex == -1) {
					
				}

				if(requiredPageIndex == 0 && tempCurrentPage == "splashpage") {
					HideMe();
				}
			}
		}
		
		void addEventListener () {
		}
		
		public void DisplayError(string str, int action) {
			requiredPageIndex = action;
			transform.Find("Label").GetComponent<UILabel>().text = str;
			// Action code 4 marks the current page as a quit confirmation.
			if(requiredPageIndex == 4) {
				CONTROLLER.CurrentPage = "quitconfirm";
			}
		}
		
		public void CloseDisplayMsg() {
		}
		
		private IEnumerator LoadGroundScene() {
			GameObject prefabGO = Resources.Load("Prefabs/Preloader") as GameObject;
			GameObject tempGO = Instantiate(prefabGO);
			tempGO.name = "Preloader";
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 0.4f);
			// The preloader is placed first and gets one second before the Ground scene starts
			// loading asynchronously, and then this popup is destroyed.
			yield return new WaitForSeconds(1.0f);
			Application.LoadLevelAsync("Ground");
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		private void ShowLoginPage() {
			GameObject loginPageGO = Resources.Load("Prefabs/LoginPage") as GameObject;
			GameObject tempGO = Instantiate(loginPageGO);
			tempGO.name = "LoginPage";
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		}
		
		public void HideMe(){
			CONTROLLER.errorPopup = false;
			CONTROLLER.CurrentPage = tempCurrentPage;
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
