/*
 * A popup that shows a message in its Label child. On wake it clears the current page so the back
 * handler ignores presses, and on start it hides any open DisplayMsg.
 */
using UnityEngine;

public class RetryPopup : MonoBehaviour {
	public static RetryPopup instance;
	// Use this for initialization
	protected void Awake() {
		instance = this;
		CONTROLLER.CurrentPage = string.Empty;
		gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y,-0.1f);

	}

	protected void Start () {
		addEventListener();
		    if (DisplayMsg.instance != null) {
			DisplayMsg.instance.HideMe();
		}
	}
	private void addEventListener() {
		
	}
	public void DisplayError(string str) {
		

		transform.Find("Label").GetComponent<UILabel>().text = str;
	}
	public void CloseDisplayMsg() {
		
	}
	public void HideMe() {
		gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
		Destroy(gameObject);
		// Runs after Destroy is requested; the object itself goes at frame end.
		Resources.UnloadUnusedAssets();
	}
}
