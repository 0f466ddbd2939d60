/*
 * Builds a rotation around Y only, at a random angle from 0 to 360 degrees.
 */
using UnityEngine;

public static class QuaternionExtensions
{
    public static Quaternion RandomYRotation()
    {
        return Quaternion.Euler(0.0f, Random.value * 360.0f, 0.0f);
    }
}
