/*
 * Nested structs hold cached references to NGUI widgets, tweens, button managers and game objects
 * for characters, food items, popups, the footer and the header, plus two enums for button targets
 * and character states. The enclosing MonoBehaviour declares no members of its own, so other code
 * reaches these types as MyDataType.X. Each constructor fills every field of one kind from a
 * single argument, and callers then overwrite individual fields. MyMethod.addListLastFood builds
 * an ObjFoodType this way and wires its BtnMng using EnumBtnTarget.
 */
using UnityEngine;

namespace MyLibrary{
/// <summary>
/// Nothing in the shown code creates or attaches this component; it is used only as a container for
/// the nested types.
/// </summary>
public class MyDataType : MonoBehaviour {

    /// <summary>
    /// オブジェクトリスト型
    /// </summary>
    public struct ObjCharaType
    {
        /// <summary>
        /// Each field holds a reference, so a copy of this struct still points at the same
        /// character objects and components.
        /// </summary>
        public CharaCtrl CharaScript;//制御スクリプト
        public GameObject goObj;//ゲームオブジェクト
        public TweenPosition twpObj;//取得したTweenPositionコンポーネント
        public GameObject goObjImgChara;//キャラにタッチした時に表示するキャラの立ち絵
        public TweenPosition twpObjImgChara;//キャラにタッチした時に表示するキャラの立ち絵のポジション
        public UISprite uisObjImgChara;//キャラにタッチした時に表示するキャラの立ち絵のUISpriteコンポーネント
        public UISpriteAnimation uisaObjImgChara;//キャラにタッチした時に表示するキャラの立ち絵のUISpriteAnimationコンポーネント
        public GameObject goObjImgSerif;//キャラにタッチした時に表示するキャラのセリフの画像
        public UISprite uisObjImgSerif;//キャラにタッチした時に表示するキャラのセリフの画像UISpriteコンポーネント

        /// <summary>
        /// goInit fills all three GameObject fields, twpInit both TweenPosition fields, uisInit
        /// both UISprite fields, and uisaInit the animation field. A caller must reassign the
        /// portrait and speech-bubble fields afterwards to make them differ from goObj.
        /// </summary>
        public ObjCharaType(
                        CharaCtrl scriptinit = null,
                        int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null, UIWidget uiwInit = null, UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null, TweenScale twsInit = null, TweenAlpha twaInit = null, BtnMng bmInit = null,
                        Food foodscriptInit = null
                        ) {
            this.CharaScript = scriptinit;
            this.goObj = goInit;
            this.twpObj = twpInit;
            this.goObjImgChara = goInit;
            this.twpObjImgChara = twpInit;
            this.uisObjImgChara = uisInit;
            this.uisaObjImgChara = uisaInit;
            this.goObjImgSerif = goInit;
            this.uisObjImgSerif = uisInit;
        }
    }

    public struct ObjFoodType {
        /// <summary>
        /// iNum is the key that getFoodTargetNum searches for, and it is also sent back to the
        /// manager as the button argument in addListLastFood.
        /// </summary>
        public int iNum;//食べられてからの時間カウント用にもしとく
        public int iFoodType;//食べ物異常のだ時用にもしとく

        public GameObject goObj;
        public BtnMng bmObj;
        public BoxCollider bcObj;
        public UIWidget uiwObj;
        public UISprite uisObj;
        public UISpriteAnimation uisaObj;
        public TweenPosition twpObj;
        public TweenScale twsObj;

        public Food foodscriptObj;

        /// <summary>
        /// The parameterless form new ObjFoodType() creates the default struct and does not run
        /// this constructor, so iNum and iFoodType are 0 and every reference is null.
        /// addListLastFood relies on that empty value before filling the fields.
        /// </summary>
        public ObjFoodType(
                        int iInit = 0, GameObject goInit = null, BoxCollider bcInit = null, UIWidget uiwInit = null, UISprite uisInit = null, UISpriteAnimation uisaInit = null, UILabel uilInit = null, TweenPosition twpInit = null, TweenScale twsInit = null, TweenAlpha twaInit = null, BtnMng bmInit = null,
                        Food foodscriptInit = null
                        ) {
            // One iInit value seeds both the counter and the food type; for example, new
            // ObjFoodType(3) gives iNum 3 and iFoodType 3.
            this.iNum = iInit;
            this.iFoodType = iInit;
            this.goObj = goInit;
            this.bmObj = bmInit;
            this.bcObj = bcInit;
            this.uiwObj = uiwInit;
            this.uisObj = uisInit;
            this.uisaObj = uisaInit;
            this.twpObj = twpInit;
            this.twsObj = twsInit;
            this.foodscriptObj = foodscriptInit;
        }
    }

