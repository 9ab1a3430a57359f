/*
 * Drives the player character's behaviour on the play field by reading and writing shared state on
 * GameMng (character objects, state enum, food lists, level-up and ending flags) and PPMng
 * (current level). Start wires up the managers and begins either an idle bob (ending mode) or a
 * random wander; the end of each wander tween leads through setCharaObjTwpEnd to a short idle and
 * then another wander. Food requests are queued in listFoodEat, and bEat lets only one eat chain
 * run at a time. execFoodEatMove walks to the food, execFoodEat fires on arrival, and scFoodEat
 * consumes it, pays out money and experience, and either takes the next queued food or returns to
 * wandering.
 */
using UnityEngine;
using System.Collections;
using MyLibrary;
using EnumCharaState = MyLibrary.MyDataType.EnumCharaState;

public class CharaCtrl : MonoBehaviour {
	// 自動生成するオブジェクト
	GameObject goManager;//ゲームマネージャー
	GameMng gcGame;
	PPMng gcPP;
	// キャラの移動スピードをセット
	float fMoveSpeed = 0.0025f;
	/// <summary>
	/// Used instead of fMoveSpeed when more than one food is queued; fMoveSpeedFastItem overrides
	/// it when the item flag is also set.
	/// </summary>
	float fMoveSpeedFast = 0.001f;
	float fMoveSpeedFastItem = 0.0005f;
	[HideInInspector]
	public bool bEat;
	/// <summary>
	/// Index into listFoodAppear of the food being eaten, shared by execFoodEatMove, execFoodEat,
	/// scFoodEat and generateParticle.
	/// </summary>
	int iFoodListNum;	// 食べるものが重複するとエラーが発生する為それを防ぐ
	GameObject goTmp;
	// 食べるアニメ開始前にちょっと待つアレ
	float fEatActWaitTime1 = 0.5f;
	// 食べてるアニメ終了までちょっと待つアレ
	float fEatActWaitTime2 = 1.0f;

	//消えるとき
	void OnDestroy(){
		// Stops both name-started coroutines so neither can resume against the references cleared
		// below.
		stopCharaCoroutine();
		goManager = null;
		gcGame = null;
		gcPP = null;
		// キャラの移動スピードをリセット
		fMoveSpeed = 0.0f;
		fMoveSpeedFast = 0.0f;
		bEat = false;	// 重複して食べるものがいる時の為 2015/01/27 Update
		iFoodListNum = 0;
		fEatActWaitTime1 = 0.0f;
		// 食べてるアニメ終了までちょっと待つアレ
		fEatActWaitTime2 = 0.0f;
		goTmp = null;
	}

