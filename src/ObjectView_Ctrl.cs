using UnityEngine;

/// <summary>
/// The image of a new sword or jewel behind ObjectViewGUI_Ctrl's labels; hidden until asked.
/// </summary>
public class ObjectView_Ctrl : MonoBehaviour
{
	[Header("Game Object")]
	public SpriteRenderer m_spObject;

	void Awake()
	{
		gameObject.SetActive(false);
	}

	public void Req_Activate_Ctrl(string strImagePath, Enum.LIBRARY nLibKind)
	{
		m_spObject.sprite = Resources.Load<Sprite>(strImagePath);
		gameObject.SetActive(true);
	}

	public void Req_Deactivate_Ctrl()
	{
		gameObject.SetActive(false);
	}
}
