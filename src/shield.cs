/*
 * Shows a shield and its collider for duration seconds after getShield arrives, then hides both.
 * It flashes during the last OverTime seconds. type 0 makes it opaque and 1 makes it translucent.
 */
using UnityEngine;

public class shield : MonoBehaviour {

    public float duration;
    public float flashSpaceTime;
    public float OverTime;
    public int type = 0; //1：透明 0：不透明

    private float totalTime;
    private float flashTime;
    private float alpha = 0.5f;
    private float OverTime_total;
    private BoxCollider2D BoxCollider;
    private SpriteRenderer render;

    public bool isShield = false;

	// Use this for initialization
	void Start () {
        BoxCollider = GetComponent<BoxCollider2D>();
        render = GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
	    if(isShield == true)
        {
            totalTime += Time.deltaTime;
            OverTime_total += Time.deltaTime;

            // Flashing starts at duration minus OverTime: duration 5 and OverTime 1.5 start it at
            // 3.5 seconds.
            if (OverTime + OverTime_total >= duration)
            {
                flashTime += Time.deltaTime;

                if (flashTime >= flashSpaceTime)
                {
                    flash();
                }
            }

            if (totalTime >= duration)
            {
                isShield = false;
                BoxCollider.enabled = false;
                render.enabled = false;
            }
        }
    }

    /// <summary>
    /// Private, so only a SendMessage by name can start it from outside. It resets the timers but
    /// leaves alpha and flashTime as they were.
    /// </summary>
    void getShield()
    {
        isShield = true;
        totalTime = 0;
        OverTime_total = 0;
        BoxCollider.enabled = true;
        render.enabled = true;

        if (type == 0)
        {
            render.color = new Color(1f, 1f, 1f, 1);
        }
        else
        {
            render.color = new Color(1f, 1f, 1f, 0.6f);
        }
    }

    void flash()
    {
        if (flashTime > flashSpaceTime)
        {
            // The alpha field starts at 0.5, so the colour alpha alternates -0.5, 0.5, -0.5 from
            // one flash to the next.
            render.color = new Color(1f, 1f, 1f, -alpha);
            alpha = -alpha;
            flashTime = 0;
        }
    }
}
