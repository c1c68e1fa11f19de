/*
 * Spawns bullet_blue at x -10 and a random height from -3.22 to 4.54 every spaceTime seconds. It
 * removes itself once duration has passed, so about duration / spaceTime bullets appear.
 */
using UnityEngine;

public class finalKill_Blue : MonoBehaviour {

    public float spaceTime;
    public float duration;
    public GameObject bullet_blue;

    private float fireTime;
    private float totalTime;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        fireTime += Time.deltaTime;
        totalTime += Time.deltaTime;

        if(fireTime >= spaceTime)
        {
            Instantiate(bullet_blue, new Vector3(-10, Random.Range(-3.22f, 4.54f), -1), new Quaternion(0, 0, 0, 0));
            fireTime = 0;
        }

        if(totalTime >= duration)
        {
            Destroy(this.gameObject);
        }

    }
}
