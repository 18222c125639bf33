using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : MonoBehaviour {

	public Text Scoretext;
	public int score;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Rebuilt every frame, so changes to score show on the next frame.
		Scoretext.text = "Score: "+score;
	}
}
