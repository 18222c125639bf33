/*
 * Controls a top-down player that moves in four directions with WASD. Holding an arrow key rotates
 * the sprite that way and plays the attack animation for half a second. Each Update handles input,
 * redraws the health bar from currenthealth over a maximum of 200, then winds down knockback: half
 * a second after the flag is raised, the color, velocity and flag are reset. An end prompt appears
 * at the EndTextTrigger once the level timer has reached 0.
 */
using UnityEngine;

//i placed it in outerspace, i wasn't sure which character to give this script too.
public class MainPlayer2 : MonoBehaviour
{
    public float speed;
    public bool CanEnd;

    public Animator attacking;
    public bool attacks;
    public float attackcountdown;

    public float currenthealth;
    public float MaxHealth;
    public float CalculatingHealth;

    public float knockbacktimerforplayer;
    public bool knockbackboolflagplayer;

    public GameObject HealthBar;
    public GameObject Endtext;
    private Timer timescript;
    private CityEnemy enemy;

    private void Start()
    {
        enemy = FindObjectOfType<CityEnemy>();
        timescript = FindObjectOfType<Timer>();
        CanEnd = false;
        MaxHealth = 200;
        currenthealth = MaxHealth;
        speed = 5;
        // CalculatingHealth has not been computed yet, so the bar keeps the field's current value
        // until the first LifeHealth call.
        HealthBar.transform.localScale = new Vector3(CalculatingHealth, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        Endtext.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        PlayerCharacterControls();
        LifeHealth();

        // knockbackboolflagplayer is only cleared here, half a second after it is raised.
        if (knockbackboolflagplayer)
        {
            knockbacktimerforplayer += Time.deltaTime;
        }
        if (knockbacktimerforplayer >= 0.5)
        {
            knockbackboolflagplayer = false;
            GetComponent<SpriteRenderer>().color = Color.white;
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            knockbacktimerforplayer = 0;
        }

    }

    //similar like part 1 of this named player character
    //this time it carries sword
    //it's movement is different
    void PlayerCharacterControls()
    {
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += Vector3.up * speed * Time.deltaTime;
        }
        if (Input.GetKey(KeyCode.S))
        {
            // Keys are checked independently, so two held directions move the player diagonally.
            transform.position += Vector3.up * -speed * Time.deltaTime;
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            // The facing angles are left -90, right 90, up 180 and down the identity rotation. If
            // several arrows are held, the last one checked sets the angle.
            transform.eulerAngles = new Vector3(0, 0, -90);
            attacking.SetBool("Attacking", true);
            attacks = true;
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.eulerAngles = new Vector3(0, 0, 90);
            attacking.SetBool("Attacking", true);
            attacks = true;
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.eulerAngles = new Vector3(0, 0, 180);
            attacking.SetBool("Attacking", true);
            attacks = true;
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            transform.localRotation = Quaternion.identity;
            attacking.SetBool("Attacking", true);
            attacks = true;

        }

        // The countdown starts on the first attacking frame, and holding the key does not restart
        // it. After 0.5 seconds attacks and the animation flag drop, and they come back next frame
        // if the key is still down.
        if(attacks)
        {
            attackcountdown += Time.deltaTime;
        }
        if(attackcountdown >= 0.5)
        {
            attacks = false;
            attackcountdown = 0;
        }
        if(attacks == false)
        {
            attacking.SetBool("Attacking", false);
        }
    }

    //Updates the healthbar display for this character
    void LifeHealth()
    {
        // Health is floored at 0 with no upper clamp, so 150 of 200 scales the bar to 0.75.
        if(currenthealth <= 0)
        {
            currenthealth = 0;
        }
        CalculatingHealth = currenthealth / MaxHealth;
        HealthBar.transform.localScale = new Vector3(CalculatingHealth, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    void OnTriggerEnter2D(Collider2D other)

    {         
        //shows the ending text at the portal
        if (timescript.time <= 0 && other.tag == "EndTextTrigger")
        {
            Endtext.SetActive(true);
            CanEnd = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {

        //the ending text disappears when leaving the portal
        if (timescript.time <= 0 && other.tag == "EndTextTrigger")
        {
            Endtext.SetActive(false);
            CanEnd = false;
        }
    }
}
