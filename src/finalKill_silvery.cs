/*
 * Spawns killer four times, one every spaceTime, moving down 2.5 each time, then removes itself. A
 * start at y 3.75 gives rows 3.75, 1.25, -1.25 and -3.75.
 */
using UnityEngine;

public class finalKill_silvery : MonoBehaviour {

    public float spaceTime;
    public GameObject killer;
    public Vector3 position;

    private float tTime = 0;
    private int num = 4;

	// Update is called once per frame
	void FixedUpdate () {
        tTime += Time.deltaTime;

        if(tTime > spaceTime)
        {
            Instantiate(killer, position, new Quaternion(0, 0, 0, 0));
            tTime = 0;
            num -= 1;
            position -= new Vector3(0, 2.5f, 0);
        }

        if(num == 0)
        {
            Destroy(this.gameObject);
        }
	}
}
