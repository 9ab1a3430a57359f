/*
 * Static helpers for transforms, parenting, instantiation, tagged destruction, button wiring and a
 * list of food entries. addListLastFood instantiates a food prefab, fills an ObjFoodType and wires
 * its BtnMng to call the manager with the entry's number. getFoodTargetNum later finds that entry
 * by number. setParrent can reparent the newest entry in the list. Struct values from the list are
 * copied out, changed and written back, because editing a list element of a struct type changes
 * only a copy.
 */
using UnityEngine;
using System.Collections.Generic;
using MyLibrary;

namespace MyLibrary{
public class MyMethod : MonoBehaviour {

    /// <summary>
    /// 四捨五入
    /// </summary>
    /// <returns>The half adjust.</returns>
    /// <param name="dValue">D value.</param>
    /// <param name="iDigits">Digits.</param>
    public static double ToHalfAdjust(double dValue, int iDigits)
    {
        // Scales by 10 to the power iDigits so the digit being rounded lands just after the
        // decimal point.
        double dCoefficient = System.Math.Pow(10, iDigits);

        // Rounds half away from zero. With 1.25 and 1 digit, 12.5 + 0.5 = 13 floors to 13, giving
        // 1.3. With -1.25, -12.5 - 0.5 = -13 ceils to -13, giving -1.3. Zero takes the negative
        // branch, and ceil(-0.5) gives 0.
        return dValue > 0 ?
            System.Math.Floor((dValue * dCoefficient) + 0.5) / dCoefficient :
            System.Math.Ceiling((dValue * dCoefficient) - 0.5) / dCoefficient;
    }

    /// <summary>
    /// SetLocalScale
    /// </summary>
    /// <param name="goObj">Game object.</param>
    /// <param name="v3Scale">Scale</param>
    public static void setLocalScale(ref GameObject goObj,Vector3 v3Scale)
    {
        // A null goObj throws, because the setter reaches through transform.
        goObj.transform.localScale = v3Scale;
    }
    /// <summary>
    /// SetLocalPosition
    /// </summary>
    /// <param name="goObj">Game object.</param>
    /// <param name="v3Pos">Position</param>
    public static void setLocalPosition(ref GameObject goObj,Vector3 v3Pos)
    {
        goObj.transform.localPosition = v3Pos;
    }
    /// <summary>
    /// SetLocalRotate
    /// </summary>
    /// <param name="goObj">Game object.</param>
    /// <param name="v3Rotate">Euler angles</param>
    public static void setLocalRotate(ref GameObject goObj,Vector3 v3Rotate)
    {
        goObj.transform.localRotation = Quaternion.Euler(v3Rotate);
    }
    /// <summary>
    /// Twpの時間を変更
    /// </summary>
    /// <returns>Twpの時間</returns>
    /// <param name="fXStartPos">現在位置X軸</param>
    /// <param name="fXEndPos">最終位置X軸</param>
    /// <param name="fYStartPos">現在位置Y軸</param>
    /// <param name="fYEndPos">最終位置Y軸</param>
    /// <param name="fBaseTime">基本時間</param>
    public static float getTwpDurationTime(float fXStartPos, float fXEndPos,float fYStartPos, float fYEndPos,float fBaseTime)
    {
        // Sums the absolute X and Y distances (a Manhattan distance), so diagonal moves take
        // longer than straight moves of the same length.
        float fTime = 0;

        if(fYStartPos < fYEndPos){
            fTime = fTime + (fYEndPos - fYStartPos);
        }else{
            fTime = fTime + (fYStartPos - fYEndPos);
        }
        if(fXStartPos < fXEndPos){
            fTime = fTime + (fXEndPos - fXStartPos);
        }else{
            fTime = fTime + (fXStartPos - fXEndPos);
        }

        // Mathf.RoundToInt sends exact halves to the even integer. From (0,0) to (3.4,-2.2) the
        // sum 5.6 rounds to 6, and a fBaseTime of 0.1 gives 0.6; equal start and end points give
        // 0.
        fTime = Mathf.RoundToInt(fTime);
        return fTime * fBaseTime;
    }

