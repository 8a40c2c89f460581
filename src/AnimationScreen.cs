/*
 * Shows a scoring animation panel by moving this object between hide and show positions defined in
 * CONTROLLER, and plays a ScoreAnimation clip chosen from an integer type. Awake registers the
 * static instance and starts the panel hidden; StopAnimation hides it again and reports completion
 * to GameModel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using P31RestKit;
 

public class AnimationScreen : MonoBehaviour {

	public static AnimationScreen instance;
	private int animType;

	private float animSpeed = 0.5f;

	// Use this for initialization
	protected void Awake() {
		// Each Awake overwrites instance, so the most recently loaded screen is the one other
		// scripts reach.
		instance = this;

		Hide(true);
	}
	
	protected IEnumerator  Start() {

		yield return new WaitForSeconds(1);

		instance.addEventListener();

	}

	public void addEventListener(){




	}

	public void StartAnimation(int type){
		
		// Types 0 to 3 play clips "1" to "4", type 4 plays "6" (there is no "5"), and type 5 plays
		// "out"; any other type plays nothing but is still stored in animType.
		if(type == 0){
			ScoreAnimation.Instance.PlayAnimation("1");
		}else if(type == 1){
			ScoreAnimation.Instance.PlayAnimation("2");
		}else if(type == 2){
			ScoreAnimation.Instance.PlayAnimation("3");
		}else if(type == 3){
			ScoreAnimation.Instance.PlayAnimation("4");
		}else if(type == 4){
			ScoreAnimation.Instance.PlayAnimation("6");
		}else if(type == 5){
			ScoreAnimation.Instance.PlayAnimation("out");
		}
		animType = type;

		string tween = "State " + type;
		var properties = new Dictionary<string,object>() {{"scale", new Vector3(0,0,0)},{"time", 0},{"easetype", "spring"},{"oncomplete", "FadeOutCompleted"},{"oncompletetarget", gameObject}};

	}

	public void FadeOutCompleted()
	{
		Hide(false);

		var scaleHash = new Dictionary<string,object>() {{"scale", new Vector3(1.25f,1.25f,0)}, {"time", animSpeed},{"easetype", "spring"},{"oncomplete", "FadeInCompleted"},{"oncompletetarget", gameObject}};
	}

	public IEnumerator FadeInCompleted()
	{
		var fadeHash = new Dictionary<string,object>();
		var scaleHash = new Dictionary<string,object>();

		
		scaleHash = new Dictionary<string,object>() {{"scale", new Vector3(4,4,0)}};
		fadeHash = new Dictionary<string,object>() {{"alpha", 0}, {"time",0},{"oncomplete", "StopAnimation"},{"oncompletetarget", gameObject}};

		yield return new WaitForSeconds(1);

		
	}


	public void StopAnimation()
	{
		Hide(true);
		
		// Only a stored type of 6 skips telling GameModel the animation finished.
		if(animType!=6)
			GameModel.instance.AnimationCompleted();
	}

	public void Hide(bool hide){
		if(hide){
			base.gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		}else{
			CONTROLLER.CurrentPage = string.Empty;
			base.gameObject.transform.localPosition = CONTROLLER.SHOWPOS;
		}
	}
	
	
}