    public struct ObjPopUpGallery {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goObjLeft;//左ボタンゲームオブジェクト
        public GameObject goObjRight;//右ボタンゲームオブジェクト
        public GameObject goObjPageNum;//ページ数ゲームオブジェクト

        /// <summary>
        /// One goInit fills the panel and its left, right and page-number objects, so each must be
        /// reassigned to reach a distinct child.
        /// </summary>
        public ObjPopUpGallery(
                        GameObject goInit = null
                        ) {
            this.goObj = goInit;
            this.goObjLeft = goInit;
            this.goObjRight = goInit;
            this.goObjPageNum = goInit;
        }
    }
    public struct ObjPopUpGalleryPage {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goObjDetail1;//ゲームオブジェクト
        public GameObject goObjDetail2;//ゲームオブジェクト
        public GameObject goObjDetail3;//ゲームオブジェクト
        public GameObject goObjDetail4;//ゲームオブジェクト

        /// <summary>
        /// The panel and all four detail slots start as the same goInit reference.
        /// </summary>
        public ObjPopUpGalleryPage(
                        GameObject goInit = null
                        ) {
            this.goObj = goInit;
            this.goObjDetail1 = goInit;
            this.goObjDetail2 = goInit;
            this.goObjDetail3 = goInit;
            this.goObjDetail4 = goInit;
        }
    }
    public struct ObjPopUpGalleryDetailBg {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goClose;//ゲームオブジェクト
        public GameObject goVoice;

        /// <summary>
        /// goObj, goClose and goVoice all start as goInit.
        /// </summary>
        public ObjPopUpGalleryDetailBg(
                        GameObject goInit = null
                        ) {
            this.goObj = goInit;
            this.goClose = goInit;
            this.goVoice = goInit;
        }
    }
    public struct ObjPopUpGalleryDetailChara {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goChara;//ゲームオブジェクト
        public GameObject goSerif;//ゲームオブジェクト

        /// <summary>
        /// goObj, goChara and goSerif all start as goInit.
        /// </summary>
        public ObjPopUpGalleryDetailChara(
                        GameObject goInit = null
                        ) {
            this.goObj = goInit;
            this.goChara = goInit;
            this.goSerif = goInit;
        }
    }
    public struct ObjPopUpSetting {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goObjSetting;//ゲームオブジェクト
        public GameObject goObjSettingSound;//ゲームオブジェクト
        public GameObject goObjSettingStaff;//ゲームオブジェクト
        public GameObject goObjStaff;//ゲームオブジェクト
        public GameObject goObjStaffBack;//ゲームオブジェクト
        public GameObject goObjConfirmReview;
        public GameObject goObjReviewBtn;
        public GameObject goObjConfirmReset;

        /// <summary>
        /// All nine setting-screen references start as goInit.
        /// </summary>
        public ObjPopUpSetting(
                        GameObject goInit = null
                        ) {
            this.goObj = goInit;
            this.goObjSetting = goInit;
            this.goObjSettingSound = goInit;
            this.goObjSettingStaff = goInit;
            this.goObjStaff = goInit;
            this.goObjStaffBack = goInit;
            this.goObjConfirmReview = goInit;
            this.goObjReviewBtn = goInit;
            this.goObjConfirmReset = goInit;
        }
    }
    public struct ObjPopUpHelp {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goContents;
        public UISprite uisContents;
        public GameObject goNext;
        public GameObject goClose;
        public BtnMng bmNext;