	//便宜的に生成されるオブジェクト
	void Start () {
		// 全体で異なる処理が必要なもの
		// 親Managerのインスタンスを取得
		goManager = GameObject.FindGameObjectWithTag("Manager");
		// ゲームマネージャーのインスタンスを取得
		gcGame = goManager.GetComponent<GameMng>();
		// プレイプロパティマネージャーのインスタンス
		gcPP = GameObject.FindGameObjectWithTag("PPManager").GetComponent<PPMng>();
		
		// 全体で共通の処理
		// キャラのプロパティをセットする
		gcGame.setCharaProperty(ref gcGame.S_ObjChara);
		// ストーリーLvの時のキャラチップをセット
		setStoryLvChara();
		// 初回キャラオートムーブ /* 2015/01/14 Update */
		if(gcGame.bEndingEnd){
			// In ending mode the character only bobs in place, and setCharaAutoMove would return
			// early anyway.
			setCharaIdol();
		}else{
			// 通常処理
			setCharaAutoMove();
		}
	}
	/** 関数 **/
	// ストーリーLvの時のキャラチップ差し替え
	private void setStoryLvChara(){
		// Levels 1–2 and any unlisted level use the chara01 art; levels 3–7 use chara02.
		// setCharaIdol repeats this choice for the still frame.
		switch(gcPP.iNowlv){
		case 1:
		case 2:
			// 画像切替
			gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara01_00";
			// プレフィックスも変更
			gcGame.S_ObjChara.uisaObjImgChara.namePrefix = "chara01_Move";
			break;
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			// 画像切替
			gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara02_00";
			// プレフィックスも変更
			gcGame.S_ObjChara.uisaObjImgChara.namePrefix = "chara02_Move";
			break;
		default:
			// 画像切替
			gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara01_00";
			// プレフィックスも変更
			gcGame.S_ObjChara.uisaObjImgChara.namePrefix = "chara01_Move";
			break;
		}
	}
	// 毎フレーム実行
	void Update(){
		// Skipped entirely in ending mode; during a level-up it keeps stopping the coroutines each
		// frame so no eat or wander step resumes.
		if(!gcGame.bEndingEnd){
			if(gcGame.bLvUp){
				// While eating, execFoodEat pins depth at 9998, so the Eat and MoveEat states are
				// excluded here to keep that value from being overwritten.
				stopCharaCoroutine();
			}else if(gcGame.E_CharaState != EnumCharaState.Eat && gcGame.E_CharaState != EnumCharaState.MoveEat){
				// Y座標に応じて表示順を変える
				gcGame.S_ObjChara.uisObjImgChara.depth = Mathf.RoundToInt(gcGame.S_ObjChara.goObj.transform.localPosition.y * -1f);
			}
		}
	}
	// キャラ自動移動を繰り返す
	public void setCharaAutoMove(){
		// The per-level table is indexed with iNowlv-1, so level 1 reads arrS_CPDT[0]; iNowlv must
		// be at least 1 here.
		if(gcGame.bEndingEnd){ return; }	// 動物図鑑の時は何もしない
		// A running eat chain owns the movement tween, so wandering is refused until scFoodEat
		// clears bEat.
		if(gcGame.bLvUp || bEat){ return; }
		stopCharaIdol();
		gcGame.E_CharaState = EnumCharaState.Move;/* 2015/01/14 Update */
		// 行き先をランダムに作成
		//移動範囲がある為 UIRoot 真ん中の位置からで判定
		float fSetXpos = Random.Range(gcGame.arrS_CPDT[gcPP.iNowlv-1].fXposMin,gcGame.arrS_CPDT[gcPP.iNowlv-1].fXposMax);
		// The lower Y bound is pushed down by the pivot difference, so with fYposMin 100 and
		// fYPosPivotDiff 30 the target Y is drawn from 70 up to fYposMax.
		float fSetYmin = gcGame.arrS_CPDT[gcPP.iNowlv-1].fYposMin - gcGame.arrS_CPDT[gcPP.iNowlv-1].fYPosPivotDiff;
		float fSetYmax = gcGame.arrS_CPDT[gcPP.iNowlv-1].fYposMax;
		float fSetYpos = Random.Range(fSetYmin,fSetYmax);
		// twpオブジェクトのプロパティセット
		gcGame.S_ObjChara.twpObj.style = UITweener.Style.Once;	// style setting
		// set from
		gcGame.S_ObjChara.twpObj.from = new Vector3(gcGame.S_ObjChara.goObj.transform.localPosition.x,
		                                            gcGame.S_ObjChara.goObj.transform.localPosition.y,
		                                            0f);
		// set to
		gcGame.S_ObjChara.twpObj.to = new Vector3(fSetXpos,fSetYpos,0f);
		// 進行方向に顔を向ける
		if(gcGame.S_ObjChara.goObj.transform.localPosition.x < fSetXpos){
			// A 180° Y rotation mirrors the sprite to face right; zero rotation is the left-facing
			// default. ctrlSerifObj reads this rotation back to place the speech bubble.
			MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,new Vector3(0f,180f,0f));//右
		}else{
			MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,Vector3.zero);//左
		}
		// 速さセット
		gcGame.S_ObjChara.twpObj.duration = MyMethod.getTwpDurationTime(gcGame.S_ObjChara.goObj.transform.localPosition.x,
		                                                          fSetXpos,
		                                                  gcGame.S_ObjChara.goObj.transform.localPosition.y,
		                                                        fSetYpos,fMoveSpeed);
		// Rewinds the tween so Play starts from the new from value rather than the previous
		// target.
		gcGame.S_ObjChara.twpObj.ResetToBeginning();
		// UI-SpriteAnimation を Enable にする場合
		if(gcGame.S_ObjChara.uisaObjImgChara){
			gcGame.S_ObjChara.uisaObjImgChara.enabled = true;
		}
		// 動かす
		gcGame.S_ObjChara.twpObj.Play();
	}
	// キャラオブジェキャラTween終了時実行関数
	public void setCharaObjTwpEnd(){
		// Called when a wander ends, and directly by scFoodEat after a meal.
		if(!gcGame.bEndingEnd){
			if(!gcGame.bLvUp){
				// The empty branch is intentional: a finish while idling, in Idol or in Serif
				// does nothing. Any other state starts the idle motion, then after 2 seconds the
				// next wander.
				if(gcGame.E_CharaState == EnumCharaState.Idoling 
				   || gcGame.E_CharaState == EnumCharaState.Idol 
				   || gcGame.E_CharaState == EnumCharaState.Serif){}else{
					setCharaIdol();
					StartCoroutine("scSetCharaIdolingEnd");
				}
			}
		}
	}

	/// <summary>
	/// Sets the state to Idol first so that setCharaObjTwpEnd, if it fires again, treats the
	/// character as idle and does not stack another idle cycle.
	/// </summary>
	IEnumerator scSetCharaIdolingEnd(){
		yield return new WaitForSeconds(2.0f);	// タイミング調整
		gcGame.E_CharaState = EnumCharaState.Idol;/* 2015/01/14 Update */
		setCharaAutoMove();
		yield break;
	}
	// キャラ待機モーション開始(サイン波使用)
	public void setCharaIdol(){
		// Normally blocked during a level-up, but ending mode bypasses that check so the idle bob
		// still starts there.
		if(!gcGame.bLvUp || gcGame.bEndingEnd){

			// 動いていたものは止める
			if(gcGame.S_ObjChara.uisaObjImgChara){
				gcGame.S_ObjChara.uisaObjImgChara.enabled = false;
			}
			// セリフオブジェクト非表示
			if(gcGame.S_ObjChara.goObjImgSerif.activeInHierarchy){
				gcGame.S_ObjChara.goObjImgSerif.SetActive(false);
			}
			// ストーリーLvの時のキャラチップ差し替え
			switch(gcPP.iNowlv){
			case 1:
			case 2:
				// 画像切替
				gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara01_00";
				break;
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
				// 画像切替
				gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara02_00";
				break;
			default:
				// 画像切替
				gcGame.S_ObjChara.uisObjImgChara.spriteName = "chara01_00";
				break;
			}

			// 通常時のキャラ状態
			gcGame.E_CharaState = EnumCharaState.Idoling;
			setUpDownAct();
		}
	}
	/// <summary>
	/// Bobs the inner sprite between local Y 0 and 10 while the outer object stays put;
	/// stopCharaIdol undoes this.
	/// </summary>
	public void setUpDownAct(){
		if(!gcGame.bLvUp){
			// twpオブジェクトのプロパティセット
			// set from
			gcGame.S_ObjChara.twpObjImgChara.from = Vector3.zero;
			// set to
			gcGame.S_ObjChara.twpObjImgChara.to = new Vector3(0f,10f,0f);
			gcGame.S_ObjChara.twpObjImgChara.PlayForward();
		}
	}
	// キャラ待機モーション停止
	public void stopCharaIdol(){
		if(!gcGame.bEndingEnd){
			if(!gcGame.bLvUp){
				// Disabling the bob tween and snapping the sprite back to zero keeps the next walk
				// from starting with a vertical offset.
				gcGame.S_ObjChara.twpObjImgChara.enabled = false;
				gcGame.S_ObjChara.goObjImgChara.transform.localPosition = Vector3.zero;
			}	
		}
	}
	// フードを食べに行くぞ!
	public void setFoodEatMove(string[] strArrArg){
		if(gcGame.bEndingEnd){ return; }
		if(!gcGame.bLvUp){
			// フードを食べるのリストに格納
			gcGame.listFoodEat.Add(strArrArg[0]);
			if(bEat){ return; }
			bEat = true;
			execFoodEatMove(strArrArg);	// フード食べる時間のキャラ移動処理
		}
	}
	// フードを食べる時間のキャラ移動処理
	public void execFoodEatMove(string[] strArrArg){
		if(gcGame.bEndingEnd){ return; }
		if(!gcGame.bLvUp){
			// Cancels a pending idle-to-wander coroutine so it cannot call setCharaAutoMove in the
			// middle of the walk to food.
			stopCharaCoroutineEat();		// 停止しているコルーチンを止める
			stopCharaIdol();				// キャラ待機モーション停止
			gcGame.E_CharaState = EnumCharaState.MoveEat;/* 2015/01/14 Update */
			
			// 食べるフードの番号を探す
			iFoodListNum = MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,int.Parse(strArrArg[0]));
			
			
			// オブジェクト座標
			float fTargetXpos = gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition.x;
			// アルバムからの差分
			if(0 < fTargetXpos){
				// The character stops short of the food on the centre side: a food at x=200 with
				// fXPosEatDiff 50 is approached at x=150, and one at x=-200 at x=-150.
				fTargetXpos -= gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosEatDiff;
			}else{
				fTargetXpos += gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosEatDiff;
			}
			// オブジェクト座標
			float fTargetYpos = gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition.y;
			
			// 進行方向に顔を向ける
			if(gcGame.S_ObjChara.goObj.transform.localPosition.x < fTargetXpos){
				MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,new Vector3(0f,180f,0f));//右
			}else{
				MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,Vector3.zero);//左
			}
			// 同時に食べてしまうとき速いスピードに設定
			float speed = fMoveSpeed;
			if(1 < gcGame.listFoodEat.Count){
				speed = fMoveSpeedFast;
				if(gcGame.bItemUseFlg){
					speed = fMoveSpeedFastItem;
				}
			}
			// twpオブジェクトのプロパティセット
			gcGame.S_ObjChara.twpObj.style = UITweener.Style.Once;	// style setting
			// set from
			gcGame.S_ObjChara.twpObj.from = new Vector3(gcGame.S_ObjChara.goObj.transform.localPosition.x,
			                                            gcGame.S_ObjChara.goObj.transform.localPosition.y,
			                                            0f);
			// set to
			gcGame.S_ObjChara.twpObj.to = new Vector3(fTargetXpos,fTargetYpos,0f);
			// 速さセット
			gcGame.S_ObjChara.twpObj.duration = MyMethod.getTwpDurationTime(gcGame.S_ObjChara.goObj.transform.localPosition.x,
			                                                           fTargetXpos,
			                                                           gcGame.S_ObjChara.goObj.transform.localPosition.y,
			                                                           fTargetYpos,speed);
			// The tween is disabled, rewound and restarted so that a walk already in progress is
			// replaced by this new path.
			gcGame.S_ObjChara.twpObj.enabled = false;
			gcGame.S_ObjChara.twpObj.ResetToBeginning();
			gcGame.S_ObjChara.twpObj.PlayForward();
			gcGame.S_ObjChara.twpObj.enabled = true;
			gcGame.S_ObjChara.uisaObjImgChara.ResetToBeginning();
			gcGame.S_ObjChara.uisaObjImgChara.enabled = true;
			
			// Set replaces the tween's finish callbacks, so this walk ends in execFoodEat instead
			// of setCharaObjTwpEnd; scFoodEat puts setCharaObjTwpEnd back after the meal.
			EventDelegate.Set(gcGame.S_ObjChara.twpObj.onFinished,execFoodEat);
		}
	}

	public void execFoodEat(){
		if(gcGame.bEndingEnd){ return; }
		if(!gcGame.bLvUp){
			gcGame.setOneShot("food");
			// 特別状態管理
			gcGame.E_CharaState = EnumCharaState.Eat;/* 2015/01/14 Update */
			// 進行方向に顔を向ける
			if(gcGame.S_ObjChara.goObj.transform.localPosition.x < gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition.x){
				MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,new Vector3(0f,180f,0f));//右
			}else{
				MyMethod.setLocalRotate(ref gcGame.S_ObjChara.goObjImgChara,Vector3.zero);//左
			}

			// 特別アニメ処理
			gcGame.S_ObjChara.uisaObjImgChara.enabled = false;
			// 食べられるフードを一時的にキャラの上に表示
			gcGame.S_ObjChara.uisObjImgChara.depth = 9998;	// 最大数はコイン演出の差し替え用
			// Depth 9999 for the food against 9998 for the character draws the food in front while
			// it is being eaten.
			gcGame.listFoodAppear[iFoodListNum].foodscriptObj.bDepth = false;
			gcGame.listFoodAppear[iFoodListNum].uisObj.depth = 9999;
			// 同時に食べてしまうとき待機時間を短くする(２個以上食べる時)
			if(1 < gcGame.listFoodEat.Count){
				// These shorter waits last until the queue empties; scFoodEat sets them back to 0.5
				// and 1.0 seconds then.
				fEatActWaitTime1 = 0.2f;
				fEatActWaitTime2 = 0.5f;
			}
			// Started by name so that stopCharaCoroutine can cancel it by the same name.
			StartCoroutine("scFoodEat");
		}
	}

	IEnumerator scFoodEat(){
		// アニメーション開始をちょっと待つ
		yield return new WaitForSeconds(fEatActWaitTime1);/* 2015/02/04 Update */
		/* 食べるオブジェクト非表示 */
		int iFoodTypeTmp = gcGame.listFoodAppear[iFoodListNum].iFoodType;
		gcGame.listFoodAppear[iFoodListNum].uisObj.enabled = false;
		// 食べる動作差し替え
		switch(gcPP.iNowlv){
		case 1:
		case 2:
			gcGame.S_ObjChara.uisObjImgChara.spriteName 
				= "chara01_Food" + gcGame.listFoodAppear[iFoodListNum].iFoodType.ToString();
			break;
		case 3:
		case 4:
		case 5:
		case 6:
		case 7:
			gcGame.S_ObjChara.uisObjImgChara.spriteName 
				= "chara02_Food" + gcGame.listFoodAppear[iFoodListNum].iFoodType.ToString();
			break;
		default:
			gcGame.S_ObjChara.uisObjImgChara.spriteName 
				= "chara02_Food" + gcGame.listFoodAppear[iFoodListNum].iFoodType.ToString();
			break;
		}
		// セリフ表示
		ctrlSerifObj(iFoodTypeTmp);
		// パーティクル生成
		generateParticle();
		// 食べるのをちょっと待つ
		yield return new WaitForSeconds(fEatActWaitTime2);/* 2015/02/04 Update */
		// PPに図鑑番号格納
		gcPP.setPPDelFoodAppearNum(gcGame.listFoodAppear[iFoodListNum].iFoodType);
		// フードを食べるのリストから先頭のを削除する
		if(0 < gcGame.listFoodEat.Count){
			// The head is removed only if it matches this food's iNum, so a queue whose head names
			// another food is left as it is.
			if(gcGame.listFoodEat[0] == gcGame.listFoodAppear[iFoodListNum].iNum.ToString()){
				gcGame.listFoodEat.RemoveAt(0);
			}
		}

		// 食べたのでお金を生成
		gcGame.createMoney(gcGame.listFoodAppear[iFoodListNum].iFoodType
		                ,gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition);

		// 食べたので破棄っす
		Destroy(gcGame.listFoodAppear[iFoodListNum].goObj);
		// The slot is overwritten and then removed, so the indices of later foods shift down by
		// one.
		gcGame.listFoodAppear[iFoodListNum] = new MyDataType.ObjFoodType();
		gcGame.listFoodAppear.RemoveAt(iFoodListNum);

		// メモリ解放
		Resources.UnloadUnusedAssets();
		
		// キャラアニメーション終了後関数を設定
		EventDelegate.Set(gcGame.S_ObjChara.twpObj.onFinished,setCharaObjTwpEnd);
		// キャラアニメーション終了後関数を実行
		if(!gcGame.bLvUp){
			// This starts the idle and the 2-second wander coroutine. If more food is queued,
			// execFoodEatMove below cancels that coroutine at once.
			setCharaObjTwpEnd();
		}

		// Runs even when the check above found a level-up, so the experience for this food is
		// always added.
		gcGame.addExp(iFoodTypeTmp);
		if(!gcGame.bLvUp){
			// おかわりモーション～ 2015/01/18 Update 「gcGame.bLvUp == false」追記
			if(0 < gcGame.listFoodEat.Count && (gcGame.listFoodEat[0] != string.Empty && gcGame.listFoodEat[0] != null)){
				// Eats the next queued food while bEat stays true. When the queue is empty, bEat
				// and the wait times are reset instead.
				execFoodEatMove(new string[1]{gcGame.listFoodEat[0]});
			}else{
				bEat = false;
				fEatActWaitTime1 = 0.5f;
				fEatActWaitTime2 = 1.0f;
			}
		}
	}
	/** サブ **/
	/*********************************************************************************************
	 * セリフ
	 *********************************************************************************************/
	private void ctrlSerifObj(int iFoodType){
		// セリフ生成
		string sSerif;
		float fRnd = Random.value;
		// オブジェクトの向いている方に決定 2015/01/11 Update
		if(gcGame.S_ObjChara.goObjImgChara.transform.localRotation.y == 0.0f){
			gcGame.S_ObjChara.goObjImgSerif.transform.localPosition = new Vector3(-33.3f,130f,0f);	// 左
		}else{
			gcGame.S_ObjChara.goObjImgSerif.transform.localPosition = new Vector3(50f,130f,0f);		// 右
		}
		// 食べるフードごとのセリフ
		switch(iFoodType){
		// Each food type picks one of two bubble sprites, and fRnd at or below 0.5 selects the
		// first, so each has about an even chance.
		case 1: // モブ男
			if(fRnd <= 0.5f){
				sSerif = "comment_mob1_1";
			}else{
				sSerif = "comment_mob1_2";
			}
			break;
		case 2: // モブ女
			if(fRnd <= 0.5f){
				sSerif = "comment_mob2_1";
			}else{
				sSerif = "comment_mob2_2";
			}
			break;
		case 3: // モブ女２
			if(fRnd <= 0.5f){
				sSerif = "comment_mob2_1";	// まだ差し替えない（SD版くらいしかないので）2015/01/05 Update
			}else{
				sSerif = "comment_mob2_2";
			}
			break;
		case 4: // 男の子
			if(fRnd <= 0.5f){
				sSerif = "comment_boy_1";
			}else{
				sSerif = "comment_boy_2";
			}
			break;
		case 5: // 男の子２
			if(fRnd <= 0.5f){
				sSerif = "comment_boy_1";		// まだ差し替えない（SD版くらいしかないので）2015/01/05 Update
			}else{
				sSerif = "comment_boy_2";
			}
			break;
		case 6: // ハンター
			if(fRnd <= 0.5f){
				sSerif = "comment_Hunter_1";
			}else{
				sSerif = "comment_Hunter_2";
			}
			break;
		case 7: // ハンター２
			if(fRnd <= 0.5f){
				sSerif = "comment_Hunter_1";	// まだ差し替えない（SD版くらいしかないので）2015/01/05 Update
			}else{
				sSerif = "comment_Hunter_2";
			}
			break;
		case 8: // ウルフ
			if(fRnd <= 0.5f){
				sSerif = "comment_wolf_1";
			}else{
				sSerif = "comment_wolf_2";
			}
			break;
		case 9: // ウルフ２
			if(fRnd <= 0.5f){
				sSerif = "comment_wolf_1";		// まだ差し替えない（SD版くらいしかないので）2015/01/05 Update
			}else{
				sSerif = "comment_wolf_2";
			}
			break;
		case 10: // (ファンタジー要素なし)
			if(fRnd <= 0.5f){
				sSerif = "comment_mob1_1";
			}else{
				sSerif = "comment_mob1_2";
			}
			break;
		case 11: // ハム
		case 12: // ハムのしっぽ
			// 丸められているので上書き 2015/01/13 Update
			if(gcGame.S_ObjChara.goObjImgChara.transform.localRotation.y == 1.0f){
				gcGame.S_ObjChara.goObjImgSerif.transform.localPosition = new Vector3(-33.3f,130f,0f);	// 左
			}else{
				gcGame.S_ObjChara.goObjImgSerif.transform.localPosition = new Vector3(50f,130f,0f);		// 右
			}
			if(fRnd <= 0.5f){
				sSerif = "comment_hamu1_1";
			}else{
				sSerif = "comment_hamu1_2";
			}
			break;
		default:
			if(fRnd <= 0.5f){
				sSerif = "comment_mob1_1";
			}else{
				sSerif = "comment_mob1_2";
			}
			break;
		}
		gcGame.S_ObjChara.uisObjImgSerif.spriteName = sSerif;
		gcGame.S_ObjChara.goObjImgSerif.SetActive(true);
	}
	// 停止しているコルーチンを止める
	public void stopCharaCoroutine(){
		// String-based StopCoroutine affects only coroutines started by name, which is how both of
		// these are started.
		StopCoroutine("scSetCharaIdolingEnd");// キャラモーション終了後メッセージ
		StopCoroutine("scFoodEat");	// フード食べる時間
	}
	/// <summary>
	/// Leaves scFoodEat running, because execFoodEatMove is itself called from inside scFoodEat.
	/// </summary>
	public void stopCharaCoroutineEat(){
		StopCoroutine("scSetCharaIdolingEnd");// キャラモーション終了後メッセージ
	}

	// 2015/02/04 Update パーティクルの名前重複を防ぐため生成するオブジェクトを削除処理を消去
	private void generateParticle(){
		// No particle is spawned while the popup flag is set.
		if(!gcGame.bPopUpFlg){
			// 表示するオブジェクトの生成
			GameObject goNew = Instantiate(gcGame.goAttackParticle);
			
			// オブジェクト座標
			float fTargetXpos = gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition.x;
			// アルバムからの差分
			if(0 < fTargetXpos){
				// パーティクル位置個別指定差分
				if(gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosParticleDiff == 0){
					// A non-zero fXPosParticleDiff overrides the eat offset for the particle. The
					// same rule applies on Y, where the chosen offset is always added.
					fTargetXpos -= gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosEatDiff;
				}else{
					fTargetXpos -= gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosParticleDiff;
				}
			}else{
				// パーティクル位置個別指定差分
				if(gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosParticleDiff == 0){
					fTargetXpos += gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosEatDiff;
				}else{
					fTargetXpos += gcGame.arrS_CPDT[gcPP.iNowlv-1].fXPosParticleDiff;
				}
			}
			// オブジェクト座標
			float fTargetYpos = gcGame.listFoodAppear[iFoodListNum].goObj.transform.localPosition.y;
			// パーティクル位置個別指定差分
			if(gcGame.arrS_CPDT[gcPP.iNowlv-1].fYPosParticleDiff == 0){
				fTargetYpos += gcGame.arrS_CPDT[gcPP.iNowlv-1].fYPosEatDiff;
			}else{
				fTargetYpos += gcGame.arrS_CPDT[gcPP.iNowlv-1].fYPosParticleDiff;
			}

			// 親の設定、トランスフォームの設定
			MyMethod.setParrent(ref goNew,ref gcGame.goPanel2,Vector3.one
			                              ,new Vector3(fTargetXpos,fTargetYpos,1f));
			
			// 生成したオブジェクトをアクティブに
			goNew.SetActive(true);
			
			ParticleSystem part = goNew.GetComponent<ParticleSystem> ();
			if (part != null)
			{ 
				// Only looping systems get the CFX_AutoStopLoopedEffect and
				// CFX_AutoDestructShuriken components; non-looping ones are left as spawned.
				if (part.loop)
				{
					goNew.AddComponent<CFX_AutoStopLoopedEffect> ();
					goNew.AddComponent<CFX_AutoDestructShuriken> ();
				}
			}
		}
	}
}
