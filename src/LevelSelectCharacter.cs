/*
 * Moves a marker between three level positions with D and A and loads a scene on keypad Enter. The
 * InLevel flags form a one-hot state checked in order each frame, so a flag switched on in one
 * block can be tested by a later block in the same frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectCharacter : MonoBehaviour
{
    public Transform Level1;
    public Transform Level2;
    public Transform Level3;
    public bool InLevel1;
    public bool InLevel2;
    public bool InLevel3;
    public float MoveTime;

    // Start is called before the first frame update
    void Start()
    {
        InLevel1 = true;
        MoveTime = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        if (InLevel1)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                // With MoveTime 1, Lerp returns the end point, so the marker jumps straight to
                // Level2; the state flips only when D is released.
                transform.position = Vector2.Lerp(Level1.position, Level2.position, MoveTime);
            }

            if (Input.GetKeyUp(KeyCode.D))
            {
                InLevel2 = true;
                InLevel1 = false;
            }
        }

        if (InLevel2)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                
                // From Level2, D jumps to Level3 and changes state on the key press itself, unlike
                // the first move.
                transform.position = Vector2.Lerp(Level2.position, Level3.position, MoveTime);
                InLevel3 = true;
                InLevel2 = false;
            }
            if (Input.GetKeyDown(KeyCode.A))
            {
                
                transform.position = Vector2.Lerp(Level2.position, Level1.position, MoveTime);
                InLevel1 = true;
                InLevel2 = false;
            }
        }

        if (InLevel3)
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                
                transform.position = Vector2.Lerp(Level3.position, Level2.position, MoveTime);
                InLevel2 = true;
                InLevel3 = false;
            }
        }

        LevelTrans();
    }

    /// <summary>
    /// Only Level2 and Level3 have scenes here; Enter at Level1 loads nothing.
    /// </summary>
    void LevelTrans()
    {
        if (Input.GetKeyDown(KeyCode.KeypadEnter) && InLevel2)
        {
            SceneManager.LoadScene("Level2");
        }

        if (Input.GetKeyDown(KeyCode.KeypadEnter) && InLevel3)
        {
            SceneManager.LoadScene("Level3");
        }
    }
}
