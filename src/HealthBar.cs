using UnityEngine;

/// <summary>
/// The draining life bar on "Progress Bar", enabled by the first tap. When health runs out the
/// round ends.
/// </summary>
public class HealthBar : MonoBehaviour {

	public UISlider healthslider;
	public float health = 1f;					//1 is a full bar
	public static float HealthupdateVar;		//health lost every second... raised by 0.1 a level

	void Start () 
	{
		HealthupdateVar = 0.2f;					//each round starts at the first level's rate
	}

	void Update () 
	{
		if(health > 1f)
		{
			health = 1f;
		}
		health -= HealthupdateVar * Time.deltaTime;
		healthslider.value = health;
		if(health <= 0)							//out of health... game over
		{
			GameObject.Find("Player").GetComponent<PlayerController>().GameOver();
		}
	}
}
