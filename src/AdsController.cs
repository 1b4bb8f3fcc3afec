using UnityEngine;

/// <summary>
/// Shows the interstitial ad that gameOver asks for after a round.
/// </summary>
public class AdsController : MonoBehaviour {

	public void ShowChartboost()
	{
		Chartboost.ShowInterstitial();
	}
}
