	/*
	 * An instructions page that destroys itself on HideMe. BackToHelp replaces it with a fresh
	 * 12_Help page at z = 1.
	 */
	using UnityEngine;

	public class IntructionsPage : MonoBehaviour {

		protected void Awake(){
			
			addEventListener();
		}
		
		void addEventListener () {
		}
		
		public void HideMe(){
			
			gameObject.transform.localPosition = CONTROLLER.HIDEPOS;
			Destroy(gameObject);
			Resources.UnloadUnusedAssets();
		}
		
		public void BackToHelp() {
			HideMe();
			GameObject helpPageGO = Resources.Load("Prefabs/12_Help") as GameObject;
			GameObject tempGO = Instantiate(helpPageGO);
			tempGO.name = "12_Help";
			tempGO.transform.localPosition = new Vector3(0.0f, 0.0f, 1.0f);
		}
		
		
	}
