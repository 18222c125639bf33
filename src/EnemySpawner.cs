/*
 * Spawns waves of enemies near whichever floor the player is on and caps how many exist at once.
 * Each Update counts objects tagged Enemy and advances a level timer. For the first 90 seconds
 * each wave is one flying and one ground monster at that floor's spawn points; after that each
 * wave is one monster at the spawner's own position. A 3-second timer paces the waves. The
 * stoppingthespawner flag is set from the enemy count at the end of each Update and holds spawning
 * back at the start of the next one.
 */
using System;
using UnityEngine;

//spawns enemies in array at random locations
public class EnemySpawner : MonoBehaviour
{
    public GameObject monster;
    public GameObject flymonster;

    /// <summary>
    /// Indices 0–1, 2–3 and 4–5 belong to floors 1, 2 and 3, and Start fills all six slots from the
    /// individual spawnpoint fields.
    /// </summary>
    public Transform [] enemyspawnpoint = new Transform [6];
    public Transform [] enemyspawnpointforground = new Transform[6];

    MainPlayer player;
    public Transform spawnpoint1;
    public Transform spawnpoint2;
    public Transform spawnpoint1ground;
    public Transform spawnpoint2ground;
    public Transform spawnpoint3;
    public Transform spawnpoint4;
    public Transform spawnpoint3ground;
    public Transform spawnpoint4ground;
    public Transform spawnpoint5;
    public Transform spawnpoint6;
    public Transform spawnpoint5ground;
    public Transform spawnpoint6ground;

    public int count;
    public float Timertospawn;
    public float Timeroflevel;

    public int numberofenemies;
    public bool spawningenemies;
    public bool stoppingthespawner;

    void Start()
    {
        //arrays of the flying and ground monsters' spawnpoints
         player = FindObjectOfType<MainPlayer>();
         enemyspawnpointforground[0] = spawnpoint1ground;
         enemyspawnpointforground[1] = spawnpoint2ground;
         enemyspawnpoint[0] = spawnpoint1;
         enemyspawnpoint[1] = spawnpoint2;
         enemyspawnpointforground[2] = spawnpoint3ground;
         enemyspawnpointforground[3] = spawnpoint4ground;
         enemyspawnpoint[2] = spawnpoint3;
         enemyspawnpoint[3] = spawnpoint4;
         enemyspawnpointforground[4] = spawnpoint5ground;
         enemyspawnpointforground[5] = spawnpoint6ground;
         enemyspawnpoint[4] = spawnpoint5;
         enemyspawnpoint[5] = spawnpoint6;
        spawningenemies = true;

        stoppingthespawner = false;
    }

   
    void Update()
    {
        //stops spawning enemies
        if (stoppingthespawner == true)
        {
            // While stopped, the timer is held at 0 and no wave spawns, even while paused; the
            // count check at the end lifts the stop.
            Timertospawn = 0;
            spawningenemies = false;
        }

        // After a wave clears spawningenemies, this timer runs for 3 seconds and wraps to exactly
        // 0, and the check below re-arms spawning in that same frame. While stopped, this
        // increment bumps the timer off 0, so once the stop lifts the next wave still waits about
        // 3 seconds.
        if(spawningenemies == false)
        {
            Timertospawn += Time.deltaTime;
        }
        if(Timertospawn >= 3)
        {
            Timertospawn = 0;
        }
        if(Timertospawn == 0 && stoppingthespawner == false)
        {
            spawningenemies = true;
        }
        // The count is taken before this frame's spawns, so the cap checks at the end use the
        // total from before any monster created here.
        numberofenemies = GameObject.FindGameObjectsWithTag("Enemy").Length;
        //if some monsters die the spawner will start spawning more and more till meeting the requirement
        Timeroflevel += Time.deltaTime;
        //spawns random monsters and flying monsters 

        //for the first 90 seconds u'll be dealing with them.
        if ((Timeroflevel < 90) && (spawningenemies == true))
        {
            // Random.Range with ints excludes its maximum, so (0, 2) picks index 0 or 1.
            // MainPlayer's trigger handler sets one OnGround flag and clears the other two. If no
            // flag is set yet, spawningenemies stays true and nothing spawns until the player
            // touches a ground trigger.
            if(player.OnGround1 == true)
            {
                Instantiate(flymonster, enemyspawnpoint[UnityEngine.Random.Range(0, 2)].position, enemyspawnpoint[UnityEngine.Random.Range(0, 2)].rotation);
                Instantiate(monster, enemyspawnpointforground[UnityEngine.Random.Range(0, 2)].position, enemyspawnpointforground[UnityEngine.Random.Range(0, 2)].rotation);
                spawningenemies = false;
            }
            if (player.OnGround2 == true)
            {
                Instantiate(flymonster, enemyspawnpoint[UnityEngine.Random.Range(2, 4)].position, enemyspawnpoint[UnityEngine.Random.Range(2, 4)].rotation);
                Instantiate(monster, enemyspawnpointforground[UnityEngine.Random.Range(2, 4)].position, enemyspawnpointforground[UnityEngine.Random.Range(2, 4)].rotation);
                spawningenemies = false;
            }
            if (player.OnGround3 == true)
            {
                Instantiate(flymonster, enemyspawnpoint[UnityEngine.Random.Range(4, 6)].position, enemyspawnpoint[UnityEngine.Random.Range(4, 6)].rotation);
                Instantiate(monster, enemyspawnpointforground[UnityEngine.Random.Range(4, 6)].position, enemyspawnpointforground[UnityEngine.Random.Range(4, 6)].rotation);
                spawningenemies = false;
            }
            
        }
        //after 90 seconds your mission will change to ending them all
        if (Timeroflevel > 90 && spawningenemies == true)
        {
            // Past 90 seconds each wave is a single ground monster at the spawner's own transform,
            // not at a floor spawn point.
            Instantiate(monster, transform.position, transform.rotation);
            spawningenemies = false;
        }

        // Before 90 seconds the cap is 3 enemies, and afterwards it is 6. For example, with 4
        // enemies at 30 seconds the stop is set, and once the count drops to 2 it clears.
        if (numberofenemies >= 3 && Timeroflevel < 90)
        {
            stoppingthespawner = true;
        }
        else if (numberofenemies < 3 && Timeroflevel < 90)
        {
            stoppingthespawner = false;
        }
        if (Timeroflevel >= 90 && numberofenemies >= 6)
        {
            stoppingthespawner = true;
        }
        else if (numberofenemies < 6 && Timeroflevel > 90)
        {
            stoppingthespawner = false;
        }
    }
}
