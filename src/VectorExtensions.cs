using UnityEngine;

public static class VectorExtensions
{
    /// <summary>
    /// The vector with x replaced; y and z are kept.
    /// </summary>
    public static Vector3 YZ(this Vector3 vector, float x)
    {
        return new Vector3(x, vector.y, vector.z);
    }
}
