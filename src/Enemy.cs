/*
 * Moves a ground enemy toward the MainPlayer by translating its transform and hurts the player on
 * contact. FixedUpdate measures the distance, turns the enemy through Looking and ramps enemyspeed
 * by 0.1 per physics step; Attacking then moves it. Update also calls Looking, Attacking,
 * SpeedLimits and PlayerNotInFloor every frame. Trigger contacts record which of the three ground
 * tags the enemy stands on, and PlayerNotInFloor compares that with the player's own flags to send
 * the enemy away and remove it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Enemy : MonoBehaviour
{
    public bool Playeronleft;
    public bool PLayeronright;
    public bool OnGround1;
    public bool OnGround2;
    public bool OnGround3;
    public float enemyspeed;
    public float leavecounter;
    public float momentumcounter;
    public float BetweenDistance;
    public Vector2 playerenemyposition;
    public Vector2 enemyposition;
    private MainPlayer player;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<MainPlayer>();
        // A MainPlayer must exist when Start runs; physical contact between its collider and this
        // one is turned off.
        Physics2D.IgnoreCollision(player.GetComponent<Collider2D>(), GetComponent<Collider2D>());
    }

    // Update is called once per frame
    void Update()
    {
        
        // Movement happens from Update as well as from FixedUpdate, so the enemy translates in
        // both loops.
        Looking();
        Attacking();
        SpeedLimits();
        PlayerNotInFloor();
    }

    void FixedUpdate()
    {
        if (player != null)
        {
            playerenemyposition = player.transform.position;
            enemyposition = transform.position;

            BetweenDistance = Vector2.Distance(playerenemyposition, enemyposition);

            if (BetweenDistance <= 50)
            {
                Looking();
            }

            // From rest, 80 physics steps of 0.1 reach the 8 cap set in SpeedLimits; inside the
            // 1-unit dead zone the speed is kept.
            if (playerenemyposition.x < enemyposition.x - 1)
            {
                enemyspeed = enemyspeed - 0.1f;
            }
            if (playerenemyposition.x > enemyposition.x + 1)
            {
                enemyspeed = enemyspeed + 0.1f;
            }

            // Within 20 units FixedUpdate adds a translation on top of the one Update always
            // makes.
            if (BetweenDistance <= 20f)
            {
                Attacking();
            }
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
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

        // Damage needs the player not invencible and a side flag set by Looking; each contact
        // costs 10 life and pushes the player away from the enemy.
        if (player != null)
        {
            if (player.invencible == false)
            {
                if (other.tag == "Player")
                {
                    if (PLayeronright == true)
                    {
                        player.currentlife = player.currentlife - 10;
                        player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.Knockbackx, player.Knockbacky);
                        player.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                    if (Playeronleft == true)
                    {
                        player.currentlife = player.currentlife - 10;
                        player.GetComponent<Rigidbody2D>().velocity = new Vector2(player.Knockbackx * -1, player.Knockbacky);
                        player.GetComponent<SpriteRenderer>().color = Color.red;
                    }
                }
            }
        }
                        
    }
    /// <summary>
    /// The sign of localScale.x mirrors the sprite at 0.8 scale; the side flags stay as they were
    /// while the player is within 1 unit horizontally.
    /// </summary>
    void Looking()
    {
        if (playerenemyposition.x < enemyposition.x - 1)
        {
            transform.localScale = new Vector3(-0.8f, 0.8f, 1);
            Playeronleft = true;
            PLayeronright = false;
        }
        
        if (playerenemyposition.x > enemyposition.x + 1)
        {
            transform.localScale = new Vector3(0.8f, 0.8f, 1);
            PLayeronright = true;
            Playeronleft = false;
        }
    }

    void Attacking()
    {
        // Moves along the local right axis by enemyspeed units per second; a negative speed moves
        // the other way.
        transform.Translate(Vector2.right * enemyspeed * Time.deltaTime);
    }

    void SpeedLimits()
    {
        if (enemyspeed >= 8f)
        {
            enemyspeed = 8;
        }
        if (enemyspeed <= -8f)
        {
            enemyspeed = -8;
        }
    }

    void PlayerNotInFloor()
    {
        // When the enemy stands on a ground the player has left, it heads left at full speed;
        // leavecounter is never reset, so more than 2 seconds of this in total removes the enemy.
        if (((OnGround1 == true) && (player.OnGround1 == false))
            || ((OnGround2 == true) && (player.OnGround2 == false))
            || ((OnGround3 == true) && (player.OnGround3 == false)))
        {
            enemyspeed = -8;
            leavecounter = leavecounter + Time.deltaTime;
        }

        if (leavecounter > 2)
        {
            
            Destroy(this.gameObject);
            
        }
    }
}
