using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Drives the chopper: a tap either moves the player to the other side or cuts. Update plays the
/// axe swing, and touching an "Enemy" collider ends the round.
/// </summary>
public class PlayerController : MonoBehaviour {

	/// <summary>
	/// Static, so it survives a scene reload; OnPlay sets it back to 0 before reloading.
	/// </summary>
	public static int Score = 0;
	public GameObject[] GameOverWindow;			//Panels to show on game over
	public GameObject[] LeftrightButtons;		//Left and right buttons... to hide them at intro and game over
	public GameObject[] tapTap;					//Tap tap instruction after game begins
	public UILabel Scorelabel;					//score label in game panel
	public UILabel Levellabel;					//level label in game panel
	public Sprite[] AnimationSprites;			//Sprites containing images for left and right axe motion...
	bool hitleft;
	bool hitRight;								// booleans to define which axe is being swung
	public GameObject Leaf;
	public GameObject Deastoyparticle;
	int motion;
	bool runOnce;								// variable used to run some functions only once.
	public static bool OneTimeOnly;
	private float numImages = 2f;
	int levelNumber = 1;
	public GameObject FallingLeaves;
	public GameObject HitParticle;
	public string LeaderboardID;				//leaderboard the best score is reported to


	/// <summary>
	/// Static so it outlives Application.LoadLevel; Start reads it to tell a replay from a first
	/// launch.
	/// </summary>
	static bool gameoverCheck = false;			//static bool to check if it is game  over...


	void Start () 
	{
		Levellabel.enabled = false;
		OneTimeOnly = true;
		runOnce = true;
		// After a replay reload, time resumes and the buttons show at once instead of waiting
		// behind the intro.
		if(gameoverCheck == true) 				//checks if game is over because of replay issue
		{
			Time.timeScale = 1;
			gameoverCheck = false;
			foreach(GameObject LB in LeftrightButtons)
			{
				LB.SetActive (true);
			}
			foreach(GameObject GO in GameOverWindow)
			{
				GO.SetActive (false);
			}
			foreach(GameObject TT in tapTap)
			{
				TT.SetActive (true);
			}
		}
		else 
		{
			// Time stays frozen until OnPlay sets timeScale back to 1.
			Time.timeScale = 0;					//pause game at  beginning till firs tap
			foreach(GameObject LB in LeftrightButtons)
			{
				LB.SetActive (false);
			}
			foreach(GameObject TT in tapTap)
			{
				TT.SetActive (false);
			}
		}
	}

	void Update () 
	{
		Scorelabel.text = "" + Score;
		if(hitleft == true)						//if axe is swung left
		{
			motion ++;
				// motion counts frames, not seconds. Frame 1 shows sprite 0, frames 2-3 sprite 1
				// and frames 4-5 sprite 2. Frame 6 resets, so a swing lasts six Update calls at
				// any frame rate.
				if (motion >= 0 && motion < 2)  //swing axe and make it come back
				{
					transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[0];		//swing axe
				} 
				else if (motion >= 2 && motion < 4) 
				{
					transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[1];		//come back...
				} 
				else if (motion >= 4 && motion < 6) 
				{
					transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[2];
				} 
				else if (motion >= 6) 											//return to normal from axe at moth
				{
					transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[0];
					motion = 0;
					hitleft = false;
				}
		} 
		else if(hitRight == true)												//if axe is swung right
		{
			// Left is checked first and motion is shared, so a right swing waits until any left
			// swing has finished.
			motion ++;
			if (motion >= 0 && motion < 2)  //swing axe and make it come back
			{
				transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[3];		//swing axe
			} 
			else if (motion >= 2 && motion < 4) 
			{
				transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[4];		//come back...
			} 
			else if (motion >= 4 && motion < 6) 
			{
				transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[5];
			} 
			else if (motion >= 6) 											//return to normal from axe at moth
			{
				transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[3];
				motion = 0;
				hitRight = false;
			}
		}
	}

