/*
 * Plays a full-screen tween animation for a scored delivery or a wicket, then rewinds it.
 * PlayAnimation picks the wicket or number layout, starts the shared panel and ray tweens and a
 * sound, then starts that layout's own tweens. Callers must later call ResetAnimation, which waits
 * one second and then runs ResetAnimationToStart. That method notifies the game model according to
 * the game mode, un-fades the screens, rewinds the tweens chosen by the stored type and may show
 * the game over screen.
 */
using UnityEngine;

/// <summary>
/// Mange Animatons for the Scoring
/// </summary>
public class ScoreAnimation : MonoBehaviour {
	public GameObject ScoreObject;
	public GameObject WicketObject;

	public GameObject	LeftPivot;
	public GameObject	RightPivot;

	public GameObject NumberObject;
	public GameObject BgShapeObject;
	public GameObject OObject;
	public GameObject TObject;

	public TweenAlpha AnimationPanelTween;
	public TweenAlpha BgRaysAlpha;
	public TweenAlpha BrandLogoAlpha;
	public TweenScale BrandLogoScale;

	public TweenRotation BgRaysRotation;
	
	public TweenPosition BgShapePosition;
	public TweenPosition NumberPosition;
	public TweenScale BgShapeScale;
	public TweenScale NumberScale;
	
	public TweenScale OScale;
	public TweenScale UScale;
	public TweenScale TScale;
	public TweenPosition OPosition;
	public TweenPosition TPosition;
	public UITexture NumberTexture;

	/// <summary>
	/// Set by the first instance to run Start; any later instance leaves it unchanged.
	/// </summary>
	private static ScoreAnimation _Instance = null;
	public static ScoreAnimation Instance
	{
		get { return _Instance;}
	}
	
	/// <summary>
	/// Set by PlayAnimation and read by ResetAnimationToStart to choose which tweens to rewind and
	/// which end-of-animation path to take.
	/// </summary>
	private string _AnimationType;
	
