/*
 * Swaps this animated model for a ragdoll prefab. Load spawns the ragdoll at this transform under
 * the same parent and copies each bone's pose to it. It then hides this object and returns the
 * ragdoll bone named with "Hips" or "hips", or null. ExplosionLoad and PunchLoad call Load and
 * then push the new ragdoll.
 */
using UnityEngine;

public class RagdollLoader : MonoBehaviour
{
    public GameObject ragdoll;
    public GameObject newModel;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public Transform Load()
    {
        newModel = Instantiate(ragdoll, transform.position, transform.rotation);
        newModel.transform.parent = transform.parent;

        Transform[] oldBones = this.GetComponentsInChildren<Transform>();
        Transform[] newBones = newModel.GetComponentsInChildren<Transform>();

        Transform newBonesRoot = null;

        // Move new model bones to the position of old model bones
        for (int i = 0; i < oldBones.Length; i++)
        {
            // Bones are paired by index in GetComponentsInChildren order, roots included. Both
            // hierarchies must list bones in the same order, and the ragdoll needs at least as
            // many transforms.
            newBones[i].position = oldBones[i].position;
            newBones[i].rotation = oldBones[i].rotation;
            newBones[i].localScale = oldBones[i].localScale;
            if (newBones[i].name.Contains("Hips") || newBones[i].name.Contains("hips"))
            {
                newBonesRoot = newBones[i];
            }
        }

        // Only this model is hidden; newModel stays assigned so the push methods can reach the
        // spawned ragdoll.
        gameObject.SetActive(false);

        return newBonesRoot;
    }

    public void ExplosionLoad(Vector3 explosionPosition, float explosionForce)
    {
        Load();

        Rigidbody[] rbs = newModel.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rb in rbs)
        {
            rb.AddExplosionForce(explosionForce, explosionPosition, 100.0f);
        }
    }

    public void PunchLoad(Vector3 explosionPosition, float explosionForce)
    {
        Transform hips = Load();

        if (hips != null)
        {
            Rigidbody rb = hips.GetComponent<Rigidbody>();
            if (rb != null)
            {
                // Velocity is set, not added. For example, if the point lies left of the hips and
                // the force is 5, the hips move right at 5 units per second.
                rb.velocity = (hips.position - explosionPosition).normalized * explosionForce;
            }
        }
    }
}
