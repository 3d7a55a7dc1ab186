/*
 * Counts down effectDuration seconds from each enable, then stops the attached particle system
 * with its children and disables any CFX3_Demo_Translate on the same object.
 */
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration=2.5f;
    private float m_delay;

    void OnEnable()
    {
        // Re-enabling restarts the countdown, for example 2.5 s at the default.
        m_delay=effectDuration;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_delay>0f)
        {
            m_delay-=Time.deltaTime;
            if (m_delay<=0f)
            {
                particleSystem.Stop(true);
                CFX3_Demo_Translate translateScript = gameObject.GetComponent<CFX3_Demo_Translate>();
                if(translateScript!=null)
                    translateScript.enabled = false;
            }
        }
    }
}