	void Moveleft()							// Left button functionality....
	{
		// runOnce is set true only in Start, so the health bar is enabled and the hints hidden
		// once per scene load.
		if(runOnce == true)
		{
			runOnce = false;
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().enabled = true; //enable the life bar only once...
			foreach(GameObject TT in tapTap)
			{
				TT.SetActive (false);											//hide tap tap indicators
			}
		}
		transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[0]; //Setting thw sprite to  orginal sprite..axe not swung
		// x above 1 means the player stands on the right. This tap only moves 3 units left (for
		// example 1.5 to -1.5) and does not cut.
		if(transform.localPosition.x >1f) // 1f and 3.1f are two constnts used to position the player and cutting element in game ... chopping it left and right
		{
			transform.localPosition = new Vector3(transform.localPosition.x -3f,transform.localPosition.y, transform.localPosition.z );
		}
		else
		{
			GameObject.Find("Audiomanager").GetComponent<Soundmanager>().PlayHitSound();   								//set player chop horizontally		
			// The slider gain scales with frame time, about 3 × 0.016 ≈ 0.05 at 60 fps, while
			// health gains a fixed 0.3.
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().healthslider.value += Time.deltaTime * 3; 		//increase health when a cut is made.
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().health += 0.3f;																				//increase health when a cut is made.
			// The leaf appears 3.1 right of and 1 below the player, tilted -85 and pushed right.
			// Moveright mirrors every sign.
			GameObject leaf = Instantiate(Leaf, new Vector3(transform.localPosition.x + 3.1f,transform.localPosition.y -1f,transform.localPosition.z ),Quaternion.Euler(0,0,-85)) as GameObject; //instantiate a game object to  signify the cut elements..					
			leaf.rigidbody2D.AddForce(new Vector3(200,0,0)); 				//seting velicity and direction
			Instantiate(HitParticle,new Vector3(transform.localPosition.x +1f,transform.localPosition.y,transform.localPosition.z ),Quaternion.Euler(0,0,0)); //Instantiate the hit partice... plays when ever a cut is made
			MoveBackground.Slide1point = true;												//used in the move background script.
			hitleft = true;																//to swing the axe and have back motion when a cut is made
			//To test ray casting
			Vector3 forward = transform.TransformDirection(Vector3.right) * 10;
			Debug.DrawRay(transform.position, forward,Color.white);
		}

	}

	/// <summary>
	/// Mirror of Moveleft: below x 1 the player is on the left, so the tap moves 3 units right;
	/// otherwise it cuts toward the left.
	/// </summary>
	void Moveright()										//Right button functionality... all vlues negative..
	{
		if(runOnce == true)
		{
			runOnce = false;
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().enabled = true;
			foreach(GameObject TT in tapTap)
			{
				TT.SetActive (false);
			}
		}
		transform.GetComponent<SpriteRenderer>().sprite =  AnimationSprites[3];
		if(transform.localPosition.x < 1f)
		{
			transform.localPosition = new Vector3(transform.localPosition.x +3f,transform.localPosition.y, transform.localPosition.z );
		}
		else
		{
			GameObject.Find("Audiomanager").GetComponent<Soundmanager>().PlayHitSound();
			hitRight = true;
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().healthslider.value += Time.deltaTime * 3;
			GameObject.Find("Progress Bar").GetComponent<HealthBar>().health += 0.3f; 														//health increased...
			GameObject leaf = Instantiate(Leaf, new Vector3(transform.localPosition.x - 3.1f,transform.localPosition.y +1f,transform.localPosition.z ),Quaternion.Euler(0,0,85)) as GameObject;
			leaf.rigidbody2D.AddForce(new Vector3(-200,0,0));
			Instantiate(HitParticle,new Vector3(transform.localPosition.x -1f,transform.localPosition.y,transform.localPosition.z ),Quaternion.Euler(0,0,0));
			MoveBackground.Slide1point = true;

		}
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		// Only an "Enemy" tag ends the round; any other collider is ignored.
		if(c.tag == "Enemy")									//if player chops the trunk..
		{
			FallingLeaves.SetActive (true);
			Instantiate(Deastoyparticle,new Vector3(transform.localPosition.x,transform.localPosition.y + 1,transform.localPosition.z ),Quaternion.Euler(90,0,0)); //instantiate particle rain
			GameOver ();
		}
		else
		{

		}
	}
	
