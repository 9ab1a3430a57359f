/*
 * Drifts a fog sprite horizontally with its TweenPosition toward x=560 along a fixed random row.
 * Update watches for that end X, then rewinds the tween and picks a new row and duration. The
 * first pass starts at a random X, and later passes start from -500.
 */
using UnityEngine;

public class FogManager : MonoBehaviour {

    // TweenPosition の初期値
    float startPositionX;
    float startPositionY;
    float endPositionY;
    float fogSpeed;

    int iFogTurnNo;
    /// <summary>
    /// resetTween compares the position against this value for exact equality, so the tween's to.x
    /// must land exactly on it.
    /// </summary>
    float endPositionX = 560f;	// 2015/02/06 Update

    // Use this for initialization
    void Start () {
        creatNewtweenPosition();
    }
	
	// Update is called once per frame
	void Update () {
        resetTween();
    }
    //動く位置のランダム生成
    void creatNewtweenPosition(){
        iFogTurnNo = iFogTurnNo + 1;
		if(iFogTurnNo == 1){
			// The integer overload of Random.Range excludes the maximum, so the first start X
			// falls between -500 and 559.
			startPositionX = Random.Range(-500,560);
		}else{
			startPositionX = -500f;
		}
		startPositionY = Random.Range(-320,320);
        // Start and end Y are equal, so each pass moves purely horizontally.
        endPositionY = startPositionY;

        this.gameObject.GetComponent<TweenPosition>().from.x = startPositionX;
        this.gameObject.GetComponent<TweenPosition>().from.y = startPositionY;

        this.gameObject.GetComponent<TweenPosition>().to.x = endPositionX;
        this.gameObject.GetComponent<TweenPosition>().to.y = endPositionY;

    }
    //動く速さをランダム生成
    void creatNewSpeed() {
        // The integer overload gives whole-second durations from 5 to 69. The first pass keeps the
        // duration already set on the tween, because this runs only on a reset.
        fogSpeed = Random.Range(5,70);
        this.gameObject.GetComponent<TweenPosition>().duration = fogSpeed;
    }
    //終わったら初めの位置に戻し、別の位置/速さを格納
    void resetTween() {
		// 横スクロール時自分の位置が終了位置になったら
		if(this.gameObject.transform.localPosition.x == endPositionX) {
			this.gameObject.GetComponent<TweenPosition>().ResetToBeginning();   //□Tween開始前(Tween初期化)

			this.gameObject.GetComponent<TweenPosition>().enabled = true;   //□TweenActive 状態にする
		
			creatNewtweenPosition();    //□動く位置を別に格納
			creatNewSpeed();            //□速さを別に格納
		}
    }
}
