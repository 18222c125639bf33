/*
 * A corner turret that flips to face the player and fires bullets with a reload delay. FixedUpdate
 * measures the distance to MainPlayer and turns the turret within Enemylookdistance. Within
 * Enemyattackdistance it fires from firepoint with force 1000 whenever bulletcounter is 0. Update
 * runs the reload: in range with bulletobject assigned, bulletcounter becomes 1 and counts 3
 * seconds before returning to 0.
 */
using UnityEngine;

// Corner Turret bullet controls
public class levelcornertraps : MonoBehaviour
{
    private MainPlayer playablecharacter;
    public float Betweendistance;

    public float Enemylookdistance;
    public float Enemyattackdistance;
    public float playerKnockback;

    public Transform target;
    public Transform firepoint;
    public Vector2 enemy;
    public float enemyreloading;
    public Vector2 playerposition;
    public GameObject player;
    public GameObject bulletobject;

    public Rigidbody2D bullet;

    public int bulletcounter;
    public bool HitByRight;
    public bool startcounter;
    public bool distancetostartreloading;

    private void Start()
    {
        playablecharacter = FindObjectOfType<MainPlayer>();
    }
    void Update()
    {

        if (bulletobject != null && distancetostartreloading == true)
        {
            bulletcounter = 1;
        }
        if (bulletcounter == 1)
        {
            enemyreloading += Time.deltaTime;
        }
        if (enemyreloading >= 3)
        {
            bulletcounter = 0;
            enemyreloading = 0;
        }
        var characterposition = playablecharacter.transform.position;
        // HitByRight is only ever set to true here, when the player's X is greater than the
        // turret's.
        if(characterposition.x > transform.position.x)
        {
            HitByRight = true;
        }
        
    }

    void FixedUpdate()
    {
        playerposition = playablecharacter.transform.position;
        enemy = transform.position;
        Betweendistance = Vector2.Distance(playablecharacter.transform.position, transform.position);
        if (Betweendistance < Enemylookdistance)
        {
            lookatme();
        }
        if (startcounter == false && Betweendistance < Enemyattackdistance)
        {
            distancetostartreloading = true;

            if (bulletcounter == 0)
            {
                Rigidbody2D spawn = Instantiate(bullet, firepoint.position, firepoint.rotation);
                spawn.AddForce(firepoint.right * 1000);
            }
        }
    }

    void lookatme()
    {
        // A Y rotation of 180 mirrors the turret to face left, and with equal X positions the
        // facing stays as it was.
        if (playerposition.x < enemy.x)
        {
            transform.eulerAngles = new Vector2(0, 180);
        }
        else if (playerposition.x > enemy.x)
        {
            transform.eulerAngles = new Vector2(0, 0);
        }
    }
}
