/*
 * Both buttons only deactivate this popup; neither does anything else here.
 */
using UnityEngine;

public class ShareTipsView :MonoBehaviour {

	// Use this for initialization
	public ShareTipsView () {
	}

    void OnShareButton()
    {
        gameObject.SetActive(false);
    }

    void OnCancelButton()
    {
        gameObject.SetActive(false);
    }
}
