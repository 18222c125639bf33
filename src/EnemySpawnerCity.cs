/*
 * Spawns monsters at six ground points, limiting how many Enemy-tagged objects may exist by
 * elapsed level time: three before 90 seconds, six after. Each frame it reads last frame's stop
 * flag to run the three-second cooldown, counts enemies, advances the level clock, may spawn, then
 * sets the stop flag for the next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnemySpawnerCity : MonoBehaviour {

	public GameObject monster;
	public Transform[] enemyspawnpointforground = new Transform[6];
	public Transform spawnpoint1ground;
	public Transform spawnpoint2ground;
	public Transform spawnpoint3ground;
	public Transform spawnpoint4ground;
	public Transform spawnpoint5ground;
	public Transform spawnpoint6ground;

	public int count;

    public float Timertospawn;
    public float Timeroflevel;

	public int numberofenemies;

    public bool spawningenemies;
    public bool stoppingthespawner;

	void Start () {

		enemyspawnpointforground[0] = spawnpoint1ground;
		enemyspawnpointforground[1] = spawnpoint2ground;
		enemyspawnpointforground[2] = spawnpoint3ground;
		enemyspawnpointforground[3] = spawnpoint4ground;
		enemyspawnpointforground[4] = spawnpoint5ground;
		enemyspawnpointforground[5] = spawnpoint6ground;
        spawningenemies = true;
        stoppingthespawner = false;
    }

    void Update () {
		
        // While stopped, the cooldown is zeroed every frame and then grows by only one frame's
        // time, so it never reaches three seconds and nothing spawns until the count drops.
        if (stoppingthespawner == true) {

            Timertospawn = 0;
            spawningenemies = false;
        }

        if (spawningenemies == false) {
            Timertospawn = Timertospawn + Time.deltaTime;
        }

        if (Timertospawn >= 3.0f) {
            Timertospawn = 0;
        }

        if (Timertospawn == 0) {
            spawningenemies = true;
        }

        numberofenemies = GameObject.FindGameObjectsWithTag ("Enemy").Length;

        Timeroflevel = Timeroflevel + Time.deltaTime;

        if (Timeroflevel < 90 && spawningenemies == true) {

            // Integer Random.Range excludes 6, so indices run 0 to 5; position and rotation use
            // separate picks and can come from different points. Clearing the flag starts the next
            // wait.
            Instantiate (monster, enemyspawnpointforground [Random.Range (0, 6)].position,
                enemyspawnpointforground [Random.Range (0, 6)].rotation);
            spawningenemies = false;

        }

        // This branch leaves the flag set, so after 90 seconds a monster is made every frame until
        // six exist and the stop flag clears it.
        if (Timeroflevel > 90 && spawningenemies == true) {

            Instantiate (monster, enemyspawnpointforground [Random.Range (0, 6)].position,
                enemyspawnpointforground [Random.Range (0, 6)].rotation);

        }


        if (numberofenemies >= 3 && Timeroflevel < 90) {

			stoppingthespawner = true;

		} else if (numberofenemies < 3 && Timeroflevel < 90) {

			stoppingthespawner = false;
		}

		if (Timeroflevel >= 90 && numberofenemies >= 6) {

			stoppingthespawner = true;

		} else if (numberofenemies < 6 && Timeroflevel > 90) {

			stoppingthespawner = false;
		}

    }
}
