/*
 * Animates a sprite through three frames in the order 1-2-3-2-1 at 0.2 second steps, then rests 2
 * to 4 seconds and starts again.
 */
using UnityEngine;
using System.Collections;

public class LeafChange : MonoBehaviour {
	
	private UISprite uisObj;
	// Use this for initialization
	void Awake () {
		uisObj = gameObject.GetComponent<UISprite>();
	}
	
	void Start () {
		change ();
	}

	private void change () {
		StartCoroutine ("waitForChange");
	}

	private IEnumerator waitForChange () {

		uisObj.spriteName = "bg05_11_yanagi1";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg05_11_yanagi2";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg05_11_yanagi3";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg05_11_yanagi2";
		yield return new WaitForSeconds(0.2f);
		uisObj.spriteName = "bg05_11_yanagi1";

		float fInterval = Random.Range(2f,4f);
		yield return new WaitForSeconds(fInterval);
		// Calling change starts a new coroutine as this one ends, so the cycle repeats
		// indefinitely.
		change ();
	}

}
