/*
 * Takes a screenshot with chosen objects hidden and others shown for that capture. capture only
 * sets a flag. The next LateUpdate records which objects need their active state flipped, flips
 * them and requests the capture. The following Update flips the same list back.
 */
using UnityEngine;

public class ScreenShooter : MonoBehaviour
{
		public bool			pauseEditor;

		private bool		recoverState;
		public GameObject[]	notIncluded;
		public GameObject[]	forceIncluded;

		private bool doCapture = false;

		void Start ()
		{
				// EditorOnly objects are left out of player builds.
				tag = "EditorOnly";
		}

		public void capture ()
		{
				doCapture = true;
		}

		private System.Collections.Generic.List<GameObject> toggleList = new System.Collections.Generic.List<GameObject> ();

		void LateUpdate ()
		{
				if (doCapture) {
						doCapture = false;
						recoverState = true;

						toggleList.Clear ();

						for (int i = 0; i < notIncluded.Length; i++) {
								// Only objects whose state will actually change are listed, so the
								// recovery step restores exactly those.
								if (notIncluded [i].activeSelf) {
										toggleList.Add (notIncluded [i]);
								}
						}

						for (int i = 0; i < forceIncluded.Length; i++) {

								if (!forceIncluded [i].activeSelf) {
										toggleList.Add (forceIncluded [i]);
								}
						}

						for (int i = 0; i < toggleList.Count; i++) {
								toggleList [i].SetActive (!toggleList [i].activeSelf);
						}

						// A random fraction in the name makes repeated captures unlikely to
						// overwrite each other.
						string name = "screen_shoot_" + Random.value + ".jpg";

						Application.CaptureScreenshot (name);
				}
		}

		void Update ()
		{
				if (recoverState) {

						for (int i = 0; i < toggleList.Count; i++) {
								toggleList [i].SetActive (!toggleList [i].activeSelf);
						}

						recoverState = false;
				}
		}

}
