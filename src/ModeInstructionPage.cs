/*
 * Shows the instructions for the current game mode. Awake registers the page as the static
 * instance, marks it current in CONTROLLER and finds the main camera. Start calls
 * AddEventListener, which ends in CheckCurrentMode. That method picks a help string by
 * CONTROLLER.gameMode, filling in point values read from CONTROLLER. LoadHelpText then puts the
 * string into a freshly instantiated UIText prefab, and HideMe removes the page.
 */
using UnityEngine;
using UnityEngine.UI;


public class ModeInstructionPage : MonoBehaviour {
	
	public static ModeInstructionPage instance = null;
	
	private Camera renderCamera;
	
	protected void Awake(){
		instance = this;
		CONTROLLER.CurrentPage = "instructionpage";
		renderCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
	}

	protected void Start () {
		AddEventListener();
		if(Application.loadedLevelName == "Ground"){
		}
	}
	
	public void AddEventListener() {
		Vector2 topRightPos = new Vector2(Screen.width, Screen.height);
		Vector3 topRightWorldPoint = new Vector3(0f,0f, 0f);
		topRightWorldPoint = renderCamera.ScreenToWorldPoint(new Vector3(topRightPos.x, topRightPos.y, -0.02f));
		
		CheckCurrentMode();
	}
	

	
	void BtnSelected() {
	}
	
	/// <summary>
	/// Loads the TeamManagement prefab from Resources and places a named instance at z 1.0.
	/// </summary>
	void ShowTeamManagementPage(){
		GameObject teamManagementPrefab = Resources.Load("Prefabs/TeamManagement") as GameObject;
		GameObject teamManagementPage = Instantiate(teamManagementPrefab);
		teamManagementPage.name = "TeamManagement";
		teamManagementPage.transform.localPosition = new Vector3(0, 0, 1.0f);
	}
	
	/// <summary>
	/// Every direct child of the UIText prefab gets the same text, so each child needs a UILabel; a
	/// child without one makes GetComponent return null and the assignment throw.
	/// </summary>
	void LoadHelpText(string helpstr) {
		GameObject textPrefab = Resources.Load("Prefabs/UIText") as GameObject;
		GameObject textPanel = Instantiate(textPrefab);
		textPanel.name = "UIText";
		foreach(Transform tr in textPanel.transform){
			tr.GetComponent<UILabel>().text = helpstr;
		}
		textPanel.transform.localPosition = new Vector3(-20.0f, 30.0f, 0.0f);
	}
	
	private void CheckCurrentMode(){
		// Mode names are matched exactly, case included; any other mode leaves help empty, and
		// LoadHelpText still builds the panel with blank text.
		string help = string.Empty;
		if (CONTROLLER.gameMode == "superover"){
			help = "Super Over mode consists of one over for each level. The loss of 2 wickets in the over ends your innings.\n\n" +
							"You will be provided with a challenge to be completed in every level. Your successful completion will allow access to the next level. Beat each " +
							"challenge to move on to subsequent levels and finish all 18 challenges. Face your challenges now...";
		} else if(CONTROLLER.gameMode == "slogover"){
			// Point values are read when the page opens, so with a boundaryPoint of 4 the first
			// rule reads "For every four : 4 points."
			help = "Hit only fours and sixes in this mode for better points. If it is a dot ball, you will get negative points. " +
							"You will be provided with 20 overs. Score as much points as possible to be on top of the Leader board. Start roaring…\n\n" +
							"Here are the points:\n\n1. " +
							"For every four : "+CONTROLLER.boundaryPoint +" points.\n2. " +
							"For every six : "+CONTROLLER.sixPoint +" points.\n3. " +
							"For losing a wicket : "+CONTROLLER.wicketPoint +" points.\n4. " +
							"For every dot ball "+CONTROLLER.dotBallPoint +" points.\n5. " +
							"For each single and double, "+CONTROLLER.singlePoint + " and " +CONTROLLER.doublePoint + " points respectively.";
		}else if(CONTROLLER.gameMode == "chasetarget"){
			help = "In this mode you will be provided with six levels starting from beginner. " +
							"Each level will have 5 set of challenges with increased scores to be chased inside them. " +
							"Beat these 5 match challenges to finish of a level and move on to the next level till you master the runs.\n\nLevels to be faced.\n\n" +
							"1. CUB CLASS\n2. YOUNG LION\n3. POWER PLAYER\n4. SUPER PRO\n5. CHAMPION\n6. PRIDE OF CHEPAUK\n\n" +
							"Points earned in this mode will be added in the leaderboard, make sure to login and be on top.\n\nHere are the points:\n\n" +
							"1. For every four : " +CONTROLLER.boundaryPoint + " points.\n2. " +"For every six : "+CONTROLLER.sixPoint +" points.\n" +
							"3. " +"For losing a wicket : "+CONTROLLER.wicketPoint +" points.\n" +
							"4. " +"For every dot ball : "+CONTROLLER.dotBallPoint +" points.\n" +
							"5. " +
							"For each single and double, "+CONTROLLER.singlePoint + " and " +CONTROLLER.doublePoint + " points respectively.";
		}
		LoadHelpText (help);
	}
	
	/// <summary>
	/// Moving to HIDEPOS hides the page right away, since Destroy only takes effect at the end of
	/// the frame; unused assets are then unloaded.
	/// </summary>
	public void HideMe () {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
