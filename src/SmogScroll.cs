/*
 * Sends the object across the screen from x -541 to 629 at a random height, again and again, with
 * each pass taking 8 to 13 seconds.
 */
using UnityEngine;
using System.Collections;

public class SmogScroll : MonoBehaviour {

	private TweenPosition twpObj;
	private float fPosY;
	private float fFromPosX = -541;
	private float fToPosX = 629;
	private bool firstFlg=true;
	// Use this for initialization
	void Awake () {
		twpObj = gameObject.GetComponent<TweenPosition>();
	}
	
	void Start () {
		change ();
	}
	
	private void change () {
		StartCoroutine ("waitForChange");
	}
	
	private IEnumerator waitForChange () {
		// Only the first pass waits a random 0 to 10 seconds, so several copies start at different
		// times.
		if (firstFlg) {
			float fInterval = Random.Range(0f,10f);
			yield return new WaitForSeconds(fInterval);
			firstFlg = false;
		}
		fPosY = Random.Range(-416f,447f);

		twpObj.from = new Vector3(fFromPosX,fPosY,0);
		twpObj.to = new Vector3(fToPosX,fPosY,0);
		twpObj.ResetToBeginning();
		twpObj.PlayForward();
		twpObj.duration = Random.Range(8f,13f);

		yield return new WaitForSeconds(twpObj.duration);
		change();
	}

}
