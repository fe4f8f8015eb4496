/*
 * Places the title once at start, centred horizontally and 90% up the UI camera's viewport.
 */
using UnityEngine;

public class RankviewScreenFit : MonoBehaviour 
{
    public Camera UICamera;            
    public GameObject Title;               
	
	// Use this for initialization
	void Start () 
    {
        Vector3 MyResult = UICamera.ViewportToWorldPoint(new Vector3(0.5f, 0.9f, 0.0f));
        // Only x and y move, so the title keeps its own depth.
        Title.transform.position = new Vector3(MyResult.x, MyResult.y, Title.transform.position.z);
	}
}