	void Start () {
		if(_Instance == null)
			_Instance = this;
	}
	/// <summary>
	/// Plays the animation.
	/// </summary>
	/// <param name="AnimationType">Animation type String : 1,2,4,6,out</param>
	public void PlayAnimation(string AnimationType) {
		Scoreboard.instance.FadeThisObject(true);
		PreviewScreen.instance.FadeThisObject(true);
		_AnimationType = AnimationType;
		
		// Any value other than "out" is treated as a score, and that string becomes part of the
		// texture path built in PlayScoreAnimation.
		if(_AnimationType=="out") {
			ToggleObject(1);
			AnimationPanelTween.PlayForward();
			BgRaysAlpha.PlayForward();
			BgRaysRotation.PlayForward();
			SoundManager.Instance.PlayScoreSound(0);	//0 for Out
			PlayOutAnimation();
		}else {
			//If Animation is Played in NON 6 deliveries
			if(SixDistanceScript.Instance.sixDistanceUi.activeSelf){
				SixDistanceScript.Instance.HideSixDistance();
			}
			ToggleObject(0);
			AnimationPanelTween.PlayForward();
			BgRaysAlpha.PlayForward();
			BgRaysRotation.PlayForward();
			SoundManager.Instance.PlayScoreSound(1);	//1 for Score
			PlayScoreAnimation();
		}
	}
	/// <summary>
	/// Start Reseting the Tween Animation, after a delay of 1 sec
	/// </summary>
	public void ResetAnimation() {
		// The method is invoked by its string name, so renaming ResetAnimationToStart would stop
		// it from running without a compile error.
		Invoke("ResetAnimationToStart",1f);
	}
	/// <summary>
	/// executes after Reseting the Tween Animation, after a delay of 1 sec
	/// </summary>
	private void ResetAnimationToStart() {
		// In endless mode a wicket skips AnimationCompleted and shows the game over screen further
		// down. In missions mode it is skipped when missionAcc is set or three wickets have
		// fallen.
		if(CONTROLLER.gameMode=="endlessmode"){
			if(_AnimationType!="out")
				GameModel.instance.AnimationCompleted ();
		}else if(CONTROLLER.gameMode=="missionsmode"){
			if(!MissionClass.missionAcc && CONTROLLER.currentMatchWickets<3){
				GameModel.instance.AnimationCompleted();
			}
		}else {
			GameModel.instance.AnimationCompleted ();
		}
		Scoreboard.instance.FadeThisObject(false);
		PreviewScreen.instance.FadeThisObject(false);
		// The panel fades out by playing in reverse, while the other tweens jump straight back to
		// their start values.
		AnimationPanelTween.PlayReverse();
		BgRaysAlpha.ResetToBeginning();
		BgRaysRotation.ResetToBeginning();
		if(_AnimationType=="out") {
			OScale.ResetToBeginning();
			UScale.ResetToBeginning();
			TScale.ResetToBeginning();
			OPosition.ResetToBeginning();
			TPosition.ResetToBeginning();
		}else {
			BgShapePosition.ResetToBeginning();
			BgShapeScale.ResetToBeginning();
			NumberPosition.ResetToBeginning();
			NumberScale.ResetToBeginning();
			//For 4 or 6
			if(_AnimationType=="4" || _AnimationType=="6"){
				BrandLogoAlpha.ResetToBeginning();
				BrandLogoScale.ResetToBeginning();
			}
		}
		
		//Show Gameover Screen
		if(_AnimationType=="out" && CONTROLLER.gameMode=="endlessmode") {
			GameOverScreen.instance.ShowMe();
		}
		
		// For example, the third wicket in missions mode gives currentMatchWickets 3, which is at
		// least 3, so the ad is requested and then the game over screen is shown.
		if(_AnimationType=="out" && CONTROLLER.gameMode=="missionsmode" && CONTROLLER.currentMatchWickets>=3) {
			MoPubAndEventListener.Instance.showTheInterestialAd();
			GameOverScreen.instance.ShowMe();
		}
		
		//Unloading Unused Textures
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Toggles the Animation Object (Wicket or Number with Bg Shapes)
	/// </summary>
	/// <param name="Type">Type: 0 for Number, 1 for Wicket</param>
	private void ToggleObject(int Type) {
		// Both objects are hidden first so only the chosen one ends up active; a Type other than 0
		// or 1 leaves both hidden.
		NGUITools.SetActive(ScoreObject,false);
		NGUITools.SetActive(WicketObject,false);
		Vector3 LeftPivotPos = LeftPivot.transform.localPosition;
		Vector3 RightPivotPos = RightPivot.transform.localPosition;
		if(Type==0) {
			NGUITools.SetActive(ScoreObject,true);
			// Setting each tween's from value to the object's placed position makes the number
			// slide from the left pivot and the shape from the right pivot.
			NumberObject.transform.localPosition = LeftPivotPos;
			NumberPosition.from = LeftPivotPos;
			BgShapeObject.transform.localPosition = RightPivotPos;
			BgShapePosition.from = RightPivotPos;
		}else if(Type==1) {
			NGUITools.SetActive(WicketObject,true);
		}
	}
	/// <summary>
	/// Plays the out animation.
	/// </summary>
	private void PlayOutAnimation() {
		OScale.PlayForward();
		OPosition.PlayForward();
		UScale.PlayForward();
		TScale.PlayForward();
		TPosition.PlayForward();
	}
	/// <summary>
	/// Plays the animation for Score (1,2,4 and 6)
	/// </summary>
	private void PlayScoreAnimation() {
		// For example, type "4" loads "NumberAnimation/4" from Resources; if no such asset exists,
		// Resources.Load returns null and the texture is cleared.
		string textureToLoad = "NumberAnimation/"+this._AnimationType;
		
		NumberTexture.mainTexture = Resources.Load(textureToLoad) as Texture2D;
		BgShapePosition.PlayForward();
		BgShapeScale.PlayForward();
		NumberPosition.PlayForward();
		NumberScale.PlayForward();
		if(_AnimationType=="4" || _AnimationType=="6"){
			BrandLogoAlpha.PlayForward();
			BrandLogoScale.PlayForward();
		}
	}
}
