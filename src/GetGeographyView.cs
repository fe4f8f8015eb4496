using UnityEngine;

/// <summary>
/// 请求地理位置确认界面
/// </summary>
public class GetGeographyView :MonoBehaviour {
	// Use this for initialization
	public GetGeographyView()
    {
    }
    /// <summary>
    /// Both buttons only hide the dialog.
    /// </summary>
    void OnCancelButton()
    {
        gameObject.SetActive(false);
    }

    void OnOKButton()
    {
        gameObject.SetActive(false);
    }
}
