/*
 * Builds a fan of sword sprites on the title screen, one per sword level, spawning them one at a
 * time. Activation starts a repeating invoke that clones the template sword and places it on a row
 * and angle derived from its index. Spawning stops once the count reaches the level read in
 * Initialize, and deactivation cancels spawning and destroys the clones.
 */
using UnityEngine;

public class Title_Ctrl : MonoBehaviour {
	#region Consts
	const float ANGLE	 	= 16.0f;
	const float ANGLE_OFFSET	= 8.0f;
	const float SIZE 		= 0.75f;
	const float POS 		= 0.8f;
	const float POS_OFFSET	= 0.3f;
	const float TIME_MAX    = 1.5f;
	#endregion

	#region Unity Interface Linkage
	[Header ("OBJECT")]
	public GameObject m_objSwordObjects;
	public GameObject m_objSword_Org;
	public SpriteRenderer m_spSword;
	#endregion

	#region Values
	int m_nSwordLV;
	int m_nIDX;
	#endregion


	#region Control Functions
	public void Initialize()
	{
		m_nSwordLV = DataManager.Sword_Value.nLevel;
		m_nIDX  = 0;
		m_objSwordObjects.SetActive (true);
		m_objSword_Org.SetActive (false);
		gameObject.SetActive(false);
	}

	public void Req_Activate_Ctrl()
	{
		Set_Sword ();
		gameObject.SetActive (true);
	}
	
	public void Req_Deactivate_Ctrl()
	{
		CancelInvoke ();
		Destroy_Sword ();
		gameObject.SetActive (false);
	}
	#endregion

	#region Local Functions
	void Set_Sword()
	{
		// The first sword comes after 1.2 seconds, then the 1.5 second total is split evenly;
		// level 5 spawns one every 0.3 seconds.
		InvokeRepeating ("Invoke_Create_Sword", 1.2f, TIME_MAX / m_nSwordLV);
	}

	void Invoke_Create_Sword()
	{
		// Ten swords per row: index 13 is row 1, position 3.
		int Line = m_nIDX / 10;
		int Num  = m_nIDX % 10;

		Load_Image (Line, m_nIDX);

		GameObject Sword = Instantiate (m_objSword_Org);
		Sword.transform.parent = m_objSwordObjects.transform;
		Sword.transform.localScale = new Vector3 (SIZE, SIZE, SIZE);
		// Each row sits 0.3 units higher than the one before.
		Sword.transform.localPosition = new Vector3 (0, POS + ( Line * POS_OFFSET), 0);
		Sword.transform.RotateAround(m_objSwordObjects.transform.localPosition, new Vector3 (0, 0, 1), Get_Angle(Line, Num));

		Sword.name = "SWORD_LV_" + (m_nIDX+1).ToString() ;
		Sword.SetActive (true);
		m_nIDX++;
		if (m_nIDX >= m_nSwordLV) CancelInvoke ();
	}

	float Get_Angle(int Line, int Num)
	{
		float fAngle = 0.0f;
		// Even rows alternate sides with an 8 degree offset, so positions 0 to 3 give 8, -8, 24
		// and -24 degrees; odd rows give 0, -16, 16 and -32.
		if (Line % 2 == 0) // 짝수 번째 줄
		{
			if (Num % 2 == 0) fAngle = ANGLE * (Num/2) + ANGLE_OFFSET;
			else fAngle = -(ANGLE * (Num/2)) - ANGLE_OFFSET;
		}
		else // 홀수 번째 줄 
		{
			if (Num % 2 == 0) fAngle = (ANGLE * (Num/2));
			else fAngle = -(ANGLE * (Num/2)) - ANGLE;
		}

		return fAngle;
	}

	void Destroy_Sword()
	{
		for (int i = 0; i < m_objSwordObjects.transform.GetChildCount(); i++)
			Destroy (m_objSwordObjects.transform.GetChild(i).gameObject);
	}


	void Load_Image(int Line, int IDX)
	{
		m_spSword.sortingOrder = 100 - Line;
		m_spSword.sprite = Resources.Load< Sprite >("Image/Game/SWORD/" + (IDX + 1));
	}

	#endregion
}
