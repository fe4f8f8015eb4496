using UnityEngine;

/// <summary>
/// 加载界面
/// </summary>
public class LoadingView : View {

    #region AssemblyUI
    /// <summary>
    /// Holds the references for the loading screen; it has no behaviour of its own.
    /// </summary>
    public UILabel WarmingText;
    public GameObject LoadingFlag;
    #endregion

	// Use this for initialization
	public LoadingView () {
    }
	

}
