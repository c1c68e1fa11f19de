using UnityEngine;

public class finalKill_green : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Turns on the green shield and then removes itself; this needs an active object named
        // shield_green.
        GameObject.Find("shield_green").SendMessage("getShield");
        Destroy(this.gameObject);
	}
}