	public void GameOver()										//GameOver function
	{
		gameObject.GetComponent<SpriteRenderer>().enabled = false;			//disable the player 
		// Set first, so a later OnPlay reloads the scene and Start takes the replay branch.
		gameoverCheck = true;
		GameObject healthBar = GameObject.Find("Progress Bar");
		healthBar.GetComponent<HealthBar>().enabled = false;				//disable healthbar
		healthBar.SetActive(false);											//set to false and reset the game

		//To show the tiles falling down
		if(Leaf != null) 
		{
			// Every object tagged "leaf" is removed, including cut pieces still falling.
			GameObject[] fallingTiles = GameObject.FindGameObjectsWithTag("leaf");
			foreach(var tile in fallingTiles)
			{
				Destroy(tile);
			}
		}

		// All panels are shown, then index 1 is hidden, so the array needs at least two entries.
		foreach(GameObject GO in GameOverWindow)
		{
			GO.SetActive (true);
		}
		GameOverWindow[1].SetActive (false);
		foreach(GameObject LB in LeftrightButtons)
		{
			LB.SetActive (false);
		}
	}

	void OnPlay()												//play button function on game over
	{
		Score = 0;
		Time.timeScale = 1;										//resume time.. to normal
		gameObject.GetComponent<SpriteRenderer>().enabled = true;
		// After a game over the scene is reloaded; otherwise this is the first start from the
		// intro, and only the panels swap.
		if(gameoverCheck == true)								//if game continue on game over..
		{
			Application.LoadLevel(Application.loadedLevel);	//restart level...
		}
		else													//normal game play
		{
			foreach(GameObject GO in GameOverWindow)
			{
				GO.SetActive (false);
			}
			foreach(GameObject LB in LeftrightButtons)
			{
				LB.SetActive (true);
			}
			foreach(GameObject TT in tapTap)
			{
				TT.SetActive (true);
			}
		}
	}

	void LateUpdate()											//if the score reaches a  particular number.. increase time
	{
		// Fires at 20, 40, 60 and so on; Score > 1 keeps 0 from counting. OneTimeOnly stops it
		// repeating every frame the score rests on a multiple, so it must be set true again before
		// the next level.
		if(Score%20 == 0 && Score > 1 && OneTimeOnly == true) 	//only once till next time.
		{
			// Each level adds 0.1, so at score 40 HealthupdateVar is 0.2 above its start.
			HealthBar.HealthupdateVar += 0.1f;					//time reduced by 0.1  every time this method is called..once globalTIme reaches 0 the game ends.
			OneTimeOnly = false;
			levelNumber++;
			StartCoroutine("ShowLevel");						//show levels changed label in gui
		}
	}
	/// <summary>
	/// WaitForSeconds counts scaled time, so the label stays up while Time.timeScale is 0.
	/// </summary>
	IEnumerator ShowLevel()										//coroutine...label shown for 2 seconds.
	{
		Levellabel.enabled = true;
		Levellabel.text = "Level "+levelNumber;
		yield return new WaitForSeconds(2f);
		Levellabel.enabled = false;
		StopCoroutine("ShowLevel");
	}
										



	void OnReview()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.bramelia.zombieaxeman");
	}

	void OnScore()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	/// <summary>
	/// The leaderboard opens only after a successful sign-in; a failure is just logged.
	/// </summary>
	void ProcessAuthentication (bool success) 
	{
		if (success) 
		{
			Debug.Log ("Authenticated, checking achievements");
			ReportScore (PlayerPrefs.GetInt("Score"), LeaderboardID);		//best score kept by gameOver
			Social.ShowLeaderboardUI();
		} 
		else 
		{
			Debug.Log ("Failed to authenticate");
		}
	}
	void ReportScore (long score, string leaderboardID) 
	{
		Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
		// The result only goes to the log; nothing retries a failed report.
		Social.ReportScore (score, leaderboardID, (bool success) => {
			Debug.Log (success ? "Reported score successfully" : "Failed to report score");
		});
	}
	void PostTweet()
	{
		if(TwitterPlugin.isAvailable)
		{
			TwitterPlugin.ComposeTweetWithScreenshot("This isnt' a TimberMan. It's Timber Panda! http://bit.ly/1jPtv55");
		}
		else
		{
			TwitterPlugin.TwitterFollow();
		}
	}

}
