using UnityEngine;
using MyLibrary;

/// <summary>
/// On every button: a tap sends strFuncName, with strArrArg where it is set, to the target that
/// BtnTarget names (MyMethod.setBmExec fills these in).
/// </summary>
public class BtnMng : MonoBehaviour {

	public string						strFuncName;
	public MyDataType.EnumBtnTarget	BtnTarget;
	public string[]						strArrArg;
	public bool							bWait;
	public string						strTOName;	// Other の時のオブジェクト名

	// NGUI がタップされたオブジェクトに送る
	void OnClick () {
		GameObject goTarget = null;
		switch (BtnTarget) {
		case MyDataType.EnumBtnTarget.Manager:
			goTarget = GameObject.FindGameObjectWithTag ("Manager");
			break;
		case MyDataType.EnumBtnTarget.MainPanel:
			goTarget = GameObject.FindGameObjectWithTag ("MainPanel");
			break;
		case MyDataType.EnumBtnTarget.Other:
			goTarget = GameObject.Find (strTOName);
			break;
		case MyDataType.EnumBtnTarget.Self:
			goTarget = gameObject;
			break;
		case MyDataType.EnumBtnTarget.Parrent:
			goTarget = transform.parent.gameObject;
			break;
		}
		if (strArrArg == null) {
			goTarget.SendMessage (strFuncName);
		} else {
			goTarget.SendMessage (strFuncName, strArrArg);
		}
	}

}
