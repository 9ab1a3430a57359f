// Replacement for the NGUI asset's widgets: UIWidget (depth, alpha), UISprite (spriteName),
// UILabel (text) and UISpriteAnimation, which shows its namePrefix on the UISprite beside it
// while it is enabled. Nothing is drawn: the player's show lists them.
using UnityEngine;

public class UIWidget : MonoBehaviour {
	public int depth;
	public float alpha = 1f;
}

public class UISprite : UIWidget {
	public string spriteName;
}

public class UILabel : UIWidget {
	public string text;
}

public class UISpriteAnimation : MonoBehaviour {
	public string namePrefix;

	public void ResetToBeginning() { Update(); }

	void Update() {
		UISprite uisObj = GetComponent<UISprite>();
		if (uisObj != null) uisObj.spriteName = namePrefix;
	}
}
