using UnityEngine;

public class havePlane : MonoBehaviour {

	// Update is called once per frame
	void FixedUpdate () {
	    // Removes the holder once its plane child is gone.
	    if(gameObject.transform.childCount == 0)
        {
            Destroy(this.gameObject);
        }
	}
}
