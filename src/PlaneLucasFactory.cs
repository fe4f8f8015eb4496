/*
 * Lazily creates and caches one Lucas object, chosen by the player's gender, and one plane object.
 * Instance is set in Awake.
 */
using UnityEngine;

/// <summary>
/// Lucas and plane factory.
/// </summary>
public class PlaneLucasFactory : MonoBehaviour {
	public GameObject FemaleLucasPref;
	public GameObject MaleLucasPref;
	public GameObject PlanePref;
	private GameObject m_lucas;
	private GameObject m_plane;

	private static PlaneLucasFactory m_instance;

	public static PlaneLucasFactory Instance{ get { return m_instance; }}

	void Awake () {
		m_instance = this;
	}

	/// <summary>
	/// A gender other than Male or Female leaves m_lucas null, so a later call tries again.
	/// </summary>
	public GameObject GetLucas(){
		if (m_lucas == null) {
			switch (ObjectManager.MyPkgModel.Gender) {
			case GenderTypes.Male:
				m_lucas = Instantiate(MaleLucasPref) as GameObject;
				break;
			case GenderTypes.Female:
				m_lucas = Instantiate(FemaleLucasPref) as GameObject;
				break;
			}
		}
		return m_lucas;
	}

	public GameObject GetPlane(){
		if (m_plane == null) {
			m_plane = Instantiate(PlanePref) as GameObject;
		}
		return m_plane;
	}
}
