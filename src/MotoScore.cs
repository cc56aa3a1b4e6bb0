/*
 * Scores 100 for each traffic car found beside the bike. Every frame PassCar casts 8-unit rays to
 * the left and right. A hit on an object tagged CarTraffic scores only if it differs from the last
 * car stored for that side, so a car that stays alongside counts once.
 */
using UnityEngine;

public class MotoScore : MonoBehaviour {

    /// <summary>
    /// The total is static so other scripts can read it, and Start resets it because statics keep
    /// their value across scene loads.
    /// </summary>
    public static int playerScore;

    /// <summary>
    /// These hold the last car scored on each side and act as the comparison for the next hit.
    /// </summary>
    public Transform carPassedL;
    public Transform carPassedR;

    public bool passingL;
    public bool passingR;


    // Use this for initialization
	void Start () 
    { 
        playerScore = 0;
        passingL = false;
        passingR = false;
	}
	
    // Update is called once per frame
	void Update () 
    {
        PassCar();
	}




    public void PassCar()
    {
        // Left raycast
        RaycastHit BehindL = new RaycastHit();
        if (Physics.Raycast(transform.position, transform.right * -1, out BehindL, 8))
        {

            // Unity's bool conversion is false for an unassigned or destroyed Transform, which
            // sends it to the else branch.
            if (carPassedL)
            {
                if (BehindL.transform.CompareTag("CarTraffic"))
                {
                    // Only a change of car scores, so passing car A, then B, then A again on the
                    // same side scores 300.
                    if (BehindL.transform != carPassedL)
                    {
                        playerScore = playerScore + 100;
                        carPassedL = BehindL.transform;
                    }
                }
            }
            else
            {
                if (BehindL.transform.CompareTag("CarTraffic"))
                {
                    playerScore = playerScore + 100;
                    carPassedL = BehindL.transform;
                }
            }

        }




        // Right raycast
        RaycastHit BehindR = new RaycastHit();
        if (Physics.Raycast(transform.position, transform.right , out BehindR, 8))
        {

            if (carPassedR)
            {
                if (BehindR.transform.CompareTag("CarTraffic"))
                {
                    if (BehindR.transform != carPassedR)
                    {
                        playerScore = playerScore + 100;
                        carPassedR = BehindR.transform;
                    }
                }
            }
            else
            {
                if (BehindR.transform.CompareTag("CarTraffic"))
                {
                    playerScore = playerScore + 100;
                    carPassedR = BehindR.transform;
                }
            }
  
        } 
    }

    
}
