// Stand-in for NGUI (Tasharen, global namespace) with its real inheritance chain: widgets keep the values the
// scripts set (label text, colours, textures, button state, slider value and alpha); nothing is drawn.
// UICamera.hoveredObject is set by the host (the open page, else null); SpringPanel.Begin moves the panel at once.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public GameObject cachedGameObject { get { return gameObject; } }
}

public class UIWidget : UIRect
{
	public Color color { get; set; } = Color.white;
}

public class UILabel : UIWidget
{
	public string text { get; set; } = "";
}

public abstract class UIBasicSprite : UIWidget { }

public class UITexture : UIBasicSprite
{
	public Texture mainTexture { get; set; }
}

public class UIPanel : UIRect { }

public class UIWidgetContainer : MonoBehaviour { }

public class UIButtonColor : UIWidgetContainer
{
	public GameObject tweenTarget;
}

public class UIButton : UIButtonColor
{
	private bool m_bIsEnabled = true;

	/// <summary>False when set so or when the component is disabled (NGUI then ignores clicks).</summary>
	public bool isEnabled { get { return enabled && m_bIsEnabled; } set { m_bIsEnabled = value; } }
}

public class UIProgressBar : UIWidgetContainer
{
	private float m_fValue;

	/// <summary>0..1, clamped as NGUI does.</summary>
	public float value { get { return m_fValue; } set { m_fValue = value < 0f ? 0f : value > 1f ? 1f : value; } }
	public float alpha { get; set; } = 1f;
}

public class UISlider : UIProgressBar { }

public class UIGrid : UIWidgetContainer
{
	public float cellHeight = 200f;
}

public class UICamera : MonoBehaviour
{
	/// <summary>The object under the finger; the host sets it, Player.Reset clears it.</summary>
	public static GameObject hoveredObject;
}

public class SpringPanel : MonoBehaviour
{
	public Vector3 target;
	public float strength = 10f;

	/// <summary>Moves go to pos at once and returns its SpringPanel.</summary>
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		go.transform.localPosition = pos;
		return sp;
	}
}