        /// <summary>
        /// goInit fills all four GameObject fields, uisInit the content sprite, and bmInit the
        /// next-button manager.
        /// </summary>
        public ObjPopUpHelp(
                        GameObject goInit = null,
                        UISprite uisInit = null,
                        BtnMng bmInit = null,
                        TweenScale twsInit = null
                        ) {
            this.goObj = goInit;
            this.goContents = goInit;
            this.uisContents = uisInit;
            this.goNext = goInit;
            this.goClose = goInit;
            this.bmNext = bmInit;
        }
    }
    public struct ObjPopUpItemAndShop {
        public GameObject goObj;//ゲームオブジェクト
        public GameObject goCancel;//ゲームオブジェクト
        public BtnMng bmCancel;
        public GameObject goItem;//ゲームオブジェクト
        public BtnMng bmItem;
        public UISprite uisItem;
        public BoxCollider bcItem;
        public GameObject goItemBuy;//ゲームオブジェクト
        public GameObject goUse;//ゲームオブジェクト
        public BtnMng bmUse;
        public BoxCollider bcUse;
        public UIWidget uiwUse;
        public UIWidget uiwUseItemHave;
        public UILabel uilUseHaveNumTxt;
        public UIWidget uiwUseHaveNumTxt;
        public GameObject goShop;//ゲームオブジェクト
        public BoxCollider bcShop;
        public BtnMng bmShop;
        public UIWidget uiwShop;
        public GameObject goShopDetail;//ゲームオブジェクト
        public BtnMng bmShopDetail;
        public BoxCollider bcShopDetail;
        public UIWidget uiwShopDetail;
        public GameObject goShopBuy;//ゲームオブジェクト
        public BtnMng bmShopBuyCancel;
        public BtnMng bmShopBuyOk;
        public BoxCollider bcShopBuyOk;
        public UISprite uisShopBuyOk;
        public UILabel uilBuyNumTxt;
        public UILabel uilHaveMoneyTxt;
        public UILabel uilHaveItemTxt;
        public BtnMng bmShopBuyNumUp;
        public BtnMng bmShopBuyNumDown;

        /// <summary>
        /// Every field takes the argument of its own component type, so with non-null arguments all
        /// buttons, colliders, labels and widgets begin as the same instance until each is assigned
        /// its own.
        /// </summary>
        public ObjPopUpItemAndShop(
                        GameObject goInit = null,
                        UISprite uisInit = null,
                        BtnMng bmInit = null,
                        BoxCollider bcInit = null,
                        UILabel uilInit = null,
                        UIWidget uiwInit = null
                        ) {
            this.goObj = goInit;
            this.goCancel = goInit;
            this.bmCancel = bmInit;
            this.goItem = goInit;
            this.bmItem = bmInit;
            this.uisItem = uisInit;
            this.bcItem = bcInit;
            this.goItemBuy = goInit;
            this.goUse = goInit;
            this.bmUse = bmInit;
            this.bcUse = bcInit;
            this.uiwUse = uiwInit;
            // This is the one field that takes a different argument type: uiwUseItemHave is a
            // UIWidget filled from uisInit, which compiles because NGUI's UISprite derives from
            // UIWidget.
            this.uiwUseItemHave = uisInit;
            this.uilUseHaveNumTxt = uilInit;
            this.uiwUseHaveNumTxt = uiwInit;
            this.goShop = goInit;
            this.bcShop = bcInit;
            this.bmShop = bmInit;
            this.uiwShop = uiwInit;
            this.goShopDetail = goInit;
            this.bmShopDetail = bmInit;
            this.bcShopDetail = bcInit;
            this.uiwShopDetail = uiwInit;
            this.goShopBuy = goInit;
            this.bmShopBuyCancel = bmInit;
            this.bmShopBuyOk = bmInit;
            this.bcShopBuyOk = bcInit;
            this.uisShopBuyOk = uisInit;
            this.uilBuyNumTxt = uilInit;
            this.uilHaveMoneyTxt = uilInit;
            this.uilHaveItemTxt = uilInit;
            this.bmShopBuyNumUp = bmInit;
            this.bmShopBuyNumDown = bmInit;
        }
    }

    public struct ObjPopUpItemBuyEnd {
        public GameObject goObj;//ゲームオブジェクト
        public UILabel uilBuyNumTxt;

        /// <summary>
        /// Only goInit and uilInit land in the two fields, the root object and the purchase-count
        /// label.
        /// </summary>
        public ObjPopUpItemBuyEnd(
                        GameObject goInit = null,
                        UISprite uisInit = null,
                        BtnMng bmInit = null,
                        BoxCollider bcInit = null,
                        UILabel uilInit = null,
                        UIWidget uiwInit = null
                        ) {
            this.goObj = goInit;
            this.uilBuyNumTxt = uilInit;
        }
    }

    public struct ObjEnding
    {
        public GameObject goObj;
        public GameObject goObjYes;
        public GameObject goObjNo;
        public GameObject goObjNext;
        public GameObject goObjReset;
        public GameObject goEndStartText;
        public GameObject goEpilogue;

