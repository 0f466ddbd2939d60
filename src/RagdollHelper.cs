/*
 * Collects every CharacterJoint, Rigidbody and Collider under a root object and freezes the bodies
 * as soon as it is constructed. Every TurnOn overload ends in the (position, force) version. The
 * parameterless form passes a force of 0, so it only releases the bodies. The one-argument form
 * pushes from the root's own position.
 */
using UnityEngine;

[System.Serializable]
public class RagdollHelper
{
    public GameObject rootObject;
    public CharacterJoint[] joints;
    public Rigidbody[] rbs;
    public Collider[] colliders;

    public RagdollHelper(GameObject _rootObject)
    {
        rootObject = _rootObject;
        joints = rootObject.GetComponentsInChildren<CharacterJoint>();
        rbs = rootObject.GetComponentsInChildren<Rigidbody>();
        colliders = rootObject.GetComponentsInChildren<Collider>();

        // Turn off the ragdoll, making them kinematic.
        foreach (Rigidbody rb in rbs)
        {
            rb.isKinematic = true;
            rb.constraints = RigidbodyConstraints.FreezeAll;
            rb.useGravity = false;
        }

    }

    // Turn the ragdoll on.
    public void TurnOn()
    {
        TurnOn(0);
    }

    // Turn the ragdoll on.
    public void TurnOn(Vector3 explosionPosition, float explosionForce)
    {
        foreach (Rigidbody rb in rbs)
        {
            rb.constraints = RigidbodyConstraints.None;
            rb.isKinematic = false;
            rb.useGravity = true;
            // Clearing velocity first makes the push start from rest.
            rb.velocity = Vector3.zero;
        }
        foreach (Rigidbody rb in rbs)
        {
            // The 100-unit radius covers bodies up to that distance from the point, with force
            // falling off by distance.
            rb.AddExplosionForce(explosionForce, explosionPosition, 100.0f);
        }
    }

    // Turn the ragdoll on.
    public void TurnOn(float explosionForce)
    {
        TurnOn(rootObject.transform.position, explosionForce);
    }
}
