using UnityEngine;

public class Bullets : MonoBehaviour
{
    private MainPlayer player;

    // Start is called before the first frame update
    void Start()
    {
        player = FindObjectOfType<MainPlayer>();
    }

    /// <summary>
    /// Every listed tag destroys the bullet; only the Player tag also costs life.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Each hit takes 10 from currentlife; player must be found in Start, or this
            // throws.
            player.currentlife = player.currentlife - 10;
            Destroy(this.gameObject);
        }
        if (other.tag == "ground1")
        {
            Destroy(this.gameObject);
        }
        if (other.tag == "ground2")
        {
            Destroy(this.gameObject);
        }
        if (other.tag == "ground3")
        {
            Destroy(this.gameObject);
        }
        if (other.tag == "Roof")
        {
            Destroy(this.gameObject);
        }
    }
}
