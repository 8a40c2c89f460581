/*
 * Runs one cricket delivery at a time as a Unity component. Awake finds the scene's players, ball,
 * stumps and spots by name. Start styles the players and calls NewBall, and from then on Update
 * steps the integer action phase once per frame. In phase 3 the bowled ball heads for the bowling
 * spot until an arrow-key shot meets it at its timed moment or it passes the stumps or keeper. A
 * hit ball then flies in bouncing sine arcs while the space key sends the two batsmen between
 * spots fixed in Awake. The result is reported to GameModel.UpdateCurrentBall after a pause, and
 * NewBall resets the shared fields for the next ball.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public partial class GroundController : MonoBehaviour {
	/// <summary>
	/// Meshes and textures that Set3DModel swaps onto the players' skinned renderers when the
	/// female gender is selected.
	/// </summary>
	public Mesh m_batsman;
	public Mesh m_batswomen;
	public Mesh m_low_batsman;
	public Mesh m_low_batswomen;
	public Mesh m_wicketKeeperman;
	public Mesh m_wicketKeeperwomen;
	public Mesh m_fielderman;
	public Mesh m_fielderwomen;
	public Texture2D tex_batsman;
	public Texture2D tex_batswomen;
	public Texture2D tex_wicketKeeperman;
	public Texture2D tex_wicketKeeperwomen;
	public Texture2D tex_fielderman;
	public Texture2D tex_fielderwomen;

	private bool playIntro;
	string battingBy = "user";
	string bowlingBy;

	GameObject ball;
	TrailRenderer ballTrail;
	Transform ballTransform;
	GameObject ballRayCastReferenceGO;
	Transform ballRayCastReferenceGOTransform;
	GameObject ballOriginGO;
	GameObject ballTimingOrigin;
	Vector3 ballInitPosition;
	float ballRadius = 0.05f; // 0.05m (5cm) - don't change this because animation was done with 0.05m radius
	/// <summary>
	/// Phase of the hit ball's height arc in degrees. HitBallMovement advances it, treats 360 as a
	/// bounce and restarts the arc at 180.
	/// </summary>
	float ballProjectileAngle = 270;
	/// <summary>
	/// Peak height of the current arc in metres. Each bounce keeps 30% of it, so 2.3 becomes 0.69
	/// and then 0.207.
	/// </summary>
	float ballProjectileHeight = 2.3f;
	float ballProjectileAnglePerSecond;
	float ballAngle;
	float ballAngleForLegSideOffSideTracking;
	/// <summary>
	/// Ground speed of the hit ball in m/s along ballAngle. After the first bounce friction takes
	/// 2.5 m/s off each second, so 22 m/s comes to rest after 8.8 s.
	/// </summary>
	float horizontalSpeed = 22;
	/// <summary>
	/// Values seen here are 'bowling' while BowledBallMovement runs and 'shotSuccess' once the ball
	/// is hit. When the ball passes the batsman it takes the same text as ballResult.
	/// </summary>
	string ballStatus = string.Empty;
	/// <summary>
	/// Empty while the ball is live. 'bowled', 'dotBall' or 'runs' ends the ball, and Update
	/// reports it after the pause counted from stayStartTime.
	/// </summary>
	string ballResult = string.Empty;
	public bool isTimeToShowAd = true;
	int ballNoOfBounce = 0;
	float ballBatMeetingHeight;
	float ballTimingFirstBounceDistance;
	GameObject ballTimingFirstBounce;
	GameObject ballCatchingSpot;
	float ballPreCatchingDistance;
	bool pauseTheBall = false;
	/// <summary>
	/// Set at the first bounce. From then on HitBallMovement slows the ball each frame.
	/// </summary>
	bool applyBallFiction = false;
	string shotPlayed = string.Empty;
	string batsmanAnimation = string.Empty;
	float batsmanLeftRightMovementDuring = 2.0f;
	/// <summary>
	/// Runs completed on this ball, counted in RunBetweenTheWickets and reported by Update.
	/// </summary>
	int currentBallNoOfRuns = 0;
	string currentBatsmanHand = CONTROLLER.BatsmanHand;
	public bool ballReleased = false;
	/// <summary>
	/// Frames per second assumed for the batting clips. With bufferFrame at 3, the late window is 3
	/// / 25 = 0.12 s.
	/// </summary>
	float animationFPS = 25f;
	bool hattrickBall = false;

	string postBattingWicketKeeperDirection = string.Empty;
	string postBattingStumpFielderDirection;
	public bool fieldRestriction = false;
	bool stopTheFielders = false;
	float fielderThrowElapsedTime = 0.0f;
	bool slipFielderWarmUpAction = false;
	bool slipFielder2WarmUpAction = false;
	GameObject slipFielderSpotForRHBSpin;
	GameObject slipFielder2SpotForRHBSpin;

	/// <summary>
	/// Extra wait, on top of one second, between a ball's result and its report in Update.
	/// </summary>
	float timeBetweenBalls;
	/// <summary>
	/// Time at which ballResult was set. Update measures the pause before reporting from here.
	/// </summary>
	float stayStartTime;

	float throwingFirstBounceDistance;
	GameObject ballSpotAtCreaseLine;
	GameObject ballSpotAtStump;
	float shortestBallPickupDistance;

	GameObject batsman;
	GameObject batsmanSkin;
	GameObject dummyBall;
	GameObject batCollider;
	GameObject leftLowerLegObject;
	GameObject rightLowerLegObject;
	GameObject leftUpperLegObject;
	GameObject rightUpperLegObject;
	GameObject leftShoeObject;
	GameObject rightShoeObject;
	GameObject upperBodyObject;
	GameObject leftShoeRef;
	GameObject RightShoeRef;
	GameObject stump1Collider;
	MeshCollider stadiumCollider;
	GameObject RHBatsmanMaxBowlLimitGO;
	GameObject RHBatsmanMinBowlLimitGO;
	GameObject LHBatsmanMaxBowlLimitGO;
	GameObject LHBatsmanMinBowlLimitGO;
	bool lbwAppeal = false;
	bool LBW = false;
	float batsmanInitXPos;
	Vector3 RHBatsmanInitPosition;
	Vector3 LHBatsmanInitPosition;
	GameObject LHBatsmanInitSpot;
	bool squareLegGlance = false;
	GameObject shotActivationMinLimit;
	GameObject shotActivationMaxLimit;
	/// <summary>
	/// True when the chosen shot still had time to reach the ball. BowledBallMovement then connects
	/// at optimalShotTime.
	/// </summary>
	bool canMakeShot = false;
	bool batsmanTriggeredShot = false;
	bool batsmanMadeShot = false;
	bool batsmanCanMoveLeftRight = false;
	bool batsmanOnLeftRightMovement = false;
	GameObject RHBatsmanBackwardLimit;
	GameObject RHBatsmanForwardLimit;
	GameObject LHBatsmanBackwardLimit;
	GameObject LHBatsmanForwardLimit;
	GameObject RHBMaxWideLimit;
	GameObject RHBMinWideLimit;
	GameObject LHBMaxWideLimit;
	GameObject LHBMinWideLimit;
	Animation BatsmanAnim;
	Animation RunnerAnim;
	Animation BowlerAnim;
	Animation WicketKeeperAnim;
	Animation Fielder10Anim;
	Animation Stump1Anim;
	Animation MainUmpireAnim;
	/// <summary>
	/// Time at which the bat meets the ball: the release time plus the shot's optimal length
	/// divided by bowlingSpeed.
	/// </summary>
	float optimalShotTime;
	float ballReleasedTime;
	float batReachingTimeForOptimalShotLength;
	float optimalShotActivationTime;

	GameObject wicketKeeper;
	GameObject wicketKeeperSkin;
	GameObject wicketKeeperBall;
	string wicketKeeperStatus = string.Empty;
	Vector3 wicketKeeperInitPosition4RHBFast;
	Vector3 wicketKeeperInitPosition4LHBFast;
	Vector3 wicketKeeperInitPosition4RHBSpin;
	Vector3 wicketKeeperInitPosition4LHBSpin;
	GameObject wicketKeeperStraightBallStumping;
	GameObject wicketKeeperLegSideBallStumping;
	GameObject wicketKeeperOffSideBallStumping;
	float wicketKeeprMaxCatchingDistance = 1.75f;
	float distanceBtwBallAndCollectingPlayerWhileThrowing;

	float introRotationSpeed = 5.0f;
	float shotCompletionDuration = 1f;
	GameObject bowler;
	GameObject bowlerSkin;
	GameObject bowlerBall;
	GameObject bowlerFastInit;
	GameObject bowlerSpinInit;
	/// <summary>
	/// Frames before optimalShotTime that form the late-shot window, turned into seconds with
	/// animationFPS.
	/// </summary>
	int bufferFrame = 3;
	float spinValue;
	float batToBallConnectLength = 1.5f;
	float animSpeed = 0.2f;
	string bowlerSide = "right";
	float batsmanWaitSeconds = 0.2f;
	/// <summary>
	/// Added to bowlerRunupTime, this puts the release 5.34 s after currentBallStartTime, and the
	/// spot freezes one second before that.
	/// </summary>
	float bowlerWaitSeconds = 0.5f;
	string pickingupAnimationToPlay = string.Empty;
	float boundaryFenceHeight = 1.2f;
	string boundaryAction = string.Empty;
	/// <summary>
	/// Highest boundary still possible. NewBall resets it to 6, and it drops to 4 when the hit ball
	/// bounces inside groundRadius.
	/// </summary>
	int canBe4or6 = 6;
	float batsmanStep = 0.3f;

	GameObject hideBowlingInterfaceSpot;
	bool hideBowlingInterface = false;
	bool userBowlerCanMoveBowlingSpot = false;
	Vector3 suggestedBowlingSpot;
	bool userBowlingSpotSelected;

	GameObject userBowlingMinLimit;
	GameObject userBowlingMaxLimit;

	GameObject fielder10;
	GameObject fielder10Skin;
	GameObject fielder10Ball;
	GameObject bowlingSpotGO;
	GameObject fielder10FastInit;
	GameObject fielder10SpinInit;
	BowlingSpot bowlingSpotScript;
	float ballSpotLength;
	bool canActivateBowler = false;
	GameObject fielder10FocusGObjToCollectTheBall;

	GameObject fielderStraightBallStumping;
	GameObject fielderLegSideBallStumping;
	GameObject fielderOffSideBallStumping;

	/// <summary>
	/// Slots 1 to 9 hold the fielders found in Awake. Slot 0 is left unfilled, and the loops here
	/// start at 1.
	/// </summary>
	GameObject[] fielder = new GameObject[10];
	GameObject[] fielderBall = new GameObject[10];
	GameObject[] fielderSkin = new GameObject[11];
	Vector3[] fielderInitPosition = new Vector3[10];
	Vector3[] fieldRestriction1FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction2FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction3FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction4FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction5FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction6FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction7FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction8FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction9FielderPosition = new Vector3[10];
	Vector3[] fieldRestriction10FielderPosition = new Vector3[10];
	float[] fielderAngle = new float[10];
	float[] fielderDistance = new float[10];
	float[] fielderBallDiffInAngle = new float[10];
	GameObject[] fielderChasePoint = new GameObject[10];
	int noOfFielders = 9; //remaining 9 active fielders not include keeper
	float fielderSpeed = 7f;
	float ballSpinningSpeedInX;
	float ballSpinningSpeedInZ;

	GameObject fielderToCatchTheBall;
	GameObject mainUmpire;
	GameObject runner;
	GameObject runnerSkin;

	GameObject RHBNonStickerRunningSpot;
	GameObject RHBStickerRunningSpot;
	GameObject runnerStickerRunningSpot;
	GameObject runnerNonStickerRunningSpot;

	GameObject nonStickerNearCreaseSpot;
	GameObject stickerNearCreaseSpot;
	float batsmanRunningAngle;
	float runnerRunningAngle;
	Vector3 runnerInitPosition;
	GameObject nonStickerReachSpot;
	GameObject stickerReachSpot;

	/// <summary>
	/// Phase of the current ball, stepped by Update from 0 to 4 and set back to 0 by NewBall.
	/// </summary>
	public int action;

	string battingTeam;
	string bowlingTeam;
	string fielder10Action = string.Empty;

	float bowlingSpeed;
	float bowlerRunningSpeed = 5.0f;
	string currentBowlerType = "fast";
	int currentBowlerSpinType = 2;
	string currentBowlerHand = "right";
	float bowlerRunupTime = 4.84f;

	float wicketKeeperAdjacentLength;
	float wicketKeeperHypotenuse;
	float wicketKeeperOppositeLength;
	float wicketKeeperThetaBtwAdjAndHyp;
	bool wicketKeeperIsActive = false;
	bool wicketKeeperCatchingAnimationSelected = false;
	float wicketKeeperCatchingFrame;
	string wicketKeeperAnimationClip;

	bool wideBall = false;
	bool noBall = false;
	bool freeHit = false;
	bool wideBallChecked = false;

	float shotExecutionTime;
	bool computerBatsmanNewRunAttempt = false;
	float topDownViewStartTime;
	float topDownViewZoomingSecs;
	bool cameraToKeeper = false;
	bool runOut = false;

	/// <summary>
	/// True while the batsmen are mid-run. The space key sets it while canTakeRun holds, and
	/// RunBetweenTheWickets clears it when they arrive.
	/// </summary>
	bool takingRun = false;
	bool isRunOut = false;
	/// <summary>
	/// Set once in Awake and used for both batsmen, so they reach their spots in the same frame.
	/// </summary>
	float stickerSpeed;
	float nonStickerSpeed;
	string stickerStatus;
	string nonStickerStatus;
	/// <summary>
	/// The batsman who heads for stickerReachSpot on the next run. The two swap after each
	/// completed run, and NewBall makes the batsman sticker again.
	/// </summary>
	GameObject sticker;
	GameObject nonSticker;
	float stickerRunningAngle;
	float nonStickerRunningAngle;

	float batInCurrFrame = 0f;
	bool playedUltraSlowMotion = false;
	bool touchDeviceShotInput = false;
	bool bowlerIsWaiting = false;
	//Helical Projectile variables
	float swingProjectileAnglePerSecond;
	float swingProjectileAngle;
	float swingValue;
	/// <summary>
	/// Time NewBall began this ball. The run-up and release timings in Update count from it.
	/// </summary>
	float currentBallStartTime;
	bool slipShot = false;
	bool ballToFineLeg = false;
	bool ballOverTheFence =false;
	/// <summary>
	/// Static, so one value is shared by every instance. NewBall clears it, and while it is set
	/// HitBallMovement does not end a ball that has stopped.
	/// </summary>
	public static bool ballOnboundaryLine = false;
	bool ballBoundaryReflection;
	public Transform BallHitEffect;
	public Transform groundEffect;
	public Xft.XWeaponTrail weaponTrail;
	GameObject ballConnectToTheBatGO;
	bool playingInTouchDevice;
	public WeaponTrail leftSwipe;
	protected AnimationController animationController;

	Camera mainCamera;
	public CameraSystem cameraSystem;
	public GameObject wicketKeeperBody, wicketKeeperCap, wicketKeeperKneePad;
	public Material alphaNull;
	public Material nonAlpha;
	GameObject stump1;
	GameObject stump2;
	GameObject stump1Crease;
	GameObject stump2Crease;
	GameObject stump1Spot;
	GameObject stump2Spot;
	GameObject outOfPitch;
	Vector3 mainCameraPitchPosition = new Vector3 (-0.4f, 2f, 14.5f);
	Vector3 mainCameraInitRotation = new Vector3 (0f, 178f, 0f);
	bool mainCameraOnTopDownView = false;

	public Camera rightSideCamera;
	public Camera leftSideCamera;
	public Camera straightCamera;
	public Camera sixDistanceCamera;
	public Camera ultraMotionCamera;
	public Camera introCamera;
	public Camera blastEffectCamera;
	public Camera BowledReplayCamera;
	GameObject introCameraPivot;
	bool sideCameraSelected = false;

	GameObject groundCenterPoint;
	GameObject crowdsGO;
	GameObject exteriorGO;
	GameObject fenceGO;
	GameObject stadiumGO;
	int stadiumRotationAngle;
	GameObject cameraFlashReferences;
	GameObject skyboxGO;
	/// <summary>
	/// Boundary radius in metres on the ground plane, measured from groundCenterPoint. Update calls
	/// BallRebouncesFromBoundary for a hit ball beyond 72.2 m, which is 4 m past this.
	/// </summary>
	float groundRadius = 68.2f;

	bool upArrowKeyDown = false;
	bool downArrowKeyDown = false;
	bool leftArrowKeyDown = false;
	bool rightArrowKeyDown = false;
	/// <summary>
	/// Latched by left Shift in Update and cleared by NewBall, so a press any time before the shot
	/// turns the arrow keys into lofted shots.
	/// </summary>
	bool powerKeyDown = false;
	bool powerShot = false;
	bool takeRun = false;
	bool canTakeRun = false;

	GameModel interfaceConnector;
	bool waitForCommentary;
	GameObject batsmanExit;

	/// <summary>
	/// Set in Awake to the latest instance, giving other scripts a way to reach this controller.
	/// </summary>
	public static GroundController instance;
	Transform batsmanRefPoint;
	/// <summary>
	/// True when the shot was chosen inside the late window just before the meeting time. A late
	/// shot halves the hit ball's speed.
	/// </summary>
	bool LateAttempt;

	float ballToBatsmanDistance;
	bool perfectShot;
	Vector2 prevMousePos;
	float BallPickTime;
	float BallHitTime;
	/// <summary>
	/// True when the bowling spot lies within 0.165 m of the stump's x. An unhit ball is then
	/// bowled rather than a dot ball.
	/// </summary>
	bool ballInline;
	GameObject ninjaSlice;
	bool mouseDownD;
	bool playShotCommentary;
	bool swingingBall;
	bool isTrailOn;
	public Mesh batsmanHighPolyMesh;
	public Mesh batsmanLowPolyMesh;
	bool highEndDevice;
	GameObject groundTreesGO;
	GameObject groundTrees180GO;
	GameObject swipeHighlight;
	bool canSwipeNow;
	public GameObject CameraFlashPrefab;
	GameObject flashReference1;
	GameObject flashReference2;
	GameObject flashReference3;
	GameObject flashReference4;
	GameObject flashReference5;
	GameObject flashReference6;
	GameObject flashReference7;
	GameObject flashReference8;
	GameObject shadowHolder;
	public GameObject[] FielderHaedBone;
	public GameObject BowlerHeadBone;
	public GameObject Fielder10HeadBone;
	public GameObject BatsmanHeadBone;
	public GameObject RunnerHeadBone;
	public GameObject BatsmanHelmet;
	public GameObject RunnerHelmet;
	public GameObject Fielder10Hair;
	public GameObject BowlerHair;
	public GameObject BatsmanHair;
	public GameObject RunnerHair;
	public GameObject positionTxtHandler;
	public GameObject positionTxtPanel;
	public TweenAlpha alphaTweenPosition;
	public Xft.XWeaponTrail xLeftSwipe;
	public TrailRenderer newBallTrail;
	int prevSixDist;
	string stumpAnim;
	float DEG2RAD = Mathf.Deg2Rad;
	float RAD2DEG = Mathf.Rad2Deg;

	bool StrikerOnFocus = true;
	public bool showShadows = true;
	GameObject[] FielderShadowRefGO = new GameObject[9];
	List<GameObject> ShadowsArray = new List<GameObject>();
	List<GameObject> ShadowRefArray = new List<GameObject>();
	List<int> activeFielderNumber = new List<int>();
	List<string> activeFielderAction = new List<string>();

	string[] coverDriveCommentary = new string[] { "CoverDrive/A brilliant drive through", "CoverDrive/Placed well through", "CoverDrive/That was a beautiful", "CoverDrive/That was a superb drive" };
	string[] squareCommentary = new string[] { "Square/A superb square", "Square/Excellent back" };
	string[] catchCommentary = new string[] { "CatchOut/A brilliant catch", "CatchOut/A difficult catch", "CatchOut/A good catch", "CatchOut/Caught", "CatchOut/Poor timing", "CatchOut/That was an easy" };
	string[] fourCommentary = new string[] { "Four/A nice clean hit", "Four/A textbook shot", "Four/Brilliantly played", "Four/Good timing", "Four/GoodShot", "Four/He played like", "Four/O what a shot", "Four/That's a magnificent" };
	string[] SYNORIXSpecialSoundArray = new string[] { "SYNORIX/Option1", "SYNORIX/Option2", "SYNORIX/Option3", "SYNORIX/Option4", "SYNORIX/Option5", "SYNORIX/Option6", "SYNORIX/Option7", "SYNORIX/Option8", "SYNORIX/Option9", "SYNORIX/Option10", "SYNORIX/Option11", "SYNORIX/Option12" };
	int specialSoundIndex = -1;
	Vector3 BatColliderEasySize = new Vector3(0.0085f, 0.01f, 0.0085f);
	Vector3 BatColliderHardSize = new Vector3(0.005f, 0.01f, 0.005f);
	Vector3 BatColliderCurrentSize = new Vector3(0.0085f, 0.01f, 0.0085f);
	string idleAnim = "New_Idle1";
	string bowlerAnim = string.Empty;

	/// <summary>
	/// Enables newBallTrail, a trail separate from ballTrail on the ball itself.
	/// </summary>
	private void EnableNewBallTrail()
	{
		newBallTrail.enabled = true;
	}

	/// <summary>
	/// When the female gender is selected, this puts the female mesh and texture on each skinned
	/// renderer with a matching name. That covers the batsman, runner, keeper, bowler, fielders 1
	/// to 9 and fielder 10. With the male choice it returns at once and the scene models stay.
	/// </summary>
	void Set3DModel()
	{
		if (SettingsPrefs.selectedGender == false)
			return;

		if(SettingsPrefs.selectedGender)
		{
			SkinnedMeshRenderer[] batsmenMesh = batsman.GetComponentsInChildren<SkinnedMeshRenderer>();
			SkinnedMeshRenderer[] runnerMesh = runner.GetComponentsInChildren<SkinnedMeshRenderer>();
			SkinnedMeshRenderer[] wicketKeeperMesh = wicketKeeper.GetComponentsInChildren<SkinnedMeshRenderer>();
			SkinnedMeshRenderer[] bowlerMesh = bowler.GetComponentsInChildren<SkinnedMeshRenderer>();
			int i = 0;

			// The index found here is passed on, and AssignMeshTexture fetches the renderers again
			// in the same order to use it.
			for (i = 0; i < batsmenMesh.Length; i++)
			{
				if (batsmenMesh[i].name == "mesh_batsman")
				{
					AssignMeshTexture(batsman, i, m_batswomen, tex_batswomen);
				}
			}
			for (i = 0; i < runnerMesh.Length; i++)
			{
				if (runnerMesh[i].name == "mesh_batsman_low")
				{
					AssignMeshTexture(runner, i, m_low_batswomen, tex_batswomen);
				}
			}
			for (i = 0; i < wicketKeeperMesh.Length; i++)
			{
				if (wicketKeeperMesh[i].name == "mesh_wicketkeeper")
				{
					AssignMeshTexture(wicketKeeper, i, m_wicketKeeperwomen, tex_wicketKeeperwomen);
				}
			}
			for (i = 0; i < bowlerMesh.Length; i++)
			{
				if (bowlerMesh[i].name == "mesh_bowler")
				{
					// The bowler gets the fielders' female mesh and texture.
					AssignMeshTexture(bowler, i, m_fielderwomen, tex_fielderwomen);
				}
			}
			// Starts at 1 because Awake fills fielder from index 1.
			for (i = 1; i < fielder.Length; i++)
			{ 
				SkinnedMeshRenderer[] fielderMesh = fielder[i].GetComponentsInChildren<SkinnedMeshRenderer>();
				for (int j = 0; j < fielderMesh.Length; j++)
				{
					if (fielderMesh[j].name == "mesh_bowler")
					{
						AssignMeshTexture(fielder[i], j, m_fielderwomen, tex_fielderwomen);
					}
				}
			}
			SkinnedMeshRenderer[] fielder10Mesh = fielder10.GetComponentsInChildren<SkinnedMeshRenderer>();
			for (i = 0; i < fielder10Mesh.Length; i++)
			{
				if (fielder10Mesh[i].name == "mesh_bowler")
				{
					AssignMeshTexture(fielder10, i, m_fielderwomen, tex_fielderwomen);
				}
			}
		}
	}

	/// <summary>
	/// Replaces the shared mesh, and the texture of the first material, on the id-th skinned
	/// renderer under avatarTarget. id must come from the same GetComponentsInChildren order, as it
	/// does in Set3DModel.
	/// </summary>
	void AssignMeshTexture(GameObject avatarTarget, int id, Mesh avatarMesh, Texture2D avatarTexture)
	{
		avatarTarget.GetComponentsInChildren<SkinnedMeshRenderer>()[id].sharedMesh = avatarMesh;
		avatarTarget.GetComponentsInChildren<SkinnedMeshRenderer>()[id].materials[0].mainTexture = avatarTexture;
	}

	/// <summary>
	/// Loads hair prefabs from Resources under 'Hairs/male' or 'Hairs/female', named 'Hair N', and
	/// parents each to a head bone with zeroed local position, zero rotation and unit scale.
	/// 'forall' styles every player, 'forbowler' only the bowler and fielder 10, and 'forbatsman'
	/// the two batsmen. Any other value does nothing.
	/// </summary>
	public void SetHairStyle(string HairChangeType)
	{
		int hairNumber;
		string HairName;
		string playerType;
		if (SettingsPrefs.selectedGender)
			playerType = "female";
		else
			playerType = "male";

		if (HairChangeType == "forall")
		{
			// Numbers 1 to 10 still free for the bowler, batsman and runner.
			List<int> hairs = new List<int>();
			for (int l = 0; l < 10; l++)
				hairs.Add(l + 1);

			// Random.Range with int arguments excludes the upper bound, so the first pick is 1 to
			// 10. The batsman and runner then pick from the values left in the list.
			hairNumber = UnityEngine.Random.Range(1, hairs.Count + 1);
			// Removing the picked number keeps the batsman and runner from repeating the bowler's
			// style.
			hairs.Remove(hairNumber);
			HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
			GameObject bowlerHair = Instantiate(Resources.Load(HairName) as GameObject);
			bowlerHair.transform.parent = BowlerHeadBone.transform;
			bowlerHair.transform.localPosition = Vector3.zero;
			bowlerHair.transform.localEulerAngles = Vector3.zero;
			bowlerHair.transform.localScale = Vector3.one;
			BowlerHair = bowlerHair;

			GameObject fielder10Hair = Instantiate(Resources.Load(HairName) as GameObject);
			fielder10Hair.transform.parent = Fielder10HeadBone.transform;
			fielder10Hair.transform.localPosition = Vector3.zero;
			fielder10Hair.transform.localEulerAngles = Vector3.zero;
			fielder10Hair.transform.localScale = Vector3.one;
			Fielder10Hair = fielder10Hair;

			// Drawn by index, so the batsman takes one of the 9 numbers left and the runner later
			// takes one of the remaining 8.
			hairNumber = hairs[UnityEngine.Random.Range(0, hairs.Count)];
			// The batsman's number is also kept in MissionClass.hairIndex.
			MissionClass.hairIndex = hairNumber;
			hairs.Remove(hairNumber);
			HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
			GameObject batsmanHair = Instantiate(Resources.Load(HairName) as GameObject);
			batsmanHair.transform.parent = BatsmanHeadBone.transform;
			batsmanHair.transform.localPosition = Vector3.zero;
			batsmanHair.transform.localEulerAngles = Vector3.zero;
			batsmanHair.transform.localScale = Vector3.one;
			BatsmanHair = batsmanHair;
			// The helmet is hidden so the hair shows.
			BatsmanHelmet.SetActive(false);

			hairNumber = hairs[UnityEngine.Random.Range(0, hairs.Count)];
			hairs.Remove(hairNumber);
			HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
			GameObject runnerHair = Instantiate(Resources.Load(HairName) as GameObject);
			runnerHair.transform.parent = RunnerHeadBone.transform;
			runnerHair.transform.localPosition = Vector3.zero;
			runnerHair.transform.localEulerAngles = Vector3.zero;
			runnerHair.transform.localScale = Vector3.one;
			RunnerHair = runnerHair;
			RunnerHelmet.SetActive(false);

			// The fielders draw from a fresh list of 1 to 10, separate from the first group.
			hairs.Clear();
			for (int l = 0; l < 10; l++)
				hairs.Add(l + 1);

			for (int k = 0; k < FielderHaedBone.Length; k++)
			{
				// Each pick is a number from 1 to the list's current count, and it is removed
				// afterwards. These hair objects are not kept in fields.
				hairNumber = UnityEngine.Random.Range(1, hairs.Count + 1);
				hairs.Remove(hairNumber);
				HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
				GameObject fielderHair = Instantiate(Resources.Load(HairName) as GameObject);
				fielderHair.transform.parent = FielderHaedBone[k].transform;
				fielderHair.transform.localPosition = Vector3.zero;
				fielderHair.transform.localEulerAngles = Vector3.zero;
				fielderHair.transform.localScale = Vector3.one;
			}
		}
		
		else if (HairChangeType == "forbowler")
		{
			// The bowler and fielder 10 share one random number from 1 to 10, drawn without regard
			// to the batsmen's choices.
			hairNumber = UnityEngine.Random.Range(1, 11);
			HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
			GameObject bowlerHair = Instantiate(Resources.Load(HairName) as GameObject);
			bowlerHair.transform.parent = BowlerHeadBone.transform;
			bowlerHair.transform.localPosition = Vector3.zero;
			bowlerHair.transform.localEulerAngles = Vector3.zero;
			bowlerHair.transform.localScale = Vector3.one;
			BowlerHair = bowlerHair;

			GameObject fielder10Hair = Instantiate(Resources.Load(HairName) as GameObject);
			fielder10Hair.transform.parent = Fielder10HeadBone.transform;
			fielder10Hair.transform.localPosition = Vector3.zero;
			fielder10Hair.transform.localEulerAngles = Vector3.zero;
			fielder10Hair.transform.localScale = Vector3.one;
			Fielder10Hair = fielder10Hair;
		}
		
		else if (HairChangeType == "forbatsman")
		{
			// With BowlerType 0, the hair already held in BatsmanHair and RunnerHair is shown
			// again and the helmets are hidden; no new hair is made.
			if (CONTROLLER.BowlerType == 0)
			{
				BatsmanHelmet.SetActive(false);
				RunnerHelmet.SetActive(false);
				BatsmanHair.SetActive(true);
				RunnerHair.SetActive(true);
			}
			else
			{
				// Otherwise new hair is added for both batsmen with independent picks that may
				// match. These objects are not stored in BatsmanHair or RunnerHair.
				hairNumber = UnityEngine.Random.Range(1, 11);
				HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
				GameObject batsmanHair = Instantiate(Resources.Load(HairName) as GameObject);
				batsmanHair.transform.parent = BatsmanHeadBone.transform;
				batsmanHair.transform.localPosition = Vector3.zero;
				batsmanHair.transform.localEulerAngles = Vector3.zero;
				batsmanHair.transform.localScale = Vector3.one;
				BatsmanHelmet.SetActive(false);

				hairNumber = UnityEngine.Random.Range(1, 11);
				HairName = "Hairs/" + playerType + "/Hair " + hairNumber;
				GameObject runnerHair = Instantiate(Resources.Load(HairName) as GameObject);
				runnerHair.transform.parent = RunnerHeadBone.transform;
				runnerHair.transform.localPosition = Vector3.zero;
				runnerHair.transform.localEulerAngles = Vector3.zero;
				runnerHair.transform.localScale = Vector3.one;
				RunnerHelmet.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Called by Start in endless mode. It zeroes the current wicket count and sets the total to 2.
	/// </summary>
	public void SetEndlessMode()
	{
		CONTROLLER.currentMatchWickets = 0;
		CONTROLLER.totalWickets = 2;
	}

	public GameObject ReturnBatCollider()
	{
		return batCollider;
	}
	/// <summary>
	/// Returns ballAngleForLegSideOffSideTracking, which is kept apart from ballAngle, the angle
	/// used to move the hit ball.
	/// </summary>
	public float ReturnBallAngle()
	{
		return ballAngleForLegSideOffSideTracking;
	}

	/// <summary>
	/// Caches scene objects and components by exact name. GameObject.Find returns only active
	/// objects, so each named object must be active when Awake runs, before Start and Update use
	/// these fields.
	/// </summary>
	void Awake()
	{
		instance = this;
		ball = GameObject.Find("Ball");
		ballTransform = ball.transform;
		ballTrail = ball.GetComponent<TrailRenderer>();
		batsman = GameObject.Find("Batsman");
		batCollider = GameObject.Find("BatCollider");
		runner = GameObject.Find("Runner");
		bowler = GameObject.Find("Bowler");
		bowlerBall = GameObject.Find("BowlerBall");
		bowlerFastInit = GameObject.Find("BowlerFastInit");
		wicketKeeper = GameObject.Find("WicketKeeper");
		fielder10 = GameObject.Find("Fielder10");
		// Fielder1 to Fielder9 go into slots 1 to 9.
		for (int i = 1; i < fielder.Length; i++)
			fielder[i] = GameObject.Find("Fielder" + i);
		stump1 = GameObject.Find("Stump1");
		stump1Collider = GameObject.Find("Stump1Collider");
		ballTimingOrigin = GameObject.Find("BallTimingOrigin");
		ballTimingFirstBounce = GameObject.Find("BallTimingFirstBounce");
		ballCatchingSpot = GameObject.Find("BallCatchingSpot");
		fielder10FocusGObjToCollectTheBall = GameObject.Find("Fielder10FocusGObjToCollectTheBall");
		groundCenterPoint = GameObject.Find("GroundCenterPoint");
		outOfPitch = GameObject.Find("OutOfPitch");
		bowlingSpotGO = GameObject.Find("BowlingSpot");
		bowlingSpotScript = bowlingSpotGO.GetComponent<BowlingSpot>();
		mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
		interfaceConnector = GameModel.instance;
		animationController = batsman.GetComponent<AnimationController>();
		BatsmanAnim = batsman.GetComponent<Animation>();
		RunnerAnim = runner.GetComponent<Animation>();
		BowlerAnim = bowler.GetComponent<Animation>();
		WicketKeeperAnim = wicketKeeper.GetComponent<Animation>();
		// The batsmen run from where the scene stands them to the other's crease, crossing the pitch in a second.
		nonStickerReachSpot = new GameObject("NonStickerReachSpot");
		// The reach spots are fixed here from the start positions, and NewBall reuses them to put
		// the batsmen back.
		nonStickerReachSpot.transform.position = batsman.transform.position;
		stickerReachSpot = new GameObject("StickerReachSpot");
		stickerReachSpot.transform.position = runner.transform.position;
		stickerSpeed = (runner.transform.position - batsman.transform.position).magnitude;
	}

	/// <summary>
	/// Order matters here. Hair and models go onto the objects Awake found, and then NewBall sets
	/// the first ball to phase 0.
	/// </summary>
	void Start()
	{
		ShotVariables.InitShotVariables();
		if (CONTROLLER.gameMode == "endlessmode")
			SetEndlessMode();
		SetHairStyle("forall");
		Set3DModel();
		NewBall();
	}

	/// <summary>
	/// action 0: the batsman gets ready, 1: the bowler waits, 2: the run-up (the spot freezes a second before the
	/// release), 3: the ball is bowled, then hit or passes the batsman, until the ball is reported to GameModel (4).
	/// </summary>
	void Update()
	{
		// Shift is read every frame in every phase, so it can be latched before the arrow key is
		// pressed.
		if (!GameModel.isGamePaused && Input.GetKeyDown(KeyCode.LeftShift))
			powerKeyDown = true;
		if (action == 0)
		{
			BatsmanWaiting();
			// Checked right after BatsmanWaiting so the camera zoom starts in the same frame the
			// phase moves to 1.
			if (action == 1)
				ZoomCameraToBowler();
		}
		else if (action == 1)
		{
			BowlerWaiting();
		}
		else if (action == 2)
		{
			// The bowler runs in along +z at bowlerRunningSpeed, 5 m/s by default, on each frame
			// of the run-up.
			bowler.transform.position += Vector3.forward * bowlerRunningSpeed * Time.deltaTime;
			// From one second before release the bowling spot is frozen, but only when the batsman
			// may move left or right. The call repeats on each frame in that window.
			if (batsmanCanMoveLeftRight && Time.time > currentBallStartTime + bowlerWaitSeconds + bowlerRunupTime - 1f)
				FreezeTheBowlingSpot();
			// Release comes bowlerWaitSeconds plus bowlerRunupTime after currentBallStartTime,
			// which is 0.5 + 4.84 = 5.34 s with the defaults.
			if (Time.time > currentBallStartTime + bowlerWaitSeconds + bowlerRunupTime)
				ReleaseTheBall();
		}
		else if (action == 3)
		{
			// The bowled path runs until the ball is hit or passed. After a hit, the hit path runs
			// while no result is set.
			if (ballStatus == "bowling")
				BowledBallMovement();
			else if (ballStatus == "shotSuccess" && ballResult == string.Empty)
				HitBallMovement();
			// Each Space press starts one run while runs are allowed. takingRun stays set until
			// the batsmen reach their spots.
			if (canTakeRun && !GameModel.isGamePaused && Input.GetKeyDown(KeyCode.Space))
				takingRun = true;
			if (takingRun)
				RunBetweenTheWickets();
			StartCoroutine(LookForMainCameraTopDownView());
			ScanForBoundaryOrSix();
			// A hit ball more than 4 m past the boundary radius on the ground plane goes to
			// BallRebouncesFromBoundary, unless it has cleared the fence or already reflected.
			if (ballStatus == "shotSuccess" && DistanceBetweenTwoVector2(ball, groundCenterPoint) > groundRadius + 4f && !ballOverTheFence && !ballBoundaryReflection)
				BallRebouncesFromBoundary();
			// The result waits one second plus timeBetweenBalls after stayStartTime before it is
			// reported. Setting action to 4 ends the phase-3 work.
			if (ballResult != string.Empty && Time.time > stayStartTime + 1f + timeBetweenBalls)
			{
				action = 4;
				// Reports 1 if the batsman made a shot, the runs completed and 1 if the result was
				// bowled, along with the striker and bowler indices.
				interfaceConnector.UpdateCurrentBall(1, batsmanMadeShot ? 1 : 0, currentBallNoOfRuns, 0, CONTROLLER.StrikerIndex, ballResult == "bowled" ? 1 : 0, 0, CONTROLLER.CurrentBowlerIndex, 0, 0, false);
			}
		}
	}

	/// <summary>
	/// Puts the players, the ball and the state of a ball back and starts the next one.
	/// </summary>
	public void NewBall()
	{
		action = 0;
		currentBallStartTime = Time.time;
		// Clearing the status strings means the next phase 3 starts with no shot chosen and no
		// result.
		ballStatus = ballResult = shotPlayed = batsmanAnimation = boundaryAction = string.Empty;
		batsmanMadeShot = LateAttempt = canTakeRun = takingRun = powerKeyDown = false;
		ballOnboundaryLine = ballOverTheFence = ballBoundaryReflection = applyBallFiction = cameraToKeeper = mainCameraOnTopDownView = slipShot = false;
		canBe4or6 = 6;
		currentBallNoOfRuns = 0;
		// The batsman is put back on strike at his start spot and the runner at the other end,
		// whatever ends they finished at.
		sticker = batsman;
		nonSticker = runner;
		batsman.transform.position = nonStickerReachSpot.transform.position;
		runner.transform.position = stickerReachSpot.transform.position;
		// The bowler restarts at the fast bowler's start spot.
		bowler.transform.position = bowlerFastInit.transform.position;
		// The bowler's held ball is shown and the real ball is hidden until release.
		bowlerBall.GetComponent<Renderer>().enabled = true;
		ShowBall(false);
		DisableTrail();
	}

	/// <summary>
	/// The ball flies to the bowling spot, pitches and comes on rising along the spot's line. A shot chosen in
	/// time meets it at the shot's optimal length; a ball not hit is bowled on the stumps' line, else it is a dot
	/// ball once the keeper has it.
	/// </summary>
	void BowledBallMovement()
	{
		// Shots are read only while GameModel allows selection and the game is not paused.
		if (interfaceConnector.shotSelectionEnabled && !GameModel.isGamePaused)
			SelectShot();
		Vector3 spot = bowlingSpotGO.transform.position;
		// Each frame the ball moves bowlingSpeed times deltaTime along z. t is the share of the
		// way from release to the spot and stays at 1 once the ball has pitched.
		float z = ballTransform.position.z + bowlingSpeed * Time.deltaTime;
		float t = Mathf.Clamp01((z - ballInitPosition.z) / ballSpotLength);
		// Before the spot, the height falls linearly from the release height to ballRadius. After
		// it the ball climbs 0.12 m per metre, so 2 m past the spot it is 0.05 + 0.24 = 0.29 m
		// high.
		float y = t < 1f ? ballInitPosition.y + (ballRadius - ballInitPosition.y) * t : ballRadius + (z - spot.z) * 0.12f;
		// x moves by the same fraction toward the spot's x and stays there after pitching. The
		// line past the pitch is therefore the spot's x, which FindBowlingParameters tests for
		// ballInline.
		ballTransform.position = new Vector3(ballInitPosition.x + (spot.x - ballInitPosition.x) * t, y, z);
		// The shot is checked first, so a shot due on the same frame the ball passes the stumps
		// still counts.
		if (canMakeShot && Time.time >= optimalShotTime)
		{
			batsmanMadeShot = true;
			ballStatus = "shotSuccess";
			// The height at contact is kept for BallTiming.
			ballBatMeetingHeight = y;
			BallTiming();
			// A late shot halves whatever horizontalSpeed holds after BallTiming.
			if (LateAttempt)
				horizontalSpeed *= 0.5f;
			canTakeRun = true;
			interfaceConnector.EnableRun(true);
		}
		else if (z > stump1.transform.position.z && ballInline || z > wicketKeeper.transform.position.z)
		{
			// In the condition above, && binds tighter than ||. An inline ball ends as bowled once
			// it is past the stumps' z, and any ball ends once past the keeper's z. Setting
			// ballStatus to the result stops this method being called again.
			ballStatus = ballResult = ballInline ? "bowled" : "dotBall";
			stayStartTime = Time.time;
		}
	}

	/// <summary>
	/// The arrow keys choose the shot, its lofted kind after the power key. The swing is timed to meet the ball at
	/// the shot's optimal length by its optimal frame; chosen within bufferFrame frames of that it is late
	/// (mistimed), and after it the bat misses.
	/// </summary>
	void SelectShot()
	{
		// Only one key counts per frame, checked in the order up, down, right, left. With no arrow
		// pressed nothing changes.
		if (Input.GetKeyDown(KeyCode.UpArrow))
			shotPlayed = powerKeyDown ? "loftStraight" : "straightDrive";
		else if (Input.GetKeyDown(KeyCode.DownArrow))
			shotPlayed = powerKeyDown ? "pullShot" : "defense";
		else if (Input.GetKeyDown(KeyCode.RightArrow))
			shotPlayed = powerKeyDown ? "loftOffSide" : "coverDrive";
		else if (Input.GetKeyDown(KeyCode.LeftArrow))
			shotPlayed = powerKeyDown ? "loftLegSide" : "onDrive";
		else
			return;
		// Only one shot per ball: selection is switched off through GameModel.
		interfaceConnector.EnableShotSelection(false);
		batsmanTriggeredShot = true;
		batsmanAnimation = shotPlayed;
		// For example, an optimal length of 15 m at 30 m/s puts the meeting 0.5 s after release.
		optimalShotTime = ballReleasedTime + ShotVariables.optimalShotTable[shotPlayed + "OptimalShotLength"] / bowlingSpeed;
		// The late window opens bufferFrame / animationFPS = 3 / 25 = 0.12 s before the meeting
		// time.
		optimalShotActivationTime = optimalShotTime - bufferFrame / animationFPS;
		batReachingTimeForOptimalShotLength = optimalShotTime - Time.time;
		// A shot chosen after the meeting time cannot connect, and the ball runs on to the stumps
		// or the keeper.
		canMakeShot = batReachingTimeForOptimalShotLength > 0f;
		LateAttempt = Time.time > optimalShotActivationTime;
		BatsmanAnim.Play(shotPlayed);
		// The clip speed makes its contact frame land on the meeting time. Frame 10 at 25 fps is
		// 0.4 s of clip, so with 0.2 s left it plays at speed 2.
		if (canMakeShot)
			BatsmanAnim[shotPlayed].speed = ShotVariables.optimalShotTable[shotPlayed + "OptimalShotFrame"] / animationFPS / batReachingTimeForOptimalShotLength;
	}

	/// <summary>
	/// The hit ball flies along ballAngle at horizontalSpeed, its height a sine arc of ballProjectileHeight swept
	/// by ballProjectileAnglePerSecond from ballProjectileAngle to 360 (a bounce), then lower arcs, slowing under
	/// friction after the first bounce. A first bounce inside the rope makes it a four at most. Stopped inside the
	/// rope, the ball ends with the runs taken once no run is under way.
	/// </summary>
	void HitBallMovement()
	{
		// The arc phase advances by ballProjectileAnglePerSecond degrees each second.
		ballProjectileAngle += ballProjectileAnglePerSecond * Time.deltaTime;
		if (ballProjectileAngle >= 360f)
		{
			// A bounce that lands inside groundRadius caps the boundary at four.
			if (DistanceBetweenTwoVector2(ball, groundCenterPoint) < groundRadius)
				canBe4or6 = 4;
			ballNoOfBounce++;
			// The next arc restarts at 180, where -sin is 0, so the ball rises from the ground
			// again to 30% of the last peak height.
			ballProjectileAngle = 180f;
			ballProjectileHeight *= 0.3f;
			applyBallFiction = true;
		}
		// Friction takes 2.5 m/s off each second. The clamp keeps the speed at 0 or above and
		// never raises it.
		if (applyBallFiction)
			horizontalSpeed = Mathf.Clamp(horizontalSpeed - 2.5f * Time.deltaTime, 0f, horizontalSpeed);
		// Direction comes from ballAngle in degrees: 0 points along +x and 90 along +z.
		Vector3 step = new Vector3(Mathf.Cos(ballAngle * DEG2RAD), 0f, Mathf.Sin(ballAngle * DEG2RAD)) * horizontalSpeed * Time.deltaTime;
		// Height is -height times sin(angle). For angles from 180 to 360 that runs from 0 up to
		// the peak at 270 and back to 0.
		ballTransform.position = new Vector3(ballTransform.position.x + step.x, -ballProjectileHeight * Mathf.Sin(ballProjectileAngle * DEG2RAD), ballTransform.position.z + step.z);
		// Keeps the ball from dipping below ballRadius.
		CustomRayCastForBowlingBallMovement();
		// The ball ends as runs only once it has stopped, is not on the boundary line and no run
		// is in progress, so a run under way finishes first.
		if (horizontalSpeed <= 0f && !ballOnboundaryLine && !takingRun)
		{
			ballResult = "runs";
			stayStartTime = Time.time;
			// No further runs can be started once the ball is dead.
			canTakeRun = false;
			interfaceConnector.EnableRun(false);
		}
	}

	/// <summary>
	/// The batsmen cross the pitch at stickerSpeed, each to the other's end; the run counts when they are home, unless
	/// the ball has reached the rope meanwhile, and they have changed ends for the next run.
	/// </summary>
	void RunBetweenTheWickets()
	{
		// Both batsmen move at the same speed over equal distances, so the non-striker's arrival
		// stands for both.
		sticker.transform.position = Vector3.MoveTowards(sticker.transform.position, stickerReachSpot.transform.position, stickerSpeed * Time.deltaTime);
		nonSticker.transform.position = Vector3.MoveTowards(nonSticker.transform.position, nonStickerReachSpot.transform.position, stickerSpeed * Time.deltaTime);
		if (nonSticker.transform.position != nonStickerReachSpot.transform.position)
			return;
		takingRun = false;
		// The run counts only if runs are still allowed when the batsmen get home.
		if (canTakeRun)
			currentBallNoOfRuns++;
		// Swapping roles sends the next run back the other way, because the reach spots stay
		// fixed.
		GameObject crossed = sticker;
		sticker = nonSticker;
		nonSticker = crossed;
	}

	/// <summary>
	/// The ball leaves the bowler's hand at bowlingSpeed for the spot; it is on the stumps' line when the spot is.
	/// </summary>
	void FindBowlingParameters()
	{
		// A new delivery speed for each ball, from 28 to 34 m/s.
		bowlingSpeed = UnityEngine.Random.Range(28f, 34f);
		ballInitPosition = bowlerBall.transform.position;
		ballTransform.position = ballInitPosition;
		// Distance in z from release to the spot. BowledBallMovement divides by it to get the
		// pitch fraction.
		ballSpotLength = bowlingSpotGO.transform.position.z - ballInitPosition.z;
		float offLine = bowlingSpotGO.transform.position.x - stump1.transform.position.x;
		// Squared offsets are compared so no absolute value is needed. The spot's x must be within
		// 0.115 + 0.05 = 0.165 m of the stump's: an offset of 0.1 m gives 0.01 < 0.0272 and is
		// inline, while 0.2 m gives 0.04 and is not.
		ballInline = offLine * offLine < (0.115f + ballRadius) * (0.115f + ballRadius);
	}

	void ShowBall(bool show)
	{
		ball.SetActive(show);
	}

	/// <summary>
	/// Turns the bat and stump colliders on or off together.
	/// </summary>
	void ActivateColliders(bool active)
	{
		batCollider.SetActive(active);
		stump1Collider.SetActive(active);
	}

	/// <summary>
	/// Picks a spot within 0.5 m either side of x = 0 and 1 to 6 m along z, and shows its marker.
	/// </summary>
	void FindNewBowlingSpot()
	{
		bowlingSpotGO.transform.position = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), 0f, UnityEngine.Random.Range(1f, 6f));
		bowlingSpotGO.GetComponent<Renderer>().enabled = true;
	}

	/// <summary>
	/// Casts down onto the ground under the ball (flat here, at height 0) and keeps the ball on it.
	/// </summary>
	void CustomRayCastForBowlingBallMovement()
	{
		// Lifts the ball back so its centre is never lower than its radius above the ground at
		// height 0.
		if (ballTransform.position.y < ballRadius)
			ballTransform.position = new Vector3(ballTransform.position.x, ballRadius, ballTransform.position.z);
	}

	/// <summary>
	/// Distance between the two objects on the ground plane (x, z); height is ignored.
	/// </summary>
	float DistanceBetweenTwoVector2 (GameObject a, GameObject b)
	{
		Vector2 pa = new Vector2 (a.transform.position.x, a.transform.position.z);
		Vector2 pb = new Vector2 (b.transform.position.x, b.transform.position.z);
		return Vector2.Distance (pa, pb);
	}

	/// <summary>
	/// Stops every clip on the batsman, runner, bowler and keeper Animation components cached in
	/// Awake.
	/// </summary>
	public void stopAllAnimations()
	{
		foreach (Animation anim in new[] { BatsmanAnim, RunnerAnim, BowlerAnim, WicketKeeperAnim })
			anim.Stop();
	}
}
