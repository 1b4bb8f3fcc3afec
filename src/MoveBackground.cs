using UnityEngine;

/// <summary>
/// On the trunk: each cut slides the branches down one row, and the one that leaves the bottom
/// goes back on top, left, right or none.
/// </summary>
public class MoveBackground : MonoBehaviour {

	public static bool Slide1point;				//set by the player at each cut
	public GameObject[] Branches;				//one a row, 1 unit apart, from the player's row up

	void Update () 
	{
		if(Slide1point == true)
		{
			Slide1point = false;
			PlayerController.Score++;
			PlayerController.OneTimeOnly = true;	//lets the next level come at the next 20
			foreach(GameObject B in Branches)
			{
				Vector3 p = B.transform.localPosition;
				p.y -= 1f;
				if(p.y < 0)							//left the bottom... back on top at random
				{
					p.y += Branches.Length;
					p.x = (Random.Range(0, 3) - 1) * 1.5f;	//-1.5 left, 0 no branch, 1.5 right
				}
				B.transform.localPosition = p;
			}
		}
	}
}
