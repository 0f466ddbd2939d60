/*
 * Gives an egg a random mesh. Outside the menu, a 1-in-100 roll replaces it with a random bonus,
 * and the egg moves up one parent level. Once a "magnetSphere" trigger touches it, Update pulls it
 * toward the PlayerControl every frame.
 */
using UnityEngine;

public class eggMover : MonoBehaviour 
{
	public bool isMagneted = false;
	private PlayerControl pl;
	private float step;
    public Mesh[] eggsMeshs;
    public GameObject[] bonuses;
    public bool inMenu;
	void Start () 
	{
        GetComponent<MeshFilter>().mesh = eggsMeshs[Random.Range(0, eggsMeshs.Length)];

        if (!inMenu)
        {
            // The integer range excludes 100, giving 0–99, so the bonus chance is 1%.
            int bonusRoll = Random.Range(0, 100);

            if (bonusRoll == 0)
            {
                GameObject go = Instantiate(bonuses[Random.Range(0, bonuses.Length)], transform.position,
                                        Quaternion.Euler(new Vector3(270, 90, 270)));
                go.transform.parent = transform.parent;
                Destroy(gameObject);
            }
            transform.parent = transform.parent.parent;
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
		if(isMagneted)
		{
		    // While the egg is left of the player on x, step resets to (6 − distance) × deltaTime.
		    // Otherwise step keeps growing by 5 per second.
		    if (transform.position.x < pl.transform.position.x)
		        step = (6 - Vector3.Distance(transform.position, pl.transform.position))*Time.deltaTime;//скорость притяжения
		    else
		        step += 5*Time.deltaTime;
		    // The extra += deltaTime makes the pull grow each frame. At a distance of 2 and dt
		    // 0.02, step is 0.08 + 0.02 = 0.10.
		    transform.position = Vector3.MoveTowards(transform.position, pl.transform.position, step += Time.deltaTime);//притяжение
		}
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.CompareTag("magnetSphere"))
		{
			isMagneted = true;//притягиваем яйцо
            pl = FindObjectOfType<PlayerControl>();
		}
	}
							
}
