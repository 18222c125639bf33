/*
 * Drives a chasing enemy that hunts the MainPlayer2 object with physics velocity and loses health
 * on contact. FixedUpdate nudges enemyspeed and enemyspeedy toward the player and applies them
 * through Attacking. Update rolls fresh knockback values each frame and counts down the knockback
 * lock. OnTriggerEnter2D bounces the enemy off scenery, which sets knockbackboolflag and suspends
 * chasing for 0.5 seconds, and it applies damage both ways when the enemy touches the player.
 * Knockout removes the enemy and adds 100 points once enemyhealth reaches zero.
 */
using UnityEngine;

public class CityEnemy : MonoBehaviour
{
    public float enemyspeed;
    public float enemyspeedy;
    public float BetweenDistance;
    public float knockbackx;
    public float knockbacky;
    public float knockbackxPlayer;
    public float knockbackyPlayer;
    public float knockbacktimer;
    public bool knockbackboolflag;
    public bool FacingRight;
    public bool FacingLeft;
    public float enemyhealth;
    public Vector2 playerenemyposition;
    public Vector2 enemyposition;
    public MainPlayer2 playerisenemy;
    private ScoreUI scorescript; //includes enemy knockout points

    // Start is called before the first frame update
    void Start()
    {
        playerisenemy = FindObjectOfType<MainPlayer2>();
        scorescript = FindObjectOfType<ScoreUI>();
        enemyhealth = 100;

        knockbackboolflag = false;
        // A MainPlayer2 must exist when Start runs, since its BoxCollider2D is read here; physical
        // contact between that collider and this one is turned off.
        Physics2D.IgnoreCollision(playerisenemy.GetComponent<BoxCollider2D>(), this.gameObject.GetComponent<BoxCollider2D>());
    }

    

    // Update is called once per frame
    void Update()
    {
        Knockout();

        // Stops objects on layer 10 from colliding with each other, repeated every frame.
        Physics2D.IgnoreLayerCollision(10,10);

        // Integer Random.Range excludes its upper bound, so knockbackx is 4 to 7 and knockbacky
        // starts as -8 to 7.
        knockbackx = Random.Range(4,8);
        knockbacky = Random.Range(-8,8);
        // Small vertical rolls are pushed outward: -2 to 1 become -6, and -3, 2 and 3 become 6, so
        // the bounce always has at least 4 of vertical speed.
        if ((knockbacky >= -3) && (knockbacky <= 3))
        {
            if ((knockbacky >= -2) && (knockbacky <= 1))
            {
                knockbacky = -6;
            }
            else
            {
                knockbacky = 6;
            }
        }
        

        if (knockbackboolflag == true)
        {
            knockbacktimer = knockbacktimer + Time.deltaTime;
        }

        // Ends the lock half a second after a bounce began; the timer only advances while the flag
        // is set.
        if (knockbacktimer >= 0.5)
        {
            knockbackboolflag = false;
            knockbacktimer = 0;
        }
    }

    void FixedUpdate()
    {
        if (playerisenemy != null)
        {
            // Clamps both speeds to -8..8 before this step adds its 0.5 or 0.2.
            SpeedLimits();
            

            playerenemyposition = playerisenemy.transform.position;
            enemyposition = this.gameObject.transform.position;

            BetweenDistance = Vector2.Distance(playerenemyposition, enemyposition);

            // While the bounce lock is on, no steering or Attacking happens, so the velocity set
            // in OnTriggerEnter2D carries the enemy.
            if (knockbackboolflag == false)
            {
                // Within 1 unit horizontally neither branch runs and enemyspeed keeps its value.
                // The side also fixes knockbackxPlayer: -5 to -3 when the player is left, 2 to 4
                // when right.
                if (playerenemyposition.x < enemyposition.x - 1)
                {
                    enemyspeed = enemyspeed - 0.5f;
                    FacingLeft = true;
                    FacingRight = false;
                    knockbackxPlayer = Random.Range(-5, -2);
                }
                if (playerenemyposition.x > enemyposition.x + 1)
                {
                    enemyspeed = enemyspeed + 0.5f;
                    FacingRight = true;
                    FacingLeft = false;
                    knockbackxPlayer = Random.Range(2, 5);
                }

                // Vertical acceleration is gentler at 0.2 per step; knockbackyPlayer follows the
                // same rule, -5 to -3 below or 2 to 4 above.
                if (playerenemyposition.y > enemyposition.y + 1)
                {
                    enemyspeedy = enemyspeedy + 0.2f;
                    knockbackyPlayer = Random.Range(2, 5);
                }
                if (playerenemyposition.y < enemyposition.y - 1)
                {
                    enemyspeedy = enemyspeedy - 0.2f;
                    knockbackyPlayer = Random.Range(-5, -2);
                }
                // Beyond 100 units the enemy stops setting its velocity and keeps whatever it last
                // had.
                if (BetweenDistance <= 100)
                {
                    Attacking();
                }
            }
       
        }
    }


    void OnTriggerEnter2D(Collider2D other)
    {
        // Each scenery hit throws the enemy opposite to the way it faces; until a Facing flag is
        // set by FixedUpdate, nothing happens.
        if (other.tag == "Building")
        {
            if (FacingLeft == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(knockbackx, knockbacky);
                knockbackboolflag = true;
            }
            if (FacingRight == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(-knockbackx, knockbacky);
                knockbackboolflag = true;
            }
        }
        if (other.tag == "Car")
        {
            if (FacingLeft == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(knockbackx, knockbacky);
                knockbackboolflag = true;
            }
            if (FacingRight == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(-knockbackx, knockbacky);
                knockbackboolflag = true;
            }
        }
        if (other.tag == "Boundary")
        {
            if (FacingLeft == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(knockbackx, knockbacky);
                knockbackboolflag = true;
            }
            if (FacingRight == true)
            {
                this.GetComponent<Rigidbody2D>().velocity = new Vector2(-knockbackx, knockbacky);
                knockbackboolflag = true;
            }
        }
        // Contact costs the player 10 and the enemy 50, so two player contacts from the starting
        // 100 knock the enemy out.
        if (other.tag == "Player")
        {
            playerisenemy.GetComponent<Rigidbody2D>().velocity = new Vector2(knockbackxPlayer, knockbackyPlayer);
            playerisenemy.GetComponent<SpriteRenderer>().color = Color.red;
            playerisenemy.currenthealth = playerisenemy.currenthealth - 10;
            enemyhealth = enemyhealth - 50;
            playerisenemy.knockbackboolflagplayer = true;
        }

        // A stick hit also takes 50; any two hits of either kind bring enemyhealth to zero.
        if (other.tag == "stick")
        {
            enemyhealth = enemyhealth - 50;
        }
    }

    void Attacking()
    {
        // Replaces the Rigidbody2D velocity outright with the current speeds on each physics step
        // it is called.
        this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(enemyspeed, enemyspeedy);
    }
    

    void SpeedLimits()
    {
        if (enemyspeed <= -8)
        {
            enemyspeed = -8;
        }
        if (enemyspeed >= 8)
        {
            enemyspeed = 8;
        }
        if (enemyspeedy <= -8)
        {
            enemyspeedy = -8;
        }
        if (enemyspeedy >= 8)
        {
            enemyspeedy = 8;
        }
    }

    void Knockout()
    {
        // Runs at the top of Update; the score bonus is skipped if no ScoreUI was found.
        if (enemyhealth <= 0)
        {
            if (scorescript)
            {
                scorescript.score = scorescript.score + 100;
            }
            Destroy(this.gameObject);
        }
    }
}
