/*
 * Places the upgrade title once at start, centred horizontally and 85% up the UI camera's
 * viewport.
 */
using UnityEngine;

public class LevelUpScreenFit : MonoBehaviour {
    public Camera  UICamera;
    public GameObject UpgradeTitle;     //标题

	// Use this for initialization
	void Start () {
        Vector3 MyResult = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.85f, 0.0f));
        // Only x and y move, so the title keeps its own depth.
        UpgradeTitle.transform.position = new Vector3(MyResult.x, MyResult.y, UpgradeTitle.transform.position.z);
	}
}
