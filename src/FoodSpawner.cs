/*
 * Drops food at one of fifteen ground points every three seconds while fewer than ten Food-tagged
 * objects exist. Start copies the fifteen inspector transforms into the array that spawning
 * indexes. Each frame, the stop flag from the previous frame either holds the cooldown near zero
 * or lets it run; when it reaches three seconds the spawn flag is raised, one food item is made
 * and the flag is cleared, so one cycle yields one item.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FoodSpawner : MonoBehaviour {

	public GameObject food;
	public Transform[] FoodSpawnerforground = new Transform[15];
	public Transform spawnpoint1ground;
	public Transform spawnpoint2ground;
	public Transform spawnpoint3ground;
	public Transform spawnpoint4ground;
	public Transform spawnpoint5ground;
	public Transform spawnpoint6ground;
    public Transform spawnpoint7ground;
    public Transform spawnpoint8ground;
    public Transform spawnpoint9ground;
    public Transform spawnpoint10ground;
    public Transform spawnpoint11ground;
    public Transform spawnpoint12ground;
    public Transform spawnpoint13ground;
    public Transform spawnpoint14ground;
    public Transform spawnpoint15ground;

    public int count;

    public float Timertospawn;
    public float Timeroflevel;

    public int numberoffood;

    public bool spawningenemies;
    public bool stoppingthespawner;

    void Start () {

		FoodSpawnerforground[0] = spawnpoint1ground;
		FoodSpawnerforground[1] = spawnpoint2ground;
		FoodSpawnerforground[2] = spawnpoint3ground;
		FoodSpawnerforground[3] = spawnpoint4ground;
		FoodSpawnerforground[4] = spawnpoint5ground;
		FoodSpawnerforground[5] = spawnpoint6ground;
        FoodSpawnerforground[6] = spawnpoint7ground;
        FoodSpawnerforground[7] = spawnpoint8ground;
        FoodSpawnerforground[8] = spawnpoint9ground;
        FoodSpawnerforground[9] = spawnpoint10ground;
        FoodSpawnerforground[10] = spawnpoint11ground;
        FoodSpawnerforground[11] = spawnpoint12ground;
        FoodSpawnerforground[12] = spawnpoint13ground;
        FoodSpawnerforground[13] = spawnpoint14ground;
        FoodSpawnerforground[14] = spawnpoint15ground;
        spawningenemies = true;
        stoppingthespawner = false;
    }

    void Update () {
		
        // Zeroing the timer here keeps it below three seconds, so no food spawns while ten or more
        // items exist.
        if (stoppingthespawner == true) {

            Timertospawn = 0;
            spawningenemies = false;
        }

        if (spawningenemies == false) {
            Timertospawn = Timertospawn + Time.deltaTime;
        }

        if (Timertospawn >= 3.0f) {
            spawningenemies = true;
            Timertospawn = 0;
        }

        // Counted before this frame's spawn, so a new item only affects the stop check on the next
        // frame.
        numberoffood = GameObject.FindGameObjectsWithTag("Food").Length;

        Timeroflevel = Timeroflevel + Time.deltaTime;

        if (spawningenemies == true) {

            // Integer Random.Range excludes 15, giving indices 0 to 14; position and rotation are
            // picked separately.
            Instantiate (food, FoodSpawnerforground [Random.Range (0, 15)].position,
                FoodSpawnerforground [Random.Range (0, 15)].rotation);
            spawningenemies = false;

        }


        if (numberoffood >= 10) {

			stoppingthespawner = true;

		} else if (numberoffood < 10) {

			stoppingthespawner = false;
		}

    }
}
