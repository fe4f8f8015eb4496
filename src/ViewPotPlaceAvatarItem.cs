/*
 * On Start, places the title, player view group and detail group at the horizontal centre and at
 * 83%, 60% and 35% of the UI camera's viewport height. Positions are converted with
 * ViewportToWorldPoint, so the layout follows the screen shape.
 */
using UnityEngine;
using Holoville.HOTween;
using CustomDataType;

public class ViewPotPlaceAvatarItem :MonoBehaviour {

    public GameObject Title;
    public GameObject DetailGroup;
    public Camera UICamera;
    public GameObject PlayerViewGroup;
    private Vector3 pos;
	// Use this for initialization
	void Start () {
        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.83f, 0));
        Title.transform.position = new Vector3(pos.x, pos.y, Title.transform.position.z);

        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.6f, 0));
        // This group and the detail group take Title's z, not their own.
        PlayerViewGroup.transform.position = new Vector3(pos.x,pos.y,Title.transform.position.z);

        pos = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.35f,0));
        DetailGroup.transform.position = new Vector3(pos.x,pos.y,Title.transform.position.z);
	}
}
