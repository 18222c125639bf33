/*
 * Sets unlock flags from the ScoreUI score each frame; here flags are only ever set, never
 * cleared.
 */
using UnityEngine;

public class LevelUnlockManager : MonoBehaviour
{
    public Animator mainanim;
    public bool Unlock1;
    public bool Unlock2;
    public bool Unlockalt1;
    public bool Unlockalt2;

    private ScoreUI scorekeeper;

    // Start is called before the first frame update
    void Start()
    {
        scorekeeper = FindObjectOfType<ScoreUI>();

        
    }

    // Update is called once per frame
    void Update(){ 

        if (scorekeeper.score <= 4000){
            Unlock1 = true;
        }

        // Example: a first frame at 5000 sets Unlockalt1, Unlock2 and Unlockalt2; rising from 3000
        // to 5000 instead sets only Unlock1 and Unlock2.
        if (scorekeeper.score > 4000 && Unlock1 == false){
            Unlockalt1 = true;
        }

        if ((scorekeeper.score <= 8000) && (scorekeeper.score > 4000)){
            Unlock2 = true;
        }

        if ((scorekeeper.score <= 8000) && (scorekeeper.score > 4000) && (Unlockalt1 == true)){
            Unlockalt2 = true;
        }
        
    }

}
