	/*
	 * Runs a leaderboard page that spins a loader while the score request runs, then fills a fixed
	 * array of row widgets from the weekly, monthly or all-time list in CONTROLLER. Awake
	 * registers the instance, marks the page as preloading, finds the loader objects by name and
	 * blanks every row. Start then launches the request coroutine on UnityPHPConnector.
	 * HidePreloader moves the loader off screen and switches the page name to the leaderboard.
	 * ListUserNames clears and refills the rows for the requested type.
	 */
	using UnityEngine;

	public class LeaderBoard : MonoBehaviour {

		public static LeaderBoard instance;
		/// <summary>
		/// ListUserNames writes to index 10, so the array needs at least 11 entries. Row 10 holds
		/// the current user's own entry.
		/// </summary>
		public LeaderBoardDetails[] LBDetail;
		private GameObject RotateGO, RotateGOHolder;
		private float blueStripInitPos;
		private Camera renderCamera;

		protected void Awake() {
			instance = this;
			CONTROLLER.CurrentPage = "lbpreloadpage";
			renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
			// If these paths are absent, Update's null check skips the spin, but ShowPreloader and
			// HidePreloader would throw.
			RotateGOHolder = GameObject.Find("04_Loader");
			RotateGO = GameObject.Find("04_Loader/02_Round");
			addEventListener();
		}			
		protected void Start() {

			for(int count=0; count<LBDetail.Length; count++) {
							}

			StartCoroutine(UnityPHPConnector.instance.RequestForLeaderBoard());
		}

		protected void Update() {
			if(RotateGO != null) {
				// Lowers the z angle by 150 degrees per second, about 2.5 degrees per frame at 60
				// fps.
				RotateGO.transform.localEulerAngles -= new Vector3(0.0f,0.0f,150.0f*Time.deltaTime);
			}

			//preloader screen condition
			if(PreloaderScreen.instance != null) {
				// Copies whether a preloader screen exists into the shared flag every frame.
				CONTROLLER.isPreload = true;
			}else {
				CONTROLLER.isPreload = false;
			}
		}			
		public void addEventListener() {
			Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
			Vector3 topRightWorldPoint = new Vector3(0, 0, 0);
			topRightWorldPoint = renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
			// Runs from Awake, so every row is blank before the first frame.
			ResetLeaderBoard();
		}
		void OpenContestDetailPage(){
			CONTROLLER.openContestURL = true;
		}


		void DisplayDetails (){

		}

		public void ResetLeaderBoard() {
			for(int count=0; count<LBDetail.Length; count++) {
				// Passing two empty strings blanks a row.
				LBDetail[count].Show(string.Empty, string.Empty);
							}
		}

		public void ListUserNames(string LBtype) {
			int i;
			bool userFound = false;
			string username = string.Empty;
			string points = string.Empty;
			int listCount = 0;
			
			ResetLeaderBoard();
			
			// All three lists follow one pattern. Every entry except the last fills rows from 0
			// up, and the last entry goes to row 10 only when its UserId matches
			// CONTROLLER.UserID. For example, 6 weekly entries fill rows 0 to 4, and entry 5 is
			// checked for row 10. The list must be non-empty, since its last element is read, and
			// more than 11 entries would index past row 10.
			if(LBtype=="weekly" && CONTROLLER.WeeklyList != null)
			{
				for(i=0; i<CONTROLLER.WeeklyList.Length-1; i++) {                               
					LBDetail[i].Show(CONTROLLER.WeeklyList[i].UserName, CONTROLLER.WeeklyList[i].UserPoints);
					if(CONTROLLER.WeeklyList[i].UserId==CONTROLLER.UserID) {
						username = string.Empty+CONTROLLER.WeeklyList[i].UserName;
						points = string.Empty+CONTROLLER.WeeklyList[i].UserPoints;
						userFound = true;
					}
				}
				
				if(CONTROLLER.WeeklyList[CONTROLLER.WeeklyList.Length-1].UserId==CONTROLLER.UserID) {
					LBDetail[10].Show(CONTROLLER.WeeklyList[CONTROLLER.WeeklyList.Length-1].UserName, CONTROLLER.WeeklyList[CONTROLLER.WeeklyList.Length-1].UserPoints);
				}else if(CONTROLLER.WeeklyList.Length>10) {
				}
				
				// A match among the listed rows is written last, so it overrides whatever the
				// last-entry check put in row 10.
				if(userFound) {
					LBDetail[10].Show(username, points);
				}
			}else if(LBtype=="monthly" && CONTROLLER.MonthlyList != null)
			{
				for(i=0; i<CONTROLLER.MonthlyList.Length-1; i++) {                               
					LBDetail[i].Show(CONTROLLER.MonthlyList[i].UserName, CONTROLLER.MonthlyList[i].UserPoints);
					if(CONTROLLER.MonthlyList[i].UserId==CONTROLLER.UserID) {
						username = string.Empty+CONTROLLER.MonthlyList[i].UserName;
						points = string.Empty+CONTROLLER.MonthlyList[i].UserPoints;
						userFound = true;
					}
				}
				
				if(CONTROLLER.MonthlyList[CONTROLLER.MonthlyList.Length-1].UserId==CONTROLLER.UserID) {
					LBDetail[10].Show(CONTROLLER.MonthlyList[CONTROLLER.MonthlyList.Length-1].UserName, CONTROLLER.MonthlyList[CONTROLLER.MonthlyList.Length-1].UserPoints);
					if(CONTROLLER.MonthlyList.Length>10) {
					}
				}else if(CONTROLLER.MonthlyList.Length>10) {
				}
				
				if(userFound) {
					LBDetail[10].Show(username, points);
				}
			}else if(LBtype=="alltime" && CONTROLLER.AllTimeList != null)
			{
				for(i=0; i<CONTROLLER.AllTimeList.Length-1; i++) {                               
					LBDetail[i].Show(CONTROLLER.AllTimeList[i].UserName, CONTROLLER.AllTimeList[i].UserPoints);
					if(CONTROLLER.AllTimeList[i].UserId==CONTROLLER.UserID) {
						username = string.Empty+CONTROLLER.AllTimeList[i].UserName;
						points = string.Empty+CONTROLLER.AllTimeList[i].UserPoints;
						userFound = true;
					}
				}
				
				if(CONTROLLER.AllTimeList[CONTROLLER.AllTimeList.Length-1].UserId==CONTROLLER.UserID) {
					LBDetail[10].Show(CONTROLLER.AllTimeList[CONTROLLER.AllTimeList.Length-1].UserName, CONTROLLER.AllTimeList[CONTROLLER.AllTimeList.Length-1].UserPoints);
					if(CONTROLLER.AllTimeList.Length>10) {
					}
				}else if(CONTROLLER.AllTimeList.Length>10) {
				}
				
				if(userFound) {
					LBDetail[10].Show(username, points);
				}
			}
			
			// A UserID of "0" blanks row 10 whatever the lists hold.
			if(CONTROLLER.UserID == "0") {
				LBDetail[10].Show(string.Empty, string.Empty);
			}
		}

		public void ShowPreloader() {
			// Setting x to 0 brings the loader on screen while keeping its y and z.
			RotateGOHolder.transform.localPosition = new Vector3(0.0f, RotateGOHolder.transform.localPosition.y, RotateGOHolder.transform.localPosition.z);
		}

		public void HidePreloader() {
			CONTROLLER.CurrentPage = "leaderboardpage";
			// Setting x to 10000 moves the loader far off screen instead of disabling it.
			RotateGOHolder.transform.localPosition = new Vector3(10000.0f, RotateGOHolder.transform.localPosition.y, RotateGOHolder.transform.localPosition.z);
		}

		public void HideMe() {
			// Ads are allowed again as the page closes.
			CONTROLLER.CanShowAd = true;
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
	}
