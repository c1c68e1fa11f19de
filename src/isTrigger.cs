/*
 * Keeps this trigger on enemy. On each physics step it touches a "player" collider other than the
 * plane, it sends getTarget to enemy, as enemy_5 defines.
 */
using UnityEngine;

public class isTrigger : MonoBehaviour {

    public GameObject enemy;

	// Update is called once per frame
	void Update () {
        transform.position = enemy.transform.position;

    }

    void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "player" && collision.name != "Plane(Clone)")
        {
            enemy.SendMessage("getTarget", collision.transform);
        }
    }
}
