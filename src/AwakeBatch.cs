/*
 * On Awake, statically batches this object's children for rendering through StaticBatchingUtility.
 */
using UnityEngine;

public class AwakeBatch : MonoBehaviour
{
    void Awake()
    {
        StaticBatchingUtility.Combine(this.gameObject);
    }
}
