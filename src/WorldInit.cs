/*
 * Spawns the configured prefabs when the scene starts, then removes itself. Persistent prefabs are
 * tracked in a static list, so a scene reload does not make a second persistent copy. Ordinary
 * prefabs are spawned every time, plus one random entry from randomSpawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldInit : MonoBehaviour
{
    public static List<GameObject> instantiatedObjects;

    public GameObject[] prefabs;
    public GameObject[] dontDestroyOnLoadPrefabs;
    public GameObject[] randomSpawn;

    void Awake()
    {
        if (instantiatedObjects == null)
        {
            instantiatedObjects = new List<GameObject>();
        }
        for (int i = 0; i < dontDestroyOnLoadPrefabs.Length; i++)
        {
            if (!instantiatedObjects.Contains(dontDestroyOnLoadPrefabs[i]))
            {
                GameObject go = Instantiate(dontDestroyOnLoadPrefabs[i]);
                DontDestroyOnLoad(go);
                // The list records the prefab asset, not the clone, so later checks match by
                // prefab.
                instantiatedObjects.Add(dontDestroyOnLoadPrefabs[i]);
            }
        }

        for (int i = 0; i < prefabs.Length; i++)
        {
            // Null slots are skipped.
            if (prefabs[i] != null)
            {
                Instantiate(prefabs[i]);
            }
        }

        if (randomSpawn != null && randomSpawn.Length > 0)
        {
            GameObject go = randomSpawn.RandomItem();
            if (go != null)
            {
                Instantiate(go);
            }
        }

        // Removes only this component; its GameObject remains.
        Destroy(this);
    }

    /// <summary>
    /// Linear scan; returns false for an empty array.
    /// </summary>
    bool Contains(int[] array, int number)
    {
        for (int i = 0; i < array.Length; i++)
        {
            if (array[i] == number)
            {
                return true;
            }
        }
        return false;
    }
	// Use this for initialization
	void Start () 
	{
	
	}

	void Update()
	{
	    
	}
}
