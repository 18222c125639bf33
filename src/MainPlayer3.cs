/*
 * Runs the outer-space player: WASD movement that turns the sprite toward the direction moved,
 * plus key and picture interactions and an ending sequence. Gotkey becomes true from RightShift
 * inside the Key trigger or when the level timer reaches 0, and it then shows the youcanenter
 * object. Entering the EndTextTrigger with Gotkey shows the end text and sets CanEnd. Pressing Up
 * then sets ending, which swaps in the end-game objects and lets Q quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//used in the outer space level, abandoned prototype style
public class MainPlayer3 : MonoBehaviour
{
    public float speed;
    public bool CanEnd;
    public bool Gotkey;
    public bool ending;
    public bool inkey;
    public bool inpic;

   
    public float timerfortext;

    public float knockbacktimerforplayer;
    public bool knockbackboolflagplayer;

    public GameObject Endtext;
    public GameObject youcanenter;
    public GameObject endgame;
    public GameObject endingscripttext;
    public GameObject textbox;
    private Timer timescript;
    private CityEnemy enemy;

    void Start()
    {
        enemy = FindObjectOfType<CityEnemy>();
        timescript = FindObjectOfType<Timer>();
        CanEnd = false;
        // All five UI objects start hidden, and the key, trigger and ending logic below reveals
        // them.
        speed = 5;
        
        youcanenter.SetActive(false);
        Endtext.SetActive(false);
        endgame.SetActive(false);
        endingscripttext.SetActive(false);
        textbox.SetActive(false);
    }
    void Update()
    {
        PlayerCharacterControls();
        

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

        if(timescript.time <= 0)
        {
            // Gotkey and ending are only ever set to true in this class, so once set they stay
            // set.
            Gotkey = true;
        }
        if(CanEnd)
        {
            if(Input.GetKeyDown(KeyCode.UpArrow))
            {
                ending = true;
            }
        }


        // ending is checked every frame, so the end-game objects stay shown and Q keeps working
        // from then on. Application.Quit has no effect in the editor.
        if(ending)
        {
            Endtext.SetActive(false);
            youcanenter.SetActive(false);
            endgame.SetActive(true);
            endingscripttext.SetActive(true);
            //I placed just exits the game instead of a text box, to be more easier back to the menu.
            if (Input.GetKeyDown(KeyCode.Q))
            {
                Application.Quit();
            }
        }
        // RightShift inside the Pic trigger opens the text box, and leaving the trigger hides it
        // again.
        if(inpic)
        {
            if(Input.GetKeyDown(KeyCode.RightShift))
            {
                textbox.SetActive(true);
            }
        }

        if(inkey)
        {
            if(Input.GetKeyDown(KeyCode.RightShift))
            {
                Gotkey = true;
            }
        }
    }
    //similar like part 1 of this named player character
    void PlayerCharacterControls()
    {
        if (Input.GetKey(KeyCode.A))
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, -90);
        }
        if (Input.GetKey(KeyCode.D))
        {
            transform.position += Vector3.right * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, 90);
        }
        if (Input.GetKey(KeyCode.W))
        {
            transform.position += Vector3.up * speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, 180);
        }

        if (Input.GetKey(KeyCode.S))
        {
            transform.position += Vector3.up * -speed * Time.deltaTime;
            transform.eulerAngles = new Vector3(0, 0, 0);

        }

        // Facing follows the last key checked this frame: A -90, D 90, W 180, S 0. Held keys add
        // their movement together.
        if(Gotkey)
        {
            youcanenter.SetActive(true);
        }
    }

    void OnTriggerEnter2D(Collider2D other)

    {
       if(other.tag == "Key")
        {
            inkey = true;
        }

       if(other.tag == "Pic")
        {
            inpic = true;
        }
        
         if (other.tag == "EndTextTrigger" && Gotkey == true)
        {
            Endtext.SetActive(true);
            CanEnd = true;
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Key")
        {
            inkey = false;
        }

        if (other.tag == "Pic")
        {
            inpic = false;
            textbox.SetActive(false);
        }

        // Leaving the end trigger hides the prompt without checking Gotkey, unlike entering it.
        if (other.tag == "EndTextTrigger")
        {
            Endtext.SetActive(false);
            CanEnd = false;
        }
    }
}
