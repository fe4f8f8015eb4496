using UnityEngine;

public class Firebirth : MonoBehaviour
{
    public float emittime = 0.3f;
    public float endemittime = 3.0f;
    // Use this for initialization
    void Start()
    {
        particleEmitter.emit = false;
    }

    // Update is called once per frame
    void Update()
    {
        emittime -= Time.deltaTime;
        // With the defaults, this emits only between 0.3 s and 3.3 s after the first frame, and
        // stays off afterwards.
        if (emittime < 0 && emittime > -endemittime)
        {

            particleEmitter.emit = true;
        }
        else
        {
            particleEmitter.emit = false;
        }
    }
}
