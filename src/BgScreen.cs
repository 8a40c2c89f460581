using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using P31RestKit;
 

public class BgScreen : MonoBehaviour {

	//Self-reference, used from external scripts
	public static BgScreen instance;
	
	// Use this for initialization
	protected void Awake() {
		// Each Awake overwrites instance, so the newest BgScreen is the one referenced.
		instance = this;
	}
	
	protected IEnumerator  Start() {

		yield return new WaitForSeconds(0.5f);
	}
	}
