// A small replacement for NGUI (a Unity UI asset), written from the game's calls, not NGUI itself:
// the widgets, panels and controls that the scripts set and read, with no rendering or input.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int height;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
	public string spriteName;

	public void MakePixelPerfect()
	{
		// Nothing to do: there is no rendering here.
	}
}

public class UITexture : UIWidget
{
	public Texture2D mainTexture;
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite, hoverSprite, pressedSprite;
	public Color defaultColor = Color.white;
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		go.SetActive(state);
	}
}
