/*
 * Keeps a static reference to itself; HideMe destroys its object and unloads unused assets.
 */
using UnityEngine;

public class InGameBg : MonoBehaviour {
	public static InGameBg instance;
	//Awake
	protected void Awake() {
		instance = this;
	}

	//Use this for initialization
	protected void Start () {
	}
	
	public void HideMe() {
		CONTROLLER.canPressBackBtn = false;
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}
}
