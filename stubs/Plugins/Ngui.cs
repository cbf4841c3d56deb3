// Stand-in for the NGUI user-interface library: widgets keep their sprite name, text and colour.
// Not the library; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public virtual void MakePixelPerfect() { }
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIAnchor : MonoBehaviour
{
	public Vector2 pixelOffset;
}

public class UICamera : MonoBehaviour { }