        /// <summary>
        /// All seven GameObject references, including goObjReset, start as goInit.
        /// </summary>
        public ObjEnding(
                        GameObject goInit = null
                        )
        {
            this.goObj = goInit;
            this.goObjYes = goInit;
            this.goObjNo = goInit;
            this.goObjNext = goInit;
            this.goEndStartText = goInit;
            this.goEpilogue = goInit;
            this.goObjReset = goInit;
        }
    }

    public struct ObjReset
    {
        public GameObject goObj;
        public GameObject goObjYes;
        public GameObject goObjNo;

        /// <summary>
        /// The dialog root and both the yes and no objects start as goInit.
        /// </summary>
        public ObjReset(
                        GameObject goInit = null
                        )
        {
            this.goObj = goInit;
            this.goObjYes = goInit;
            this.goObjNo = goInit;
        }
    }
    /// <summary>
    /// There is no constructor, so a default instance has every bound and offset at 0 and v3LvUpPos
    /// at Vector3.zero until filled. The min and max pairs bound the X and Y movement range.
    /// </summary>
    public struct CharaPosDataType{
        public float fXposMin;//行動範囲X軸最小
        public float fXposMax;//行動範囲X軸最大
        public float fYposMin;//行動範囲Y軸最小
        public float fYposMax;//行動範囲Y軸最大
        public float fXPosEatDiff;//食べる物の位置調整X軸
        public float fYPosEatDiff;//食べる物の位置調整Y軸
        public float fXPosParticleDiff;//パーティクルの位置調整X軸
        public float fYPosParticleDiff;//パーティクルの位置調整Y軸
        public float fYPosPivotDiff;//Y深度計算用　底ピボッド
        public float fYPosDepth;//Y深度計算用　深度
        public Vector3 v3LvUpPos;//進化時の再配置
    }
    /// <summary>
    /// setBmExec stores a target object name only for Other, setBm defaults to MainPanel, and
    /// addListLastFood uses Manager for food buttons.
    /// </summary>
    public enum EnumBtnTarget{Manager,MainPanel,Other,Self,Parrent}
    /// <summary>
    /// With no explicit values the members convert to 0 through 6 in declaration order, so
    /// inserting a member shifts any stored integer form.
    /// </summary>
    public enum EnumCharaState{Idol,Idoling,Move,MoveEat,Eat,Serif,LvUp}

    /// <summary>
    /// There is no constructor, so every reference is null until assigned.
    /// </summary>
    public struct ObjFooterBtn{
        public GameObject goObj;//オブジェクトゲームオブジェクト
        public BtnMng bmObj;
        public TweenPosition twpObj;//取得したTweenPositionコンポーネント
        public UISprite uisObj;
        public BoxCollider bcObj;
    }

    /// <summary>
    /// The five buttons are nested structs held by value. Assigning ObjFooterType to another
    /// variable copies each ObjFooterBtn, while their component references still point at the same
    /// scene objects.
    /// </summary>
    public struct ObjFooterType{
        public GameObject goObj;//オブジェクトゲームオブジェクト
        public ObjFooterBtn S_Chara;
        public ObjFooterBtn S_Story;
        public ObjFooterBtn S_Item;
        public ObjFooterBtn S_Setting;
        public ObjFooterBtn S_ChangeBtn;
    }

    public struct ObjHeaderBtn{
        public GameObject goObj;//オブジェクトゲームオブジェクト
        public BtnMng bmObj;
    }

    /// <summary>
    /// A default instance leaves goLvs and uisLvs null, so they must be allocated before any
    /// indexing.
    /// </summary>
    public struct ObjHeaderStatus{
        public GameObject goObj;//オブジェクトゲームオブジェクト
        public GameObject goExp;//ゲームオブジェクト
        public UISprite uisExp;
        public GameObject goExpText;//ゲームオブジェクト
        public UILabel uilExpText;
        public GameObject goLv;//ゲームオブジェクト
        public GameObject[] goLvs;//ゲームオブジェクト
        public UISprite[] uisLvs;
        public GameObject goMoneyText;//ゲームオブジェクト
        public UILabel uilMoneyText;
        public GameObject goStage;
        public UISprite uisStage;
        public GameObject goStatusGaugePoint;
        public UISprite uisStatusGaugePoint;
    }
    /// <summary>
    /// Holds S_Status by value, the same copying rule as the footer.
    /// </summary>
    public struct ObjHeaderType{
        public GameObject goObj;//オブジェクトゲームオブジェクト
        public ObjHeaderStatus S_Status;

    }
}
}
