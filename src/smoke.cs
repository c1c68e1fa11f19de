using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Removes the smoke effect once its animation reaches the sprite named smoke_2.
/// </summary>
public class smoke : MonoBehaviour {

    private SpriteRenderer render;

    // Use this for initialization    
    void Start () {
        render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	    if(render.sprite.name == "smoke_2")
        {
            Destroy(this.gameObject);
        }
	}
}
