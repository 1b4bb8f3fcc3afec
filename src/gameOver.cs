using UnityEngine;

public class gameOver : MonoBehaviour {

	public UILabel[] ScoreLabels;
	public GameObject AdsController;
	static int Adcount = 0;



	void OnEnable () 
	{
		GameObject.Find("Audiomanager").GetComponent<Soundmanager>().StopMusic ();
		GameObject.Find("Audiomanager").GetComponent<Soundmanager>().PlayGameoverSound();
		// GetInt gives 0 when "Score" is missing, so the first round's score is saved. A tie
		// rewrites the same value.
		if(PlayerPrefs.GetInt("Score")>PlayerController.Score) 		//check if already score was  high..if not save the score.
		{
			ScoreLabels[0].text = "" + PlayerPrefs.GetInt("Score");
		}
		else
		{
			ScoreLabels[0].text = "" + PlayerController.Score;
			PlayerPrefs.SetInt("Score",PlayerController.Score);
		}
		ScoreLabels[1].text = "" + PlayerController.Score;
		// Invoke uses scaled time, so the delay stalls if timeScale is 0.
		Invoke("ShowAds",1.5f);							//show chartboost ad one second and half after game over...
	}

	void ShowAds()										//chartboost ad		
	{
			AdsController.GetComponent<AdsController>().ShowChartboost();
	}
}
