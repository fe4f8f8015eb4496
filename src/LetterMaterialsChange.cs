/*
 * Cycles the renderer through MyMaterials, switching to the next material every 0.3 seconds after
 * a one-second delay.
 */
using UnityEngine;

public class LetterMaterialsChange : MonoBehaviour
{
    public Material[] MyMaterials = null;
    private int m_index;
    // Use this for initialization
    void Start()
    {
        InvokeRepeating("ChangeMaterials", 1.0f, 0.300f);
    }

    public void ChangeMaterials()
    {
        renderer.material = MyMaterials[m_index];
     
        m_index++;
        // Wraps the index so the cycle repeats; with three materials, 2 becomes 3 and then 0.
        m_index %= MyMaterials.Length;
        
    }
}
