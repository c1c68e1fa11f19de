/*
 * Steers an enemy to a point before it joins the leftward drift. Type 0 chases the car's current
 * position on each physics step, and type 1 flies to where the plane was at spawn. On arrival it
 * takes a leftward velocity and disables this component, which ends FixedUpdate. Unity still
 * delivers trigger messages to disabled scripts, so scoring and the 2 AP refund keep working
 * afterwards.
 */
using UnityEngine;

public class enemy_4 : MonoBehaviour {

    public float speed;
    public GameObject[] buff;
    /// <summary>
    /// Values other than 0 and 1 match no case, so this script never moves the enemy.
    /// </summary>
    public int type;

    private Score score;
    private EnemyManager EnemyManager;
    private FinalKill finalKill;
    private GameObject car;
    private bool counted = false;
    private Rigidbody2D rig;
    private Vector3 target;

    // Use this for initialization
    void Start()
    {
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

        // The car may be a scene object or a spawned clone, so both names are tried.
        car = GameObject.Find("Car");
        if (car == null)
        {
            car = GameObject.Find("Car(Clone)");
        }
        rig = GetComponent<Rigidbody2D>();

        finalKill = GameObject.Find("value").GetComponent<FinalKill>();
        score = GameObject.Find("score").GetComponent<Score>();

        // Taken once, so a type 1 enemy aims at the plane's position at spawn, not at a moving
        // one.
        target = GameObject.Find("Plane(Clone)").transform.position;
    }
    

    void FixedUpdate()
    {
        switch (type)
        {
            case 0:
                {
                    // MoveTowards never overshoots, so the position lands on the goal and the
                    // equality test below can pass; Unity compares Vector3 values approximately.
                    gameObject.transform.position = Vector3.MoveTowards(transform.position, car.transform.position, speed * Time.deltaTime);
                    if(gameObject.transform.position == car.transform.position)
                    {
                        rig.velocity = new Vector2(-speed, 0);
                        this.enabled = false;
                    }
                    break;
                }
            case 1:
                {
                    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                    if (gameObject.transform.position == target)
                    {
                        rig.velocity = new Vector2(-speed, 0);
                        this.enabled = false;
                    }
                    break;
                }
        }   
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "ground":
                {
                    Destroy(gameObject);
                    if (counted == false)
                    {
                        // Worth 2 AP, handed back once when it touches the ground.
                        EnemyManager.currentAP -= 2f;
                        counted = true;
                    }
                    break;
                }
            case "player":
                {
                    Destroy(this.gameObject);
                    if (counted == false)
                    {
                        // Below 1800 score a kill adds 8 to finalKill.currentValue, otherwise 4.
                        if(score.score_final < 1800)
                        {
                            finalKill.currentValue += 8;
                        }
                        else
                        {
                            finalKill.currentValue += 4;
                        }
                        GameObject.Find("boomSound").SendMessage("play");
                        EnemyManager.currentAP -= 2f;

                        counted = true;

                        // 6% of kills drop a buff, with the same 20/20/30/30 split across buff[1],
                        // buff[3], buff[0] and buff[2].
                        if (Random.value < 0.06f)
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

                    break;
                }
        }
    }


}
