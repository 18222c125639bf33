/*
 * Flies an enemy toward the MainPlayer by setting its Rigidbody2D velocity and hurts the player on
 * contact. Update refreshes both positions and runs the 0.75-second lock that follows a bounce off
 * a ground. FixedUpdate reads those positions to turn the sprite, apply the current speed and
 * speedy, then pick new values of 3 or -3. Trigger contacts with the three ground tags both bounce
 * the enemy and record which ground it touched, which PlayerNotInFloor compares with the player's
 * ground flags.
 */
using UnityEngine;

public class FlyingEnemy : MonoBehaviour
{
    public bool facingleft;
    public bool facingright;
    public bool OnGround1;
    public bool OnGround2;
    public bool OnGround3;
    public float KnockbackTimer;
    public bool gothitbyfloor;
    public float speed;
    public float speedy;
    public float deathcounter;
    private MainPlayer player;
    public Vector2 playerenemyposition;
    public Vector2 enemyposition;
    public float BetweenDistances;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<MainPlayer>();
        // A MainPlayer with both a CircleCollider2D and a BoxCollider2D must exist; physical
        // contact with both is turned off.
        Physics2D.IgnoreCollision(player.GetComponent<CircleCollider2D>(), GetComponent<Collider2D>());
        Physics2D.IgnoreCollision(player.GetComponent<BoxCollider2D>(), GetComponent<Collider2D>());
    }

    // Update is called once per frame
    void Update()
    {
        // Positions are refreshed here in Update, so FixedUpdate works with the values from the
        // latest frame.
        playerenemyposition = player.transform.position;
        enemyposition = this.gameObject.transform.position;

        BetweenDistances = Vector2.Distance(playerenemyposition, enemyposition);

        if (gothitbyfloor == true)
        {
            KnockbackTimer = KnockbackTimer + Time.deltaTime;
        }

        // The lock lasts 0.75 seconds from the bounce; while it holds, FixedUpdate skips Attacking
        // and the bounce velocity carries the enemy.
        if (KnockbackTimer >= 0.75)
        {
            gothitbyfloor = false;
            KnockbackTimer = 0;
        }

        PlayerNotInFloor();
    }

    void FixedUpdate()
    {
        Looking();
        if (gothitbyfloor == false)
        {
            // Attacking applies the speeds chosen in the previous physics step, because new values
            // are assigned only after it.
            Attacking();
        }
        // The horizontal dead zone is 2 units and the vertical one 1; inside them the last value
        // stays, so the enemy keeps drifting. Example: player 1.5 right and 3 above keeps the old
        // speed but sets speedy to 3.
        if (playerenemyposition.x > enemyposition.x + 2)
        {
            speed = 3f;
        }
        if (playerenemyposition.x < enemyposition.x - 2)
        {
            speed = -3f;
        }
        if (playerenemyposition.y > enemyposition.y + 1)
        {
            speedy = 3f;
        }
        if (playerenemyposition.y < enemyposition.y - 1)
        {
            speedy = -3f;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Touching any ground bounces the enemy up at 5 and sideways at 5 in the direction it
        // faces; with neither facing flag set only the ground flags change.
        if ((other.tag == "ground1") && (facingleft == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
            gothitbyfloor = true;
        }
        if ((other.tag == "ground1") && (facingright == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 5);
            gothitbyfloor = true;
        }

        if ((other.tag == "ground2") && (facingleft == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
            gothitbyfloor = true;
        }
        if ((other.tag == "ground2") && (facingright == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 5);
            gothitbyfloor = true;
        }

        if ((other.tag == "ground3") && (facingleft == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
            gothitbyfloor = true;
        }
        if ((other.tag == "ground3") && (facingright == true))
        {
            this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 5);
            gothitbyfloor = true;
        }

        if (other.tag == "ground1")
        {
            OnGround1 = true;
            OnGround2 = false;
            OnGround3 = false;
        }
        if (other.tag == "ground2")
        {
            OnGround2 = true;
            OnGround1 = false;
            OnGround3 = false;
        }
        if (other.tag == "ground3")
        {
            OnGround3 = true;
            OnGround1 = false;
            OnGround2 = false;
        }

        // Each contact with a player that is not invencible costs 10 life and pushes the player
        // the way the enemy faces.
        if (player != null)
        {
            if (player.invencible == false)
            {
                if (other.tag == "Player")
                {
                    if (facingleft == true)
                    {
                        player.currentlife = player.currentlife - 10;
                        player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.Knockbackx * -1, player.Knockbacky);
                        player.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                    if (facingright == true)
                    {
                        player.currentlife = player.currentlife - 10;
                        player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.Knockbackx, player.Knockbacky);
                        player.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                }
            }
        }
    }

    void Looking()
    {
        if (playerenemyposition.x > enemyposition.x + 1)
        {
            transform.localScale = new Vector3(5f, 5f, 5f);
            facingleft = false;
            facingright = true;
        }
        if (playerenemyposition.x < enemyposition.x - 1)
        {
            transform.localScale = new Vector3(-5f, 5f, 5f);
            facingright = false;
            facingleft = true;
        }
    }

    void Attacking()
    {
        this.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(speed, speedy);
    }

    /// <summary>
    /// The -8 set here is used by the next Attacking call and may then be replaced by 3 or -3 once
    /// the player is outside the horizontal dead zone; deathcounter never resets, so over 2 seconds
    /// of total mismatch removes the enemy.
    /// </summary>
    void PlayerNotInFloor()
    {
        if (((OnGround1 == true) && (player.OnGround1 == false))
            || ((OnGround2 == true) && (player.OnGround2 == false))
            || ((OnGround3 == true) && (player.OnGround3 == false)))
        {
            speed = -8;
            deathcounter = deathcounter + Time.deltaTime;
            if (deathcounter > 2)
            {
                Destroy(this.gameObject);
            }
        }
    }
 }
