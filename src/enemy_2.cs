/*
 * Runs an enemy that flies left for firstTime seconds, halts, fires bulletNum bullets one every
 * bulletSpaceTime, then moves on leftwards a little slower. Each exit over the ground or kill
 * returns 2 AP once. A kill also feeds finalKill, plays the boom sound and may drop a buff, with
 * the drop chance fixed at spawn from the score.
 */
using UnityEngine;

public class enemy_2 : MonoBehaviour {

    public float speed;
    public float firstTime;
    public float bulletSpaceTime;
    public int bulletNum;
    public GameObject bullet;
    public GameObject[] buff;

    private EnemyManager EnemyManager;
    private Score score;
    private FinalKill finalKill;
    private float totalTime;   
    private float bulletTime;  
    /// <summary>
    /// 0 is still approaching, 1 is stopped and firing, and 2 has fired every bullet and is
    /// leaving.
    /// </summary>
    private int state;   
    private bool counted;
    private float buffOdds;

    void Start()
    {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);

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

        if(score == null)
        {
            for (int i = 0; i < 3; i++)
            {
                score = GameObject.Find("score").GetComponent<Score>();
                if (score != null)
                {
                    break;
                }
            }
        }
        
        finalKill = GameObject.Find("value").GetComponent<FinalKill>();

        // Below 500 score one kill in five drops a buff; from 500 on, one in fifty does.
        if(score.score_final < 500)
        {
            buffOdds = 0.2f;
        }
        else
        {
            buffOdds = 0.02f;
        }
    }

    private void FixedUpdate()
    {
        // Trace with firstTime 2, bulletSpaceTime 0.5 and bulletNum 3: once totalTime reaches 2
        // the enemy stops, bullets come at about 2.5, 3 and 3.5 seconds, and then it leaves in
        // state 2.
        if (totalTime >= firstTime && state != 2)
        {
            if (state == 0)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                state = 1;
            }

            bulletTime += Time.deltaTime;
            if (bulletTime >= bulletSpaceTime)
            {
                Instantiate(bullet, transform.position, new Quaternion(0, 0, 0, 0));
                // The leaving step happens only when the count hits exactly zero, so bulletNum has
                // to start at one or more.
                bulletNum--;
                bulletTime = 0;

                if (bulletNum == 0)
                {
                    // The exit speed is one unit slower than the approach: speed 3 gives a
                    // velocity of -2.
                    GetComponent<Rigidbody2D>().velocity = new Vector2(-speed + 1, 0);
                    state = 2;
                }
            }
        }
        else
        {
            // totalTime grows while approaching and again after leaving, but is frozen while
            // firing.
            totalTime += Time.deltaTime;
        }
    }

    void OnTriggerStay2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "ground":
                {
                    Destroy(gameObject);
                    // This enemy is worth 2 AP, returned once, both when it leaves and when it
                    // is killed.
                    if (counted == false)
                    {
                        EnemyManager.currentAP -= 2;
                        counted = true;
                    }
                    break;
                }
            case "player":
                {
                    Destroy(this.gameObject);
                    if (counted == false)
                    {
                        // Below 1200 score a kill adds 8 to finalKill.currentValue, otherwise 4.
                        if (score.score_final < 1200)
                        {
                            finalKill.currentValue += 8;
                        }
                        else
                        {
                            finalKill.currentValue += 4;
                        }
                        GameObject.Find("boomSound").SendMessage("play");
                        EnemyManager.currentAP -= 2;

                        counted = true;
                        // Same buff split as the other enemies: buff[1] and buff[3] 20% each,
                        // buff[0] and buff[2] 30% each.
                        if (Random.value < buffOdds)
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
