/*
 * Advances the help screen one page per call, using the page index carried in the next button's
 * arguments.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	private GameObject	goMng;
	private GameMng		gcGame;


	// Use this for initialization

	void Awake () {
		goMng = GameObject.FindGameObjectWithTag ("Manager");
		gcGame = goMng.GetComponent <GameMng> ();
	}
	
	public void setHelpNext (string[] strArrArg) {
		
		gcGame.setOneShot ("button");
		int iTemp = int.Parse (strArrArg [0]);
		
		gcGame.S_Help.goNext.transform.localScale = Vector3.one;
		gcGame.S_Help.uisContents.spriteName = "help" + (iTemp+1).ToString();
		
		// With iMaxHelpNum 3, argument "1" shows help2 and passes "2" on; argument "2" shows help3
		// and swaps Next for Close.
		if (gcGame.iMaxHelpNum <= (iTemp+1)) {
			gcGame.S_Help.goNext.SetActive (false);
			gcGame.S_Help.goClose.SetActive (true);
		} else {
			gcGame.S_Help.bmNext.strArrArg = new string[1]{(iTemp+1).ToString()};
		}
		
	}

	public void releaseMemory () {
		goMng = null;
		gcGame = null;
	}
	
}
