/*
 * Moves the MainPlayer found at Start to the Spawner position whenever a Player-tagged collider
 * enters this trigger.
 */
using UnityEngine;

public class PlayerSpawner : MonoBehaviour {

	public Transform Spawner;
	private MainPlayer player;

	// Use this for initialization
	void Start () {
		
		player = FindObjectOfType<MainPlayer>();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Player")
		{
			player.transform.position = Spawner.position;
		}
	}
}
