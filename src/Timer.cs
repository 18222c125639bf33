/*
 * Runs a 180-second countdown, showing its whole seconds while either player type exists, and at
 * zero clamps it and reveals the ending text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour {

	public Text timer;
	public float time;
	public int timeshowing;
	public GameObject EndingText1;
	private MainPlayer player;
	private MainPlayer2 player2;


	// Use this for initialization
	void Start () {
		
		player = FindObjectOfType<MainPlayer>();
		player2 = FindObjectOfType<MainPlayer2>();
		time = 180f;
		if(player || player2)
		{
			timer.text = " ";
		}
		if(EndingText1)
		{
			EndingText1.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		time -= Time.deltaTime;
		if(player || player2)
		{
			// The cast truncates, so 12.7 seconds shows as 12.
			timer.text = "Time: "+(int)time;
		}

		if(time <= 0 )
		{
			time = 0;
			if((player || player2) && EndingText1)
			{
			EndingText1.SetActive(true);
			}
		}
	}
}
