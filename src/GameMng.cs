/*
 * Runs the Main scene's game: it keeps three foods on the panel, refilling a missing one after 3
 * s, and handles a food tap by starting that food's tap and sending the character to it. Awake
 * gathers the save manager, the per-level character bounds and the help popup; Start puts out the
 * first foods; Update watches the food list. Exp from each eaten food is saved through PPMng, and
 * once a level's need is reached it saves the level-up or the ending and reloads the scene 2 s
 * later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MyLibrary;
using EnumCharaState = MyLibrary.MyDataType.EnumCharaState;

/// <summary>
/// The game manager on the object tagged "Manager": the character and food lists, the help
/// popup, sounds, coins and exp. Its fields are public because the scripts pass them by ref.
/// </summary>
public class GameMng : MonoBehaviour {
	public MyDataType.ObjCharaType S_ObjChara;
	public MyDataType.ObjPopUpHelp S_Help;
	public MyDataType.CharaPosDataType[] arrS_CPDT;	// ストーリーLv1～7
	public List<MyDataType.ObjFoodType> listFoodAppear = new List<MyDataType.ObjFoodType>();
	public List<string> listFoodEat = new List<string>();	// 食べに行くフードの番号
	public EnumCharaState E_CharaState;
	public bool bEndingEnd;
	public bool bLvUp;
	public bool bItemUseFlg;
	public bool bPopUpFlg;
	// シーンでセットするもの
	public GameObject goPanel2;
	public GameObject goWallTop;
	public GameObject goWallDown;
	public GameObject goAttackParticle;
	public GameObject goCoinParticle;
	public int iMaxHelpNum;

	PPMng gcPP;
	int iFoodNum;	// 最後に出したフードの番号
	bool bFoodWait;	// フード補充待ち
	/// <summary>
	/// Start fills the list up to this count at once, and Update refills it back to this count.
	/// </summary>
	int iFoodAppearMax = 3;
	float fFoodAppearTime = 3.0f;
	float fLvUpWaitTime = 2.0f;
	// フードタイプ1～12ごとの経験値とコイン数
	int[] iArrFoodExp = {1,1,1,1,1,1,1,1,1,1,1,1};
	int[] iArrFoodMoney = {1,1,1,1,1,1,1,1,1,1,1,1};
	// ストーリーLv1～7ごとの必要経験値
	int[] iArrLvExp = {3,3,3,3,3,3,3};

	/// <summary>
	/// The PPManager-tagged object and PopUpHelp with its Contents, Next and Close children must
	/// exist by now; if one is missing, the lookup returns null and the next access throws.
	/// </summary>
	void Awake () {
		gcPP = GameObject.FindGameObjectWithTag("PPManager").GetComponent<PPMng>();
		bEndingEnd = gcPP.bEnding;
		// ストーリーLvごとのキャラ位置データ
		arrS_CPDT = new MyDataType.CharaPosDataType[iArrLvExp.Length];
		// Every level gets the same bounds, the same eat offset of 80 and the same level-up spot
		// (0, -100).
		for(int i = 0; i < arrS_CPDT.Length; i++){
			arrS_CPDT[i].fXposMin = -400f;
			arrS_CPDT[i].fXposMax = 400f;
			arrS_CPDT[i].fYposMin = -200f;
			arrS_CPDT[i].fYposMax = 100f;
			arrS_CPDT[i].fXPosEatDiff = 80f;
			arrS_CPDT[i].v3LvUpPos = new Vector3(0f,-100f,0f);
		}
		// ヘルプポップアップ
		S_Help.goObj = GameObject.Find("PopUpHelp");
		S_Help.goContents = S_Help.goObj.transform.Find("Contents").gameObject;
		S_Help.uisContents = S_Help.goContents.GetComponent<UISprite>();
		S_Help.goNext = S_Help.goObj.transform.Find("Next").gameObject;
		S_Help.bmNext = S_Help.goNext.GetComponent<BtnMng>();
		S_Help.goClose = S_Help.goObj.transform.Find("Close").gameObject;
		// The flag follows whether the popup is open when the scene loads.
		bPopUpFlg = S_Help.goObj.activeSelf;
	}

	void Start () {
		for(int i = 0; i < iFoodAppearMax; i++){
			appearFood();
		}
	}

	void Update () {
		// 食べられたフードは少し待ってから補充
		if(listFoodAppear.Count < iFoodAppearMax && !bFoodWait){
			// Setting the flag before the coroutine stops Update from starting a second refill
			// while one waits, so one food comes every 3 s even when two are missing.
			bFoodWait = true;
			StartCoroutine("scFoodAppear");
		}
	}

	IEnumerator scFoodAppear () {
		yield return new WaitForSeconds(fFoodAppearTime);
		appearFood();
		bFoodWait = false;
	}

	// 次の番号のフードをランダムなタイプで壁の間に出す
	private void appearFood () {
		// The number only grows, so no two foods in a scene share a number.
		iFoodNum++;
		// The upper bound is exclusive, so the type is 1 to 12, one per Food prefab.
		int iFoodType = Random.Range(1,13);
		MyMethod.addListLastFood(ref listFoodAppear,iFoodNum,iFoodType,"Prefabs/Food" + iFoodType.ToString());
		// With the walls at y -320 and 200, a food's y falls between -220 and 200, and its x falls
		// between -400 and 400.
		MyMethod.setParrent(ref listFoodAppear,ref goPanel2,Vector3.one,
		                    new Vector3(Random.Range(-400f,400f),
		                                Random.Range(goWallDown.transform.localPosition.y + 100f,goWallTop.transform.localPosition.y),
		                                0f));
	}

	// キャラのプロパティをセットする
	public void setCharaProperty (ref MyDataType.ObjCharaType S_Chara) {
		S_Chara.goObj = GameObject.FindGameObjectWithTag("Chara");
		S_Chara.CharaScript = S_Chara.goObj.GetComponent<CharaCtrl>();
		S_Chara.twpObj = S_Chara.goObj.GetComponent<TweenPosition>();
		S_Chara.goObjImgChara = S_Chara.goObj.transform.Find("ImgChara").gameObject;
		S_Chara.twpObjImgChara = S_Chara.goObjImgChara.GetComponent<TweenPosition>();
		S_Chara.uisObjImgChara = S_Chara.goObjImgChara.GetComponent<UISprite>();
		S_Chara.uisaObjImgChara = S_Chara.goObjImgChara.GetComponent<UISpriteAnimation>();
		S_Chara.goObjImgSerif = S_Chara.goObj.transform.Find("ImgSerif").gameObject;
		S_Chara.uisObjImgSerif = S_Chara.goObjImgSerif.GetComponent<UISprite>();
	}

	// フードのボタンから: strArrArg[0] はフードの番号
	public void setFoodEat (string[] strArrArg) {
		listFoodAppear[MyMethod.getFoodTargetNum(ref listFoodAppear,int.Parse(strArrArg[0]))].foodscriptObj.setTapStart();
		S_ObjChara.CharaScript.setFoodEatMove(strArrArg);
	}

	public void setOneShot (string strName) {
		gameObject.GetComponent<AudioSource>().PlayOneShot(Resources.Load("Sounds/" + strName) as AudioClip);
	}

	public void getCoinSound () {
		setOneShot("coin_get");
	}

	public void createMoney (int iFoodType, Vector3 v3Pos) {
		// Food types are 1-based, so type 1 reads index 0; every entry is 1, so each food gives
		// one coin.
		for(int i = 0; i < iArrFoodMoney[iFoodType-1]; i++){
			GameObject goMoney = MyMethod.setInstantiate("Prefabs/Money");
			MyMethod.setParrent(ref goMoney,ref goPanel2,Vector3.one,v3Pos);
		}
	}

	/// <summary>
	/// Adds the food's exp; at the level's need the next level (or, after level 7, the ending) is
	/// saved and the scene is loaded again, so that it opens with the new level.
	/// </summary>
	public void addExp (int iFoodType) {
		// Example: with level 1 needing 3 exp and each food giving 1, the third food eaten reaches
		// the need.
		gcPP.setPPExp(gcPP.iExp + iArrFoodExp[iFoodType-1]);
		if(gcPP.iExp < iArrLvExp[gcPP.iNowlv-1]){ return; }
		bLvUp = true;
		S_ObjChara.goObj.transform.localPosition = arrS_CPDT[gcPP.iNowlv-1].v3LvUpPos;
		// Levels 1 to 6 move on to the next level; at level 7, the last entry, the ending is saved
		// instead.
		if(gcPP.iNowlv < arrS_CPDT.Length){
			gcPP.setPPLvUp();
		}else{
			gcPP.setPPEnding();
		}
		StartCoroutine("scLvUp");
	}

	IEnumerator scLvUp () {
		yield return new WaitForSeconds(fLvUpWaitTime);
		// Loading the same scene again rebuilds every object, so Awake reads the new level and
		// ending flag from PPMng.
		Application.LoadLevel(Application.loadedLevelName);
	}

	// ヘルプの閉じるボタンから
	public void setHelpClose () {
		setOneShot("button");
		// bPopUpFlg is cleared together with the popup so that both stay in step.
		S_Help.goObj.SetActive(false);
		bPopUpFlg = false;
	}
}
