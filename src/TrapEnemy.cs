/*
 * A floor-bound turret that aims at Target and fires timed projectiles, acting only while one of
 * its floor flags matches MainPlayer's OnGround flag. Within MaximumLookDistance it rotates to
 * face Target. Within MaximumAttackDistance it calls Attack, which fires along the turret's right
 * axis about every 2 seconds.
 */
using UnityEngine;

public class TrapEnemy : MonoBehaviour
{

    public Transform Target;

    public float MaximumLookDistance = 30.0f;
    public float MaximumAttackDistance = 20.0f;

    private MainPlayer player;

    public float FollowSpeed = 4.0f;
    public float Damping = 6.0f;

    public Transform Projectile;
    public float bulletImpulse;
    public float timer;
    public bool shootagain;

    public Rigidbody2D projectile;

    public bool floor1;
    public bool floor2;
    public bool floor3;


    void Start()
    {
        player = FindObjectOfType<MainPlayer>();
        // Start overrides the inspector value of the force given to each projectile along the
        // turret's right axis.
        bulletImpulse = 500;
    }

    void Update()
    {
        float distanceBetweenTarget = Vector2.Distance(Target.position, transform.position);
        if (distanceBetweenTarget <= MaximumLookDistance)
        {
            if ((floor1 == true && player.OnGround1 == true)  || (floor2 == true && player.OnGround2 == true) || (floor3 == true && player.OnGround3 == true))
            {
                LookAtTarget();
            }

        }

        if (distanceBetweenTarget <= MaximumAttackDistance)
        {
            if ((floor1 == true && player.OnGround1 == true) || (floor2 == true && player.OnGround2 == true) || (floor3 == true && player.OnGround3 == true))
            {
                Attack();
            }
            
        }
     
      
           
    }

    void LookAtTarget()
    {
        // The aim angle is in radians from Atan2 and is converted to degrees for the Z rotation.
        float angle = Mathf.Atan2(Target.position.y - transform.position.y, Target.position.x - transform.position.x);
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Rad2Deg * angle);

    }

    void Attack()
    {
        // shootagain starts false, so the first shot comes 2 seconds into attack range. The timer
        // only advances while Attack is being called, and each projectile is destroyed 2 seconds
        // after it spawns.
        if(shootagain == true)
        {
            Rigidbody2D spawn = Instantiate(projectile, Projectile.transform.position, transform.rotation);
            spawn.AddForce(transform.right * bulletImpulse);
            Destroy(spawn.gameObject, 2);
        }
        timer += Time.deltaTime;
        if(timer != 0)
        {
            shootagain = false;
        }
        if (timer > 2)
        {
            shootagain = true;
            timer = 0;
        }     
    }
}
