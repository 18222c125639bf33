using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelTransition : MonoBehaviour
{
    public bool endlevel;
    public bool ending;
    private MainPlayer playerisenemy;
    private MainPlayer2 playerisenemytwo;
    private MainPlayer3 playerisenemythree;
    private ScoreUI scoreuiscript;
    // Start is called before the first frame update
    void Start()
    {
        scoreuiscript = FindObjectOfType<ScoreUI>();
        playerisenemy = FindObjectOfType<MainPlayer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame because this player type may exist only in some scenes; null skips
        // the check.
        playerisenemytwo = FindObjectOfType<MainPlayer2>();
        if (playerisenemytwo && playerisenemytwo.CanEnd == true && Input.GetKeyDown(KeyCode.Alpha2)){
            endlevel = true;
        }
        if (playerisenemy && playerisenemy.CanEnd == true && Input.GetKeyDown(KeyCode.Alpha1))
        {
            endlevel = true;
        }
        if (endlevel)
        {
            // Keeps this object and the score holder alive across the scene load so the score
            // reaches level selection.
            DontDestroyOnLoad (gameObject);
            DontDestroyOnLoad (scoreuiscript);
            SceneManager.LoadScene("LevelSelect");
            // Reset so the load is not requested again on later frames of the kept object.
            endlevel = false;
        }
    }
}
