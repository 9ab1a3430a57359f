/*
 * Replays an alpha tween over and over, each time with a random duration from 0.1 to 2 seconds.
 */
using UnityEngine;
using System.Collections;

public class LightChange : MonoBehaviour {
	
	private TweenAlpha twaObj;	
	// Use this for initialization
	void Awake () {
		twaObj = gameObject.GetComponent<TweenAlpha>();
	}
	
	void Start () {
		change ();
	}
	
	private void change () {
		StartCoroutine ("waitForChange");
	}
	
	private IEnumerator waitForChange () {
		twaObj.ResetToBeginning();
		twaObj.PlayForward();
		twaObj.duration = Random.Range (0.1f,2f);
		// The wait is twice the duration, for example 1 second for a 0.5 second duration, before
		// the next round.
		float fInterval = twaObj.duration * 2f;
		yield return new WaitForSeconds(fInterval);
		change ();
	}

}
