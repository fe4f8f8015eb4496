/*
 * Component holding one public visibility flag for a UI element.
 */
using UnityEngine;

public class UIItem : MonoBehaviour {

    public bool isVisible;
    
}
