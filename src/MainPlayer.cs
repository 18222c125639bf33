/*
 * Drives the side-scrolling player: movement, jumping from a ground check, a charged powerup, a
 * dodge with invincibility, health regeneration, a scaled health bar, pause, stair teleports and
 * restart on death. Update runs controls and the charge display only while life is above 0. It
 * then clamps life, handles pause and stairs, regenerates while alive, redraws the bar and checks
 * for death, so life is clamped to capacity before the bar is drawn. Trigger callbacks set the
 * floor, stair and end flags, and the enemy spawner and trap turrets read the OnGround flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

//used as the main player character
public class MainPlayer : MonoBehaviour
{
    public float speed = 8f;
    public float jumpspeed = 15f;
    public bool grounded;
    public Animator walkinganim;
    public float groundcheckradius;
    public LayerMask ground;
    public Transform groundcheck;

    public float PowerupTimer;
    public int PowerupTimerInt;
    public float currentlife;
    /// <summary>
    /// One-off life bonus that AddLife grants when the powerup is activated.
    /// </summary>
    public int Addedlife = 200;
    public float lifecapacity;
    public float calculatinghealth;
    public float ChargingPowerup;
    public float dodgetimer;
    public float DodgeCoolDown;
    public float HitCountdown;

    public float Knockbackx;
    public float Knockbacky;

    public Transform stair1;
    public Transform stair2;
    public Transform stair3;
    public Transform stair4;
    public Transform stair5;
    public Transform stair6;
    public Transform stair7;
    public Transform stair8;

    public bool gotFood;
    public bool PowerupReady;
    public bool ReadyToAddLife;
    public bool IsPause;
    public bool ChangePause;
    public bool DodgeReady;
    public bool CanEnd;
    public bool instairs1;
    public bool instairs2;
    public bool instairs3;
    public bool instairs4;
    public bool instairs5;
    public bool instairs6;
    public bool instairs7;
    public bool instairs8;
    public bool invencible;

    public GameObject LevelTrans;
    public GameObject HealthBar;
    public float addingLifeTimer;
    public bool LifeReadyToAdd;
    public GameObject Endtext;

    public Text PowerupCharge;
    public Text PowerUpIsReady;
    public Text Restart;

    public bool OnGround1;
    public bool OnGround2;
    public bool OnGround3;

    private ScoreUI scorescript;
    private Timer timescript;

    private void Start()
    {   
        // Life starts at 500 and is then lowered to 499, so after the first Update the bar shows
        // 499 / 500 = 0.998. Until then the bar uses calculatinghealth's current field value,
        // because UpdateLifeHealth has not run yet.
        lifecapacity = 500;         
        currentlife = lifecapacity;
        DodgeReady = true;

        HealthBar.transform.localScale = new Vector3(calculatinghealth, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
        currentlife -= 1;
        Endtext.SetActive(false);
        scorescript = FindObjectOfType<ScoreUI>();
        timescript = FindObjectOfType<Timer>();
    }

    void Update()
    {
        // Int Range excludes the maximum, so these are whole numbers from 4 to 7 and from 5 to 9,
        // re-rolled every frame.
        Knockbackx = UnityEngine.Random.Range(4,8);
        Knockbacky = UnityEngine.Random.Range(5, 10);
        if (currentlife > 0)
        {
            PlayerCharacterControls();
            ChargingUI();
        }
     
        LifeProtection();
        Pause();
        StairClimbing();
        if (currentlife > 0)
        {
            AddingLife();
        }
        UpdateLifeHealth();
        Dying();

        // Each frame the sprite is red adds to HitCountdown, and after half a second of red it
        // turns white again and the count restarts.
        if (GetComponent<SpriteRenderer>().color == Color.red)
        {
            HitCountdown += Time.deltaTime;
        }

        if (HitCountdown >= 0.5)
        {
            GetComponent<SpriteRenderer>().color = Color.white;
            HitCountdown = 0;
        }

    }
    private void FixedUpdate()
    {
        // OverlapCircle returns a collider or null, which converts to true or false, and only
        // colliders on the ground layers count.
        grounded = Physics2D.OverlapCircle(groundcheck.position, groundcheckradius, ground);
    }

    /// <summary>
    /// Entering one ground trigger clears the other two floor flags, and leaving a trigger clears
    /// none of them, so the last floor touched stays set.
    /// </summary>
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
        if (other.tag == "stair1")
        {
            instairs1 = true;
        }
        if (other.tag == "stair2")
        {
            instairs2 = true;
        }
        if (other.tag == "stair3")
        {
            instairs3 = true;
        }
        if (other.tag == "stair4")
        {
            instairs4 = true;
        }
        if (other.tag == "stair5")
        {
            instairs5 = true;
        }
        if (other.tag == "stair6")
        {
            instairs6 = true;
        }
        if (other.tag == "stair7")
        {
            instairs7 = true;
        }
        if (other.tag == "stair8")
        {
            instairs8 = true;
        }
        if(other.tag == "Food")
        {
            scorescript.score += 100;
            gotFood = true;
        }

        if(timescript.time <= 0 && other.tag == "EndTextTrigger" )
        {
            Endtext.SetActive(true);
            CanEnd = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "stair1")
        {
            instairs1 = false;
        }
        if (other.tag == "stair2")
        {
            instairs2 = false;
        }
        if (other.tag == "stair3")
        {
            instairs3 = false;
        }
        if (other.tag == "stair4")
        {
            instairs4 = false;
        }
        if (other.tag == "stair5")
        {
            instairs5 = false;
        }
        if (other.tag == "stair6")
        {
            instairs6 = false;
        }
        if (other.tag == "stair7")
        {
            instairs7 = false;
        }
        if (other.tag == "stair8")
        {
            instairs8 = false;
        }

        if (timescript.time <= 0 && other.tag == "EndTextTrigger")
        {
            Endtext.SetActive(false);
            CanEnd = false;
        }
    }

    void PlayerCharacterControls()
    {
        //Movement
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
            // A negative X scale mirrors the sprite to face left, and releasing the key stops the
            // walking animation.
            transform.localScale = new Vector3(-1, 1, 1);
            walkinganim.SetBool("Walking", true);
        }
        if (Input.GetKeyUp(KeyCode.A))
        {
            walkinganim.SetBool("Walking", false);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
            transform.localScale = new Vector3(1, 1, 1);
            walkinganim.SetBool("Walking", true);
        }
        if (Input.GetKeyUp(KeyCode.D))
        {
            walkinganim.SetBool("Walking", false);
        }


        //Jump
        if (Input.GetKeyDown(KeyCode.Space) && grounded)
        {
            // Only the vertical velocity is replaced, so the rigidbody keeps its horizontal
            // velocity.
            GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, jumpspeed);
        }

        //Coyote boost also known as the powerup
        //use it before you need it
        if (currentlife > 0)
        {
            if (!PowerupReady)
            {
                // While the powerup is off, the charge grows by one per second and stops at 100.
                // PowerupTimerInt steps up by at most one per frame once the charge passes its
                // next whole second, and it is the number ChargingUI shows as a percentage.
                ChargingPowerup += Time.deltaTime;
                if (ChargingPowerup > PowerupTimerInt + 1)
                {
                    PowerupTimerInt += 1;
                }
                if (ChargingPowerup >= 100)
                {
                    ChargingPowerup = 100;
                }
            }

            // Activation needs a full charge, resets the charge and arms ReadyToAddLife so that
            // AddLife grants its bonus once.
            if (Input.GetKeyDown(KeyCode.RightShift) && ChargingPowerup >= 100)
            {
                PowerupReady = true;
                ChargingPowerup = 0;
                PowerupTimerInt = 0;
                PowerUpIsReady.text = string.Empty;
                ReadyToAddLife = true;
            }

            // For 20 seconds the capacity is 700 and the speed 10, so at 499 life activation gives
            // 699 of 700. Afterwards capacity and speed fall back to 500 and 3, so any inspector
            // speed is replaced by 3 on the first living frame. LifeProtection runs after this and
            // pulls life above 500 down to 500.
            if (PowerupReady)
            {
                PowerupTimer += Time.deltaTime;
                lifecapacity = 700;
                AddLife();
                speed = 10;
            }

            if (PowerupTimer >= 20)
            {
                PowerupReady = false;
                PowerupTimer = 0;
            }
            if (PowerupReady == false)
            {
                lifecapacity = 500;
                speed = 3;
            }
        }
        //the dodge mechanic, invencibility frames
        if (Input.GetKeyDown(KeyCode.LeftShift) && grounded )
        {
            if (DodgeReady)
            {
                invencible = true;
            }


        }
        if (invencible)
        {
            dodgetimer += Time.deltaTime;
            DodgeReady = false;
        }

        if(dodgetimer > 1)
        {
            invencible = false;
            dodgetimer = 0;
        }

        if(DodgeReady == false)
        {
            DodgeCoolDown += Time.deltaTime;
        }

        if(DodgeCoolDown >= 3)
        {
            DodgeReady = true;
            DodgeCoolDown = 0;
        }
    }

    //gives you the full amount of life
    void AddLife()
    {
        // ReadyToAddLife is cleared at once, so the +200 lands only on the first powered frame
        // even though this runs every powered frame.
        if (ReadyToAddLife)
        {
            currentlife = currentlife + Addedlife;
            ReadyToAddLife = false;
        }
    }

    //Updates the powerup percantage and reduces the ability to use it redundantly
    void ChargingUI()
    {
        PowerupCharge.text = "Powerup Charge: " + PowerupTimerInt + "%";
        if (PowerupTimerInt >= 100)
        {
            PowerUpIsReady.text = "Ready! \nPress Right shift";
        }
    }

    void LifeProtection()
    {
        //if player is not using the powerup and has 500 health it'll stay at 500
        //the initial lifecapacity
        if(currentlife >= 500 && PowerupReady == false)
        {
            currentlife = lifecapacity;
        }
        //if player is using the powerup and has 700 health it'll stay at 700
        //the powerup's lifecapacity
        if(currentlife >= 700 && PowerupReady )
        {
            currentlife = lifecapacity;
        }
        // At 0 life the sprite turns blue and the charge is lost. Controls and regeneration only
        // run above 0, so life stays at 0 until a restart.
        if (currentlife <= 0)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.blue;
            ChargingPowerup = 0;
            PowerupTimerInt = 0;
            currentlife = 0;
        }
    }

    void Pause()
    {
        //pauses the game
        if (Input.GetKeyDown(KeyCode.P) && IsPause == false)
        {
            // IsPause and ChangePause always change together, so P simply toggles. A timeScale of
            // 0 makes Time.deltaTime 0, which halts every timer above that adds it, while key
            // input is still read.
            IsPause = true;
            ChangePause = true;
            Time.timeScale = 0;
        }
        else if (Input.GetKeyDown(KeyCode.P) && ChangePause == true)
        {
            Time.timeScale = 1;
            IsPause = false;
            ChangePause = false;
        }
    }

    void StairClimbing()
    {
        // Stairs work in pairs, 1↔2, 3↔4, 5↔6 and 7↔8, and pressing Up inside one zone moves the
        // player to its partner. The flags change only in trigger callbacks, so moving to a
        // partner does not make its check true in the same frame.
        if (instairs1 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair2.position;
        }
        if (instairs2 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair1.position;
        }

        if (instairs3 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair4.position;
        }
        if (instairs4 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair3.position;
        }

        if (instairs5 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair6.position;
        }
        if (instairs6 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair5.position;
        }

        if (instairs7 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair8.position;
        }
        if (instairs8 == true && Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.position = stair7.position;
        }
    }

    void UpdateLifeHealth()
    {
        // Life is clamped to the current capacity, and the bar's X scale is the life fraction: 350
        // of 500 gives 0.7, and 350 of 700 gives 0.5.
        if (currentlife >= lifecapacity)
        {
            currentlife = lifecapacity;
        }

       
        calculatinghealth = currentlife / lifecapacity;
        HealthBar.transform.localScale = new Vector3(calculatinghealth, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
    }

    void AddingLife()
    {
        // Every 2 seconds alive adds 10 life, and UpdateLifeHealth trims any excess over capacity
        // later in the same Update.
        if (LifeReadyToAdd == false)
        {
            addingLifeTimer += Time.deltaTime;
        }
        if(addingLifeTimer >= 2)
        {
            LifeReadyToAdd = true;
        }
        if(LifeReadyToAdd == true)
        {
            currentlife += 10;
            addingLifeTimer = 0;
            LifeReadyToAdd = false;
        }
    }

    void Dying()
    {
        if (currentlife <= 0)
        {
            Restart.text = "Press 'R' to restart the level";
            // Restart destroys LevelTrans and reloads the scene at build index 0.
            if (Input.GetKeyDown(KeyCode.R))
            {
                Destroy(LevelTrans);
                SceneManager.LoadScene(0);
            }
        }
    }
}
