/*
 * Moves a lion between a bank and the boat on click. It keeps gameController's lion counts, which
 * the lion and zebra and lion and buffalo fail checks use, and numberInBoat in step. The lion
 * takes one place, boards only from the boat's bank while numberInBoat is at most 1, and leaves
 * onto the bank the boat is at. The lion's side uses -1 for left and 1 for right, as boatOnLeft
 * does.
 */
using UnityEngine;

public class lionController : MonoBehaviour
{

    Ray ray;
    RaycastHit2D hit;
    private Vector3 startPosition;

    BoatController boatScr;

    gameController gameControl;

    public bool lionInBoat;
    public int lionOnLeft;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        boatScr = FindObjectOfType<BoatController>();
        gameControl = FindObjectOfType<gameController>();

        lionInBoat = false;
        lionOnLeft = -1;
        // All lions start on the left; each instance adds one to the left count.
        gameControl.lionCountLeft++;

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);


        if(Input.GetMouseButtonDown(0) && hit.collider != null && gameControl.startGame)
        {
            // Every clickable object casts the same ray, so each controller tests the hit against
            // its own position to see whether it was the one clicked.
            if (hit.collider.transform.position == this.transform.position && lionInBoat == true)
            {
                this.transform.DetachChildren();
                this.transform.parent = null;
                boatScr.numberInBoat = boatScr.numberInBoat - 1;
                // Example: start x -5 becomes 5 when the boat is on the right (boatOnLeft 1) and
                // stays -5 on the left.
                this.transform.position = new Vector3(startPosition.x * -boatScr.boatOnLeft, startPosition.y, startPosition.z);
                lionInBoat = false;
                lionOnLeft = boatScr.boatOnLeft;
                if(boatScr.boatOnLeft == 1)
                {
                    gameControl.lionCountRight++;
                }
                if(boatScr.boatOnLeft == -1)
                {
                    gameControl.lionCountLeft++;
                }
                gameControl.lionCountBoat--;
                // Return stops the boarding check from running on this same click.
                return;
            }

            // Needs a free place (count 0 or 1), the lion not already aboard, and the lion on the
            // boat's side.
            if(boatScr.numberInBoat <= 1 && hit.collider.transform.position == this.transform.position && !lionInBoat && lionOnLeft == boatScr.boatOnLeft)
            { 
                this.transform.parent = boatScr.transform;
                // Seat x: seat 0 is boat x minus 0.27, and seat 1 is boat x plus 0.53.
                this.transform.position = new Vector3(boatScr.transform.position.x + boatScr.FreeSeat() * 0.8f - 0.27f, 1 + boatScr.transform.position.y, boatScr.transform.position.z);
                boatScr.numberInBoat = boatScr.numberInBoat + 1;
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.lionCountLeft --;
                }
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.lionCountRight --;
                }
                gameControl.lionCountBoat++;
                lionInBoat = true;
                return;
            }
        }

    }
}
