using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Removes this object once its animation shows the sprite named by Name.
/// </summary>
public class destory_killer : MonoBehaviour {

    public string Name;
    private SpriteRenderer render;

	// Use this for initialization
	void Start () {
        render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so Name must be a frame the animation actually reaches.
		if(render.sprite.name == Name)
        {
            Destroy(this.gameObject);
        }
	}
}
