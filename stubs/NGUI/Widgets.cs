// Stand-in for the NGUI interface library: widgets (UILabel, UISprite, UITexture) and UIButton.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public Color defaultColor = Color.white;
	public Color disabledColor = Color.gray;
	// Set by the host while the button is held (NGUI sets it from touches).
	public State state = State.Normal;
}

public class UIButton : UIButtonColor
{
	public string normalSprite;
	public string disabledSprite;
}
