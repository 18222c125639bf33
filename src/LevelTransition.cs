/*
 * Returns to the LevelSelect scene when the current player reports CanEnd and its number key is
 * pressed, keeping this object and the ScoreUI across the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTransition : MonoBehaviour
{
    public bool endlevel;
    public bool ending;
    private MainPlayer player;
    private MainPlayer2 player2;
    private MainPlayer3 player3;
    private ScoreUI scoreuiscript;
    // Start is called before the first frame update
    void Start()
    {
        scoreuiscript = FindObjectOfType<ScoreUI>();
        player = FindObjectOfType<MainPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        // MainPlayer2 is searched for every frame, MainPlayer only once in Start.
        player2 = FindObjectOfType<MainPlayer2>();
        if (player2 && player2.CanEnd == true && Input.GetKeyDown(KeyCode.Alpha2)){
            endlevel = true;
        }
        if (player && player.CanEnd == true && Input.GetKeyDown(KeyCode.Alpha1))
        {
            endlevel = true;
        }
        if (endlevel)
        {
            // Marking both persistent lets the score survive the scene change.
            DontDestroyOnLoad (gameObject);
            DontDestroyOnLoad (scoreuiscript);
            SceneManager.LoadScene("LevelSelect");
            endlevel = false;
        }
    }
}
