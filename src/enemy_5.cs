/*
 * Runs a boss that roams between random grid points, waits waiteTime at each, and fires common or
 * follow bullets on a timer. isTrigger sends getTarget on contact, which pushes the boss range
 * units up or down. HP scales with score at spawn and drops by the plane's attackLevel on every
 * physics step of contact. At zero HP the boss's parent is destroyed, and bossNum and 5 AP are
 * handed back once.
 */
using UnityEngine;

public class enemy_5 : MonoBehaviour {

    public float speed;
    public float range;
    public float waiteTime;
    public float fireSpaceTime;
    public GameObject bullet_common;
    public GameObject bullet_follow;
    public int HP;
    public GameObject[] buff;

    private EnemyManager EnemyManager;
    private bool counted = false;
    private FinalKill finalKill;
    private Control control;
    private float totalTime = 0;
    private float fireTime;
    /// <summary>
    /// Starts at (0, 0), so a new boss first heads there.
    /// </summary>
    private Vector2 target;
    private float odds;
    private Score score;

    // Use this for initialization
    void Start()
    {
        Random.InitState(Random.Range(10, 100));
        control = GameObject.Find("Plane(Clone)").GetComponent<Control>();
        EnemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
        if (EnemyManager == null)
        {
            for (int i = 0; i < 3; i++)
            {
                EnemyManager = GameObject.Find("EnemyManager").GetComponent<EnemyManager>();
                if (EnemyManager != null)
                {
                    break;
                }
            }
        }
        finalKill = GameObject.Find("value").GetComponent<FinalKill>();

        score = GameObject.Find("score").GetComponent<Score>();
        // Integer division steps HP every 200 points: score 800 gives 12, 1000 gives 20 and 1250
        // gives 28. Below 800 the quotient truncates toward zero, so 700 gives 12 and 500 gives 4.
        HP = ((score.score_final - 800) / 200) * 8 + 12;
    }

    // Update is called once per frame
    void Update()
    {
        fireTime += Time.deltaTime;
        totalTime += Time.deltaTime;
        if(fireTime >= fireSpaceTime)
        {
            // One roll per fireSpaceTime: under 0.6 gives nothing, 0.6 to 0.85 gives
            // bullet_common, and 0.85 and up gives bullet_follow.
            odds = Random.value;
            if (odds >= 0.6f && odds < 0.85f)
            {
                Instantiate(bullet_common, transform.position, new Quaternion(0, 0, 0, 0));
            }
            if (odds >= 0.85f && odds < 1f)
            {
                Instantiate(bullet_follow, transform.position, new Quaternion(0, 0, 0, 0));
            }
            fireTime = 0;
        }



        // The exact comparison works because MoveTowards ends on the target. Only x and y are
        // compared, while z is held at -1.
        if (transform.position.x != target.x || transform.position.y != target.y)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(target.x, target.y, -1), speed * Time.deltaTime);
            // Reset while moving so the wait is counted from arrival.
            totalTime = 0;
        }
        else
        {
            if (totalTime >= waiteTime)
            {
                // The integer Random.Range excludes the max, giving x from -6 to 7 and y from -3
                // to 3, inside the play area below.
                target.x = Random.Range(-6, 8);
                target.y = Random.Range(-3, 4);

                totalTime = 0;
            }
        }

        if (transform.position.x > 8.5f || transform.position.x < -6f || transform.position.y > 4f || transform.position.y < -3f)
        {
            // Outside the box x -6 to 8.5 and y -3 to 4, the boss is sent back to (4, 0). The z of
            // this Vector3 is dropped on conversion to Vector2.
            target = new Vector3(4, 0, 1);
        }
    }

    public void getTarget(Transform trigger)
    {
        // Example with range 2: at y 3 the top test fires (5 > 4) and the target is y 1. At y -2
        // the bottom test fires and the target is y 0. In between it is a coin flip.
        if(transform.position.y + range > 4 || transform.position.y - range < -3)
        {
            // Near the top the boss moves down, near the bottom up.
            if(transform.position.y + range > 4)
            {
                target = transform.position + new Vector3(0, -range, 0);
            }
            else
            {
                target = transform.position + new Vector3(0, range, 0);
            }
        }
        else
        {
            if (Random.Range(0,10) < 5)
            {
                target = transform.position + new Vector3(0, range, 0);
            }
            else
            {
                target = transform.position + new Vector3(0, -range, 0);
            }
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "ground":
                {
                    // The boss sits under a parent object, which is what gets destroyed.
                    Destroy(gameObject.transform.parent.gameObject);
                    // bossNum and 5 AP are returned once, both when the boss leaves and when it dies.
                    if (counted == false)
                    {
                        EnemyManager.bossNum--;
                        EnemyManager.currentAP -= 5f;
                        counted = true;
                    }
                    break;
                }
            case "player":
                {
                    // OnTriggerStay2D runs on each physics step of contact, so damage builds up
                    // per step, not per hit.
                    HP -= control.attackLevel;
                    if (HP <= 0)
                    {
                        Destroy(gameObject.transform.parent.gameObject);
                        if (counted == false)
                        {
                            // Boss kills always add 8, whatever the score.
                            finalKill.currentValue += 8;
                            EnemyManager.bossNum--;

                            GameObject.Find("boomSound").SendMessage("play");
                            EnemyManager.currentAP -= 5f;

                            counted = true;
                            // 10% drop chance with the usual 20/20/30/30 buff split.
                            if(Random.value < 0.1f)
                            {
                                float roll = Random.value;

                                if (roll < 0.2f)
                                {
                                    Instantiate(buff[1], transform.position, new Quaternion(0, 0, 0, 0));
                                }
                                if (roll < 0.4f && roll >= 0.2f)
                                {
                                    Instantiate(buff[3], transform.position, new Quaternion(0, 0, 0, 0));
                                }
                                if (roll < 0.7f && roll >= 0.4f)
                                {
                                    Instantiate(buff[0], transform.position, new Quaternion(0, 0, 0, 0));
                                }
                                if (roll <= 1f && roll >= 0.7f)
                                {
                                    Instantiate(buff[2], transform.position, new Quaternion(0, 0, 0, 0));
                                }
                            }
                        }
                    }
                    break;
                }
        }
    }
}
