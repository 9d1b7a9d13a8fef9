/*
 * Destroys its own GameObject once Delay seconds have passed since it was last enabled; a Delay of
 * zero or less keeps it alive.
 */
using UnityEngine;

public class DelayDestroySelf : MonoBehaviour
{
    public float Delay;

    private float EnableTime;
    private void OnEnable()
    {
        EnableTime = Time.time;
    }
    void Start()
    {
        
    }
    void Update()
    {
        if (Delay > 0)
        {
            if (Time.time - EnableTime >= Delay)
            {
                Destroy(gameObject);
            }
        }
    }
}
