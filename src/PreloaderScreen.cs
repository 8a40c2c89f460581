/*
 * Drives a loading overlay: Awake records the latest instance, Start clears
 * CONTROLLER.CurrentPage, UpdateLoadingTxt sets the child Label's text, and Update turns RotateGo
 * by lowering its z angle 150 degrees per second.
 */
using UnityEngine;

public class PreloaderScreen : MonoBehaviour
{
		public static PreloaderScreen instance;
		public GameObject RotateGo;
		private float rotationSpeed = 150;
		// Use this for initialization
		protected void Awake ()
		{
				instance = this;
		}

		protected void Start ()
		{
				CONTROLLER.CurrentPage = string.Empty;
		}

		public void UpdateLoadingTxt (string str)
		{
				transform.Find ("Label").GetComponent<UILabel> ().text = str;
		}

        protected void Update()
        {
            if (RotateGo != null)
            {
                RotateGo.transform.localEulerAngles -= new Vector3(0, 0, rotationSpeed * Time.deltaTime);
            }
        }
}
