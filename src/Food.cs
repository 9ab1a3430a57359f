/*
 * Moves one food object around the play area and handles its tap reactions. Its entry in the
 * shared gcGame.listFoodAppear is looked up by iFoodNum through MyMethod.getFoodTargetNum on each
 * use rather than kept. While bMove is false, Update picks a random target and plays a one-shot
 * position tween to it; stopMove clears the flag so the next frame picks a fresh target. Update
 * also sets the sprite depth from the height every frame, and the tap methods switch between the
 * scale tween and roaming.
 */
using UnityEngine;
using MyLibrary;

public class Food : MonoBehaviour {

	private GameObject	goManager;
	private GameMng	gcGame;
	private PPMng		gcPP;
	[HideInInspector]	public
	int					iFoodNum;
	private int			iListNum;
	private bool		bMovingFlg;
	/// <summary>
	/// Passed with the start and end coordinates to MyMethod.getTwpDurationTime to set how long
	/// each tween lasts.
	/// </summary>
	private float		fMoveSpeed = 0.013f;	
	[SerializeField]	private
	float				fXPosMin;
	[SerializeField]	private
	float				fXPosMax;
	private float		fYPosMin;
	private float		fYPosMax;
	private bool		bMove;
	[HideInInspector]	public
	bool				bDepth=true;

	// Use this for initialization

	void Awake () {

	}

	void Start () {
		goManager = GameObject.FindGameObjectWithTag ("Manager");
		gcGame = goManager.GetComponent <GameMng> ();
		gcPP = goManager.GetComponent <PPMng> ();

		// If gcGame.bEndingEnd is already set at start, the collider is switched off, so the food
		// starts untappable.
		if (gcGame.bEndingEnd) gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = false;

	}
	
	// Update is called once per frame
	void Update () {
		if (!bMove) {
			bMove = true;
			float fXPos = Random.Range (fXPosMin, fXPosMax);
			// The target height lies between 100 units above the bottom wall and the top wall.
			fYPosMin = gcGame.goWallDown.transform.localPosition.y + 100;
			fYPosMax = gcGame.goWallTop.transform.localPosition.y;
			float fYPos = Random.Range(fYPosMin, fYPosMax);
			iListNum = MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum);
			gcGame.listFoodAppear[iListNum].twpObj.style = UITweener.Style.Once;
			gcGame.listFoodAppear[iListNum].twpObj.from = new Vector3(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x, gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, 0);
			gcGame.listFoodAppear[iListNum].twpObj.to = new Vector3(fXPos, fYPos, 0);
			// Heading right mirrors the object with a 180 degree Y turn; otherwise it faces its
			// default way.
			if (gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x < fXPos) {
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0, 180, 0);
			} else {
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0, 0, 0);
			}
			gcGame.listFoodAppear[iListNum].twpObj.duration = MyMethod.getTwpDurationTime(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x, fXPos, gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, fYPos, fMoveSpeed);
			// Rewinding first makes the tween start from the newly set from point.
			gcGame.listFoodAppear[iListNum].twpObj.ResetToBeginning();
			gcGame.listFoodAppear[iListNum].twpObj.Play();
		}

		if (bDepth) {
			iListNum = MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum);
			// 9999 means the entry is no longer in the list.
			if (iListNum != 9999) {
				// Depth is the negated height, so y = 120.4 gives depth -120 and y = -50 gives 50,
				// and lower food draws above higher food.
				gcGame.listFoodAppear[iListNum].uisObj.depth = Mathf.RoundToInt(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y * -1);
			}
		}

	}


	public void stopMove () {
		bMove = false;
	}

	public void setTapStart () {
		// Plays the sound and starts the scale tween, then stops the position tween and the
		// collider so the food stops moving and can't be tapped again.
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].goObj.GetComponent<AudioSource>().PlayOneShot(gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].goObj.GetComponent<AudioSource>().clip);
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.Play();
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twpObj.enabled = false;
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = false;

	}

	public void setTapReset () {
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.enabled = false;
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twpObj.enabled = true;
		gcGame.listFoodAppear[MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = true;
	}

	public void endTapScale () {
		iListNum = MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum);
		gcGame.listFoodAppear[iListNum].goObj.transform.localScale = Vector3.one;
	}

}
