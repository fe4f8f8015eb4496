/*
 * Splash screen component whose button handler loads the EnterPoint scene.
 */
using UnityEngine;

public class splash : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    public void onBtnClicked()
    {
        Application.LoadLevel("EnterPoint");
    }


}