    /// <summary>
    /// SetParrent
    /// </summary>
    /// <param name="goChild">Go child.</param>
    /// <param name="goParrent">Go parrent.</param>
    public static void setParrent(ref GameObject goChild, ref GameObject goParrent,Vector3 v3Scale,Vector3 v3Pos)
    {
        setParrentExec(ref goChild,ref goParrent,v3Scale,v3Pos);
    }
    public static void setParrent(ref GameObject goChild, ref GameObject goParrent)
    {
        // The local position is read before reparenting. Assigning transform.parent keeps the
        // world position, which changes the local values, and setParrentExec then restores the old
        // local offset under the new parent while forcing the scale to one.
        setParrentExec(ref goChild,ref goParrent,Vector3.one,goChild.transform.localPosition);
    }
    public static void setParrent(ref List<MyDataType.ObjFoodType> refList,ref GameObject goParrent,Vector3 v3Scale,Vector3 v3Pos)
    {
        // Takes a copy of the newest entry; an empty list throws here. goObj is a reference, so
        // reparenting through the copy moves the real object without needing a write-back.
        MyDataType.ObjFoodType objWork = refList[refList.Count-1];
        setParrentExec(ref objWork.goObj,ref goParrent,v3Scale,v3Pos);
    }
    public static void setParrentExec(ref GameObject goChild, ref GameObject goParrent,Vector3 v3Scale,Vector3 v3Pos)
    {
        // Parenting comes first so the scale and position written next are relative to the new
        // parent.
        goChild.transform.parent = goParrent.transform;
        setLocalScale(ref goChild,v3Scale);
        setLocalPosition(ref goChild,v3Pos);
    }
    public static GameObject setInstantiate(ref GameObject goPrefab)
	{
		return Instantiate (goPrefab) ;
	}
    public static GameObject setInstantiate(string strPrefabPath)
	{
		// Resources.Load looks under a Resources folder. The as cast yields null when the
		// instantiated asset is not a GameObject.
		return Instantiate (Resources.Load (strPrefabPath)) as GameObject;
	}
    public static void setDestroyTag(string strArg)
    {
        // Unity throws if the tag is not defined. Destroy is deferred to the end of the frame, so
        // the found objects still exist for the rest of it.
        GameObject[] goObjwork = GameObject.FindGameObjectsWithTag(strArg);
        foreach(GameObject objWork in goObjwork){
            Destroy(objWork);        
        }
    }

    public static void setBm(ref GameObject goTarget,string strFuncName,MyDataType.EnumBtnTarget BtnTarget = MyDataType.EnumBtnTarget.MainPanel,string[] strArrArg = null,bool bWait = false, string strTaOName = null)
    {
        setBmExec(ref goTarget,ref strFuncName,ref BtnTarget,ref strArrArg, ref bWait,ref strTaOName);
    }
    public static void setBmExec(ref GameObject goTarget,ref string strFuncName, ref MyDataType.EnumBtnTarget BtnTarget,ref string[] strArrArg,ref bool bWait, ref string strTaOName)
    {
        // A null function name leaves the target's BtnMng untouched, and the component is not even
        // looked up.
        if( strFuncName == null){ return; }

		// goTarget must carry a BtnMng, or the assignments below throw.
		BtnMng bmObj = goTarget.GetComponent<BtnMng>();
		bmObj.strFuncName = strFuncName;
		bmObj.BtnTarget = BtnTarget;
		// A null argument array keeps whatever arguments the button already had instead of
		// clearing them.
		if( strArrArg != null){ bmObj.strArrArg = strArrArg; }
		bmObj.bWait = bWait;
		// The target name is stored only when the target is Other and a name is given; other
		// targets keep any earlier strTOName.
		if( (BtnTarget == MyDataType.EnumBtnTarget.Other) && (strTaOName != null) ){ bmObj.strTOName = strTaOName; }
		bmObj = null;
        // These parameters are ref, so a direct caller of setBmExec finds its function name and
        // argument array set to null and its wait flag set to false. Through setBm, only setBm's
        // own copies are reset.
        strFuncName = null;
        strArrArg = null;
        bWait = false;
    }

    public static void addListLastFood(ref List<MyDataType.ObjFoodType> refList, int iNum, int iFoodType, string strPrefabPath)
	{
		// Appends a default struct so that the new entry's index is Count-1, then fills a copy of
		// that entry.
		refList.Add (new MyDataType.ObjFoodType());
		MyDataType.ObjFoodType objWork = refList[refList.Count-1];
		// The prefab must carry a BtnMng and a Food component, because both are written below
		// without null checks.
		objWork.goObj = setInstantiate( strPrefabPath );
		objWork.iNum = iNum;
		objWork.iFoodType = iFoodType;
		objWork.bcObj = objWork.goObj.GetComponent<BoxCollider>();
		objWork.uiwObj = objWork.goObj.GetComponent<UIWidget>();
		objWork.uisObj = objWork.goObj.GetComponent<UISprite>() ;
		objWork.uisaObj = objWork.goObj.GetComponent<UISpriteAnimation>();
		objWork.twpObj = objWork.goObj.GetComponent<TweenPosition>();
		objWork.twsObj = objWork.goObj.GetComponent<TweenScale>() ;
		objWork.foodscriptObj = objWork.goObj.GetComponent<Food>() ;
		objWork.bmObj = objWork.goObj.GetComponent<BtnMng>();
		objWork.bmObj.BtnTarget = MyDataType.EnumBtnTarget.Manager;
		objWork.bmObj.strFuncName = "setFoodEat";
		// The button passes iNum as a string, so the manager's setFoodEat receives the entry's key
		// rather than its list index.
		objWork.bmObj.strArrArg = new string[]{iNum.ToString()};
		objWork.foodscriptObj.iFoodNum = iNum;
		// Writes the filled copy back; without this, the list would keep the empty struct added
		// above.
		refList[refList.Count-1] = objWork;
	}

	public static int getFoodTargetNum(ref List<MyDataType.ObjFoodType> refList, int iNum)
	{
		// This is a linear scan that returns the first index whose iNum matches, so only the
		// earliest of duplicate numbers is found.
		for (int i = 0; i < refList.Count; i++) {
			if (refList [i].iNum == iNum) {
				return i;
			}
		}
		// When nothing matches, the result is 9999 rather than -1, so callers must test for that
		// value before indexing.
		return 9999;
	}
}
}
