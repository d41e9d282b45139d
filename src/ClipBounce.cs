/*
 * Holds a single public float, m_BounceIntensity, and has no behavior.
 */
using UnityEngine;

public class ClipBounce : MyNonMonobehaviour
{
    public float m_BounceIntensity;
}
