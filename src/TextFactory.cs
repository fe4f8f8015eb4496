using UnityEngine;
using System.Collections;

/// <summary>
/// Text factory.
/// </summary>
public class TextFactory : MonoBehaviour {

	public GameObject EffectCoinPref;
	public GameObject EffectClearPref;
	public GameObject EffectScorePref;
	public GameObject EffectBrklinePref;

	private static TextFactory m_instance;
	public static TextFactory Instance{ get{ return m_instance; } }
	
	void Start () {
		m_instance = this;
		
		InitTexteffect ();
	}

	/// <summary>
	/// Inits the texteffect pool.
	/// </summary>
	private void InitTexteffect(){
		// Acquiring and releasing each prefab once fills the pool before the first effect is
		// shown.
		GOPool.Instance.Release(GOPool.Instance.AcquireLocal(EffectCoinPref, Vector3.zero, EffectCoinPref.transform.rotation));
		GOPool.Instance.Release(GOPool.Instance.AcquireLocal(EffectClearPref, Vector3.zero, EffectClearPref.transform.rotation));
		GOPool.Instance.Release(GOPool.Instance.AcquireLocal(EffectScorePref, Vector3.zero, EffectScorePref.transform.rotation));
		GOPool.Instance.Release(GOPool.Instance.AcquireLocal(EffectBrklinePref, Vector3.zero, EffectBrklinePref.transform.rotation));
	}

	/// <summary>
	/// Gets the effect.
	/// </summary>
	/// <returns>The effect.</returns>
	/// <param name="effectType">Effect type.</param>
	/// <param name="num">Number.</param>
	/// <param name="iconName">Icon name.</param>
	private GameObject GetEffect (EffectTypes effectType, int num, string iconName)
	{
		GameObject textEffectObj;
		switch (effectType) {
		case EffectTypes.EffectCoin:
			textEffectObj =  GOPool.Instance.AcquireLocal (EffectCoinPref, Vector3.zero, EffectCoinPref.transform.rotation);
			break;
		case EffectTypes.EffectScore:
			textEffectObj = GOPool.Instance.AcquireLocal (EffectScorePref, Vector3.zero, EffectScorePref.transform.rotation);
			break;
		case EffectTypes.EffectClear:
			textEffectObj = GOPool.Instance.AcquireLocal (EffectClearPref, Vector3.zero, EffectClearPref.transform.rotation);
			break;
		// Any type not listed, including the break-line effect, uses the break-line prefab.
		default:
			textEffectObj = GOPool.Instance.AcquireLocal (EffectBrklinePref, Vector3.zero, EffectBrklinePref.transform.rotation);
			break;
		}

		textEffectObj.GetComponent<EffectText> ().SetText (num);
		if (!string.IsNullOrEmpty (iconName)) {
			textEffectObj.GetComponent<EffectText> ().SetIcon (iconName);
		}
		return textEffectObj;

	}
	
	/// <summary>
	/// Shows the text effect.
	/// </summary>
	/// <param name="num">Number.</param>
	/// <param name="pos">Position.</param>
	/// <param name="effectType">Effect type.</param>
	public void ShowTextEffect (int num, Vector3 pos, EffectTypes effectType) {   
		GameObject textEffectObj = GetEffect (effectType, num, string.Empty);
		textEffectObj.SetActive (true);
		// The position is set after activation, so the object is shown where it was taken from the
		// pool.
		textEffectObj.transform.position = pos;
		StartCoroutine (RecycleText (textEffectObj, effectType));
	}

	/// <summary>
	/// Shows the text effect.
	/// </summary>
	/// <param name="num">Number.</param>
	/// <param name="targetTrf">Target transform.</param>
	/// <param name="localPos">Local position.</param>
	/// <param name="effectType">Effect type.</param>
	/// <param name="iconName">Icon name.</param>
	public void ShowTextEffect(int num, Transform targetTrf, Vector3 localPos, EffectTypes effectType, string iconName = "") {
		GameObject textEffectObj = GetEffect (effectType, num, iconName);
		textEffectObj.SetActive (true);
		// The effect stays parented to targetTrf until it is released.
		textEffectObj.transform.parent = targetTrf;
		textEffectObj.transform.localPosition = localPos;
		StartCoroutine (RecycleText (textEffectObj, effectType));
	}

	/// <summary>
	/// Recycles the text.
	/// </summary>
	/// <returns>The text.</returns>
	/// <param name="textEffectObj">Text effect object.</param>
	/// <param name="effectType">Effect type.</param>
	private IEnumerator RecycleText(GameObject textEffectObj, EffectTypes effectType){
		yield return new WaitForSeconds (1);
		// The object may have been destroyed during the wait, for example along with its parent.
		// Unity's null check then skips the release.
		if (textEffectObj != null) {
			GOPool.Instance.Release (textEffectObj);
		}
	}
}
