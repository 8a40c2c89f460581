	/*
	 * Collects shared menu actions: aligning against the screen's top-right corner, saving
	 * settings, opening a store page chosen by the target platform, and creating the team
	 * management page. Awake registers the instance and finds the main camera by name. Start is a
	 * coroutine that waits 0.01 seconds before the first alignment, so Awake must have found the
	 * camera by then. OpenLink and OpenBWLink each compare CONTROLLER.TargetPlatform against six
	 * names and open the matching link.
	 */
	using UnityEngine;
	using System.Collections;

	public class GUIModel : MonoBehaviour {

		public static GUIModel instance;

		private Camera renderCamera;

		protected void Awake(){
			instance = this;
			renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
			if(CONTROLLER.STORE == "wp8") {
			}
		}

		protected IEnumerator Start(){
			
			yield return new WaitForSeconds(0.01f);
			AlignMuteBtn();
		}
		
		public void AlignMuteBtn() {
			Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
			Vector3 topRightWorldPoint = new Vector3(0, 0, 0);
			// Maps the top-right screen corner to world space at depth -0.02. For example, a
			// 1920x1080 screen passes (1920, 1080, -0.02).
			topRightWorldPoint = renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
		}
		
		private void MuteSound() {
			
			// Saves the settings list through SavePlayerPrefs.
			SavePlayerPrefs.SetSettingsList();
		}
		
		public void OpenLink() {
			// These are separate ifs rather than else-ifs, but one string can equal only one name,
			// so at most one URL opens. An unknown platform opens none.
			if(CONTROLLER.TargetPlatform == "android") {
				Application.OpenURL(CONTROLLER.AndroidLink);
			}
			if(CONTROLLER.TargetPlatform == "kindle") {
				Application.OpenURL(CONTROLLER.AmazonKindleLink);
			}
			if(CONTROLLER.TargetPlatform == "ios") {
				Application.OpenURL(CONTROLLER.IOSLink);
			}
			if(CONTROLLER.TargetPlatform == "chromewebstore") {
				Application.OpenURL(CONTROLLER.ChromeWebStoreLink);
			}
			if(CONTROLLER.TargetPlatform == "macappstore") {
				Application.OpenURL(CONTROLLER.MacAppStoreLink);
			}
			if(CONTROLLER.TargetPlatform == "intelappup") {
				Application.OpenURL(CONTROLLER.IntelAppupLink);
			}
		}
		
		public void OpenBWLink() {
			// Uses the same selection as OpenLink, but with the BW set of links.
			if(CONTROLLER.TargetPlatform == "android") {
				Application.OpenURL(CONTROLLER.BWAndroidLink);
			}
			if(CONTROLLER.TargetPlatform == "kindle") {
				Application.OpenURL(CONTROLLER.BWAmazonKindleLink);
			}
			if(CONTROLLER.TargetPlatform == "ios") {
				Application.OpenURL(CONTROLLER.BWIOSLink);
			}
			if(CONTROLLER.TargetPlatform == "chromewebstore") {
				Application.OpenURL(CONTROLLER.BWChromeWebStoreLink);
			}
			if(CONTROLLER.TargetPlatform == "macappstore") {
				Application.OpenURL(CONTROLLER.BWMacAppStoreLink);
			}
			if(CONTROLLER.TargetPlatform == "intelappup") {
				Application.OpenURL(CONTROLLER.BWIntelLink);
			}
		}
		
		private void ShowTeamManagementPage() {
			GameObject teamManagementPageGO = Resources.Load("Prefabs/TeamManagement") as GameObject;
			GameObject tempGO = Instantiate(teamManagementPageGO);
			tempGO.name = "TeamManagement";
			// Placed at z = 1, the same depth the other page prefabs in this program use.
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		}
	}
