/*
 * Keeps one instance each of the dust and double-jump effects; Start creates them as hidden
 * children of this object and sets the static Instance. ShowDust and ShowDTJump move the effect to
 * a position, show it and hide it one second later. Because the pending hide is cancelled first, a
 * repeat call restarts the one-second timer.
 */
using UnityEngine;

/// <summary>
/// Effect factory.
/// </summary>
public class LucasEffectFactory : MonoBehaviour {
	public GameObject DustPref;
	public GameObject DTJumpPref;

	private GameObject DustObj;
	private GameObject DTJumpObj;

	private static LucasEffectFactory m_instance;
	public static LucasEffectFactory Instance{ get { return m_instance; } }
	
	void Start () {
		m_instance = this;
		DustObj = Instantiate(DustPref) as GameObject;
		DustObj.transform.parent = transform;
		DustObj.SetActive(false);


		DTJumpObj = Instantiate(DTJumpPref) as GameObject;
		DTJumpObj.transform.parent = transform;
		DTJumpObj.SetActive(false);
	}

	public void ShowDust(Vector3 pos){
		DustObj.transform.position = pos;
		DustObj.SetActive (true);
		CancelInvoke ("HideDust");
		Invoke ("HideDust", 1f);
	}

	private void HideDust(){
		DustObj.SetActive (false);
	}

	public void ShowDTJump(Vector3 pos){
		DTJumpObj.transform.position = pos;
		DTJumpObj.SetActive (true);
		CancelInvoke ("HideDTJump");
		Invoke ("HideDTJump", 1f);
	}

	private void HideDTJump(){
		DTJumpObj.SetActive (false);
	}
}
