/*
 * Drives an enemy that drifts left, using the EnemyManager, FinalKill and Score objects it finds
 * by name at Start. When it is hit or touches the ground, it pays out once through them. With
 * CARorPlane set to 1 it also drops bombs, both on a timer and once when the plane is just ahead
 * of it. A hit by a "player" collider also plays the shared boom sound and can drop one of four
 * buffs.
 */
using UnityEngine;

public class enemy_1 : MonoBehaviour {

    public float speed;
    public GameObject[] buff;
    /// <summary>
    /// Only the value 1 turns on bombing and the plane lookup; any other value gives a plain
    /// drifting enemy.
    /// </summary>
    public int CARorPlane;
    public GameObject bomb;
    public float dropBombOdds;
    public float BombSpaceTime;

    private Score score;
    private FinalKill finalKill;
    private EnemyManager EnemyManager;
    private bool counted = false;
    private bool aimedBomb = false;
    private float totalTime;
    private GameObject plane;

	void Start () {
        GetComponent<Rigidbody2D>().velocity = new Vector2(-speed, 0);

        // Reseeds Unity's shared Random state with a value drawn from that same state, which
        // changes the sequence every other script draws from afterwards.
        Random.InitState(Random.Range(10, 100));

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

        if (CARorPlane == 1)
        {
            // The plane is looked up only in the case where FixedUpdate later reads it.
            plane = GameObject.Find("Plane(Clone)");
        }
        
        finalKill = GameObject.Find("value").GetComponent<FinalKill>();
        score = GameObject.Find("score").GetComponent<Score>();
	}

    private void FixedUpdate()
    {
        if (CARorPlane == 1)
        {
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this sums physics
            // time.
            totalTime += Time.deltaTime; 

            // Timed bombs: with BombSpaceTime 1 and dropBombOdds 0.25, one roll per second gives a
            // bomb about every 4 seconds on average.
            if (totalTime >= BombSpaceTime)
            {
                totalTime = 0;
                if (Random.value < dropBombOdds)
                {
                    Instantiate(bomb, transform.position, bomb.transform.rotation);
                }
            }

            if (aimedBomb == false)
            {
                if (Random.value <= 0.05f)
                {
                    // The aimed bomb needs the plane 1.2 to 2.2 units to the right of this enemy.
                    // The check runs on about one physics step in twenty and fires at most once
                    // per enemy.
                    if((gameObject.transform.position.x - plane.transform.position.x) < -1.2f)
                    {
                        if (((gameObject.transform.position.x - plane.transform.position.x) > -2.2f))
                        {
                            Instantiate(bomb, transform.position, bomb.transform.rotation);
                            aimedBomb = true;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// OnTriggerStay2D can fire again before Destroy takes effect, so counted stops the score, the
    /// AP count and the buff roll being applied twice.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision)
    {
        switch (collision.tag)
        {
            case "ground":
                {
                    // Destroy takes effect at the end of the frame, so the bookkeeping below still
                    // runs.
                    Destroy(gameObject);
                    // Each enemy leaving the ground hands its AP cost back to the manager, once.
                    if (counted == false)
                    {
                        EnemyManager.currentAP--;
                        counted = true;
                    }
                    break;
                }
            case "player":
                {
                    Destroy(this.gameObject);
                    if (counted == false)
                    {
                        // Below 1600 score a kill adds 8 to finalKill.currentValue, and from 1600
                        // on it adds only 4.
                        if(score.score_final < 1600)
                        {
                            finalKill.currentValue += 8;
                        }
                        else
                        {
                            finalKill.currentValue += 4;
                        }
                        GameObject.Find("boomSound").SendMessage("play");
                        EnemyManager.currentAP--;

                        counted = true;

                        // A 3% drop chance, then roll splits into buff[1] 20%, buff[3] 20%,
                        // buff[0] 30% and buff[2] 30%. The ranges do not overlap, so at most one
                        // buff spawns; roll 0.55, for example, gives buff[0].
                        if(Random.value < 0.03f)
                        {
                            float roll = Random.value;

                            if (roll < 0.2f)
                            {
                                Instantiate(buff[1], transform.position, new Quaternion(0, 0, 0, 0));
                            }
                            if(roll < 0.4f && roll >= 0.2f)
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
