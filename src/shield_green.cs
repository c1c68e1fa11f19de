/*
 * Follows plane and gives it a timed shield when getShield is sent, as finalKill_green does. The
 * plane's own box collider is off while this one is on, and both swap back on expiry. Timing and
 * the flashing in the last OverTime seconds work as in shield. The object removes itself at Start
 * when the "green" PlayerPrefs value is 0, which is also what GetInt returns for a missing key.
 */
using UnityEngine;

public class shield_green : MonoBehaviour {

    public GameObject plane;
    public float duration;
    public float flashSpaceTime;
    public float OverTime;

    private float totalTime;
    private float flashTime;
    private float alpha = 0.5f;
    private float OverTime_total;
    private BoxCollider2D BoxCollider;
    private SpriteRenderer render;
    private bool isShield = false;
    private BoxCollider2D planeBox;

    // Use this for initialization
    void Start()
    {
        if(PlayerPrefs.GetInt("green") == 0)
        {
            // Destroy is deferred, so the lookups below still run this frame.
            Destroy(this.gameObject);
        }

        BoxCollider = GetComponent<BoxCollider2D>();
        render = GetComponent<SpriteRenderer>();
        planeBox = plane.GetComponent<BoxCollider2D>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = plane.transform.position;

        if (isShield == true)
        {
            totalTime += Time.deltaTime;
            OverTime_total += Time.deltaTime;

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
                planeBox.enabled = true;
            }
        }
    }

    void getShield()
    {
        // Swapping colliders makes contacts meet the shield's collider instead of the plane's
        // until expiry turns planeBox back on.
        planeBox.enabled = false;
        isShield = true;
        totalTime = 0;
        OverTime_total = 0;
        BoxCollider.enabled = true;
        render.enabled = true;
        render.color = new Color(1f, 1f, 1f, 0.6f);

    }

    void flash()
    {
        if (flashTime > flashSpaceTime)
        {
            // Same alternation as shield: the colour alpha goes -0.5, 0.5, -0.5 and carries over
            // between shields.
            render.color = new Color(1f, 1f, 1f, -alpha);
            alpha = -alpha;
            flashTime = 0;
        }
    }
}
