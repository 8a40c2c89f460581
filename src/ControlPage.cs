	/*
	 * Runs a controls help screen that registers itself as the shared instance and marks the
	 * current page on wake. Every exit goes through HideMe, which parks the object at the hidden
	 * position, resets the stored layout to "keyboard", turns ads off and destroys it.
	 * BackToMainMenu then shows the splash page, and SwapControls loads the prefab for the other
	 * layout.
	 */
	using UnityEngine;

	public class ControlPage : MonoBehaviour {
		public static ControlPage instance;


		public GameObject OptionGO;

		private Camera renderCamera;

		protected void Awake(){
			instance = this;
			CONTROLLER.CurrentPage = "controlpage";
			// Awake throws if no object named MainCamera exists, because GetComponent is called on
			// what Find returns.
			renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
		}

		protected void Start() {
			Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
			Vector3 topRightWorldPoint = new Vector3(0, 0, 0);
			topRightWorldPoint = renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
			
			if(CONTROLLER.STORE == "wp8") {
				OptionGO.transform.localPosition = new Vector3(1300.0f, 1100.0f, 0.0f);
			}

			addEventListener();
			DisableButtons();
		}

		protected void Update() {
			// Acts only while the page sits exactly at the shown position. Outside MainMenu,
			// Escape clears the back-button flag; inside MainMenu, the flag is cleared on any
			// frame it is set.
			if(gameObject.transform.localPosition == CONTROLLER.SHOWPOS) {
				if(Application.loadedLevelName == "MainMenu") {
					if(CONTROLLER.canPressBackBtn) {
						CONTROLLER.canPressBackBtn = false;
					}
				}else {
					if(Input.GetKeyDown(KeyCode.Escape)) {
						CONTROLLER.canPressBackBtn = false;
						
					}
				}
			}
		}

		void addEventListener() {
		}
		
		public void HideMe(){
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			CONTROLLER.controlPageKeyOrTouch = "keyboard";
			CONTROLLER.CanShowAd = false;
			// Destroy takes effect at the end of the frame, so callers such as BackToMainMenu and
			// SwapControls still run their remaining lines after HideMe returns.
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		public void BackToMainMenu() {
			CONTROLLER.CanShowAd = true;
			HideMe();
			SplashPage.instance.ShowMe();
		}

		void DisableButtons() {
			if(CONTROLLER.controlPageKeyOrTouch == "keyboard") {
			}else if(CONTROLLER.controlPageKeyOrTouch == "touch") {
			}
		}

		public void SwapControls() {
			// The layout shown is read before HideMe resets it to keyboard; the copy, named
			// 13_Controls, shows the other one.
			bool showingTouch = CONTROLLER.controlPageKeyOrTouch == "touch";
			HideMe();
			GameObject ControlsPrefabGO = null;
			if(showingTouch) {
				CONTROLLER.controlPageKeyOrTouch = "keyboard";
				ControlsPrefabGO = Resources.Load("Prefabs/Controls_PC") as GameObject;
			} else {
				CONTROLLER.controlPageKeyOrTouch = "touch";
				ControlsPrefabGO = Resources.Load("Prefabs/Controls_Mobile") as GameObject;
			}
			GameObject tempGO = Instantiate(ControlsPrefabGO);
			tempGO.name = "13_Controls";
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		}
	}
