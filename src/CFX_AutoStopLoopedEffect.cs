/*
 * Counts down effectDuration seconds after each enable, then stops this particle system and its
 * children and disables any CFX_Demo_Translate on the object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoStopLoopedEffect : MonoBehaviour
{
    public float effectDuration = 2.5f;

    float d;
    void OnEnable()
    {
        d = effectDuration;
    }

    void Update()
    {
        // Once d reaches zero this block is skipped, so the stop runs only once per enable.
        if (d > 0)
        {
            d -= Time.deltaTime;
            if (d <= 0)
            {
                GetComponent<ParticleSystem>().Stop(true);
                CFX_Demo_Translate translate = gameObject.GetComponent<CFX_Demo_Translate>();
                if (translate != null)
                    translate.enabled = false;
            }
        }
    }
}
