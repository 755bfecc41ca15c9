/*
 * Moves a zebra between a bank and the boat on click. The zebra takes one place and boards only
 * from the bank the boat is on, while numberInBoat is at most 1. It leaves onto the boat's bank,
 * its x mirrored from its start position. gameController's zebra counts per bank and in the boat
 * change with each move; the win conditions and the zebra fail checks read them.
 */
using UnityEngine;

public class zebraController : MonoBehaviour
{

    Ray ray;
    RaycastHit2D hit;
    private Vector3 startPosition;

    BoatController boatScr;

    gameController gameControl;

    public bool zebraInBoat;
    public int zebraOnLeft;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        boatScr = FindObjectOfType<BoatController>();
        gameControl = FindObjectOfType<gameController>();

        zebraInBoat = false;
        zebraOnLeft = -1;
        // Every zebra starts on the left (-1), so each instance adds one to the left count.
        gameControl.zebraCountLeft++;

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);


        if(Input.GetMouseButtonDown(0) && hit.collider != null && gameControl.startGame)
        {
            // The clicked collider is matched by position, because every object in the scene casts
            // and tests the same ray.
            if (hit.collider.transform.position == this.transform.position && zebraInBoat == true)
            {
                this.transform.DetachChildren();
                this.transform.parent = null;
                boatScr.numberInBoat = boatScr.numberInBoat - 1;
                // Example: start x -6 becomes 6 when boatOnLeft is 1 and stays -6 when it is -1.
                this.transform.position = new Vector3(startPosition.x * -boatScr.boatOnLeft, startPosition.y, startPosition.z);
                zebraInBoat = false;
                // Recording the boat's side lets the zebra board again from this bank later.
                zebraOnLeft = boatScr.boatOnLeft;

                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.zebraCountRight++;
                }
                if(boatScr.boatOnLeft == -1)
                {
                    gameControl.zebraCountLeft++;
                }
                gameControl.zebraCountBoat--;
                return;
            }

            // Boards only with numberInBoat at 0 or 1; an elephant aboard (count 2) or two small
            // animals block it.
            if(boatScr.numberInBoat <= 1 && hit.collider.transform.position == this.transform.position && !zebraInBoat && zebraOnLeft == boatScr.boatOnLeft)
            {
                this.transform.parent = boatScr.transform;
                // Lerp clamps the 51 to 1, so the zebra snaps to the free seat, offset 0.8 per seat.
                this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(boatScr.transform.position.x + boatScr.FreeSeat() * 0.8f - 0.27f, 1 + boatScr.transform.position.y, boatScr.transform.position.z), 51);
                boatScr.numberInBoat = boatScr.numberInBoat + 1;
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.zebraCountLeft--;
                }
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.zebraCountRight--;
                }
                gameControl.zebraCountBoat++;
                zebraInBoat = true;
                return;
            }
        }

    }
}
