/*
 * Holds manager references and a panel name, but Awake assigns none of them.
 */
using UnityEngine;

public class ItemShop : MonoBehaviour {
	
	private GameObject	goMng;
	private AppMng		gcApp;
	private PPMng		gcPP;
	private GameMng		gcGame;
	private string		strPanelName = "Panel4(Zm)";

	// Use this for initialization

	void Awake () {
	}
}
