using UnityEngine;

public class finalKill_red : MonoBehaviour {

    public GameObject[] buff;

	// Use this for initialization
	void Start () {
        // Two random buffs enter at the right edge.
        Instantiate(buff[Random.Range(0, 4)], new Vector3(9.8f, 2.3f, -1), new Quaternion(0, 0, 0, 0));
        Instantiate(buff[Random.Range(0, 4)], new Vector3(9.8f, -2.26f, -1), new Quaternion(0, 0, 0, 0));

        Destroy(this.gameObject);
    }
}
