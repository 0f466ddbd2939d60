/*
 * Gives an object hit points that drop by one on each trigger contact, with a 0.2 second cooldown
 * between accepted changes. At zero the object breaks apart. The chosen colliders are unparented,
 * given rigidbodies and a Coin component, pushed away from the player's position, and destroyed a
 * few seconds later. Then the component disables itself and plays its audio.
 */
using UnityEngine;
using System.Collections.Generic;

public class Breakable : MonoBehaviour
{
    [SerializeField]
    private int health = 3;
    public AudioSource audio;
    public bool destroyMainObject = true;
    public Collider[] innerObjects;
    public bool disableMainCollider = true;
    private float lastDamage;
    protected Collider[] colliders;
    protected Rigidbody rb;
    protected Animator anim;

    public int Health
    {
        get { return health; }
        set
        {
            // An assignment within 0.2 s of the last accepted one is dropped. Because lastDamage
            // starts at 0, nothing is accepted in the first 0.2 s of play. Example: a change at
            // 1.0 s is accepted, one at 1.1 s is ignored, and one at 1.25 s is accepted. Die runs
            // before the new value is stored.
            if (lastDamage + 0.2f < Time.time)
            {
                if (value <= 0)
                    Die();
                health = value;
                lastDamage = Time.time;
            }
        }
    }

    void Awake()
    {
        anim = GetComponent<Animator>();
        colliders = GetComponents<Collider>();
        rb = GetComponent<Rigidbody>();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Die()
    {
        if (disableMainCollider)
        {
            foreach (var col in colliders)
            {
                col.enabled = false;
            }
        }

        // The pieces are the listed inner colliders, plus this object's collider when it stays
        // enabled. Without a list, they are every collider on this object and its children.
        List<Collider> innerObjectsList;
        if (innerObjects != null && innerObjects.Length > 0)
        {
            innerObjectsList = new List<Collider>(innerObjects);
            if (!disableMainCollider)
            {
                var mainCollider = GetComponent<Collider>();
                if (!innerObjectsList.Contains(mainCollider))
                    innerObjectsList.Add(mainCollider);
            }
        }
        else
        {
            innerObjectsList = new List<Collider>(GetComponentsInChildren<Collider>());
        }

        if (innerObjectsList.Count > 0)
        {
            foreach (var obj in innerObjectsList)
            {
                obj.transform.parent = null;
                var objRB = obj.GetComponent<Rigidbody>();
                if (objRB == null)
                    objRB = obj.gameObject.AddComponent<Rigidbody>();

                var coin = obj.gameObject.AddComponent<Coin>();
                coin.DelayedFlyAway();
                objRB.AddExplosionForce(500, PlayerControl.Instance.transform.position, 100);
                if (!destroyMainObject && obj.transform != transform)
                    Destroy(obj.gameObject, 3);
                // With the main object destroyed at 3 s, the pieces go at 2.9 s.
                else if (destroyMainObject)
                    Destroy(obj.gameObject, 2.9f);
            }
            if (destroyMainObject)
                Destroy(gameObject, 3);
        }
        else if (destroyMainObject)
        {
            Destroy(gameObject);
        }
        enabled = false;
        audio.Play();
    }

    /// <summary>
    /// Once health is zero or below, later triggers leave it unchanged, so Die is not reached again
    /// through this path.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (Health > 0)
            Health--;
    }
}
