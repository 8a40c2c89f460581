/*
 * Keeps a single ShareScript instance that persists across scenes when a DoNotDestroyOnLoad object
 * exists; Share only logs its text.
 */
using UnityEngine;

public class ShareScript : MonoBehaviour {
	
	private static ShareScript _Instance = null;
	public static ShareScript Instance{
		get{
			return _Instance;
		}
	}
	void Awake () {
		if(_Instance == null){
			_Instance = this;
			if(GameObject.Find("DoNotDestroyOnLoad")!=null){
				DontDestroyOnLoad(this.gameObject);
			}
		}
	}
	public void Share (string DataToShare) {
		Debug.Log("Shared :: " + DataToShare);
	}
}
