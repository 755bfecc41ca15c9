/*
 * Moves one grass object between a bank and the boat when clicked, under the same rules as the
 * one-place animals. It boards only from the bank the boat is on and only while numberInBoat is at
 * most 1. It leaves onto the boat's bank. Each move changes gameController's grass counts per bank
 * and in the boat, which the buffalo and grass and zebra and grass fail checks read.
 */
using UnityEngine;

public class grassController : MonoBehaviour
{

    Ray ray;
    RaycastHit2D hit;
    private Vector3 startPosition;

    BoatController boatScr;

    gameController gameControl;

    public bool grassInBoat;
    public int grassOnLeft;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        boatScr = FindObjectOfType<BoatController>();
        gameControl = FindObjectOfType<gameController>();

        grassInBoat = false;
        grassOnLeft = -1;
        // Starts on the left (-1), so each instance adds one to the left count.
        gameControl.grassCountLeft++;

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);


        if(Input.GetMouseButtonDown(0) && hit.collider != null && gameControl.startGame)
        {
            if (hit.collider.transform.position == this.transform.position && grassInBoat == true)
            {
                this.transform.DetachChildren();
                this.transform.parent = null;
                boatScr.numberInBoat = boatScr.numberInBoat - 1;
                // The mirrored x puts it on the boat's bank: with start x -2 and the boat on the
                // right (1), x becomes 2.
                this.transform.position = new Vector3(startPosition.x * -boatScr.boatOnLeft, startPosition.y, startPosition.z);
                grassInBoat = false;
                // The side now matches the boat, so clicking again before the boat leaves puts it
                // back aboard.
                grassOnLeft = boatScr.boatOnLeft;
                
                if(boatScr.boatOnLeft == 1)
                {
                    gameControl.grassCountRight++;
                }
                if(boatScr.boatOnLeft == -1)
                {
                    gameControl.grassCountLeft++;
                }
                gameControl.grassCountBoat--;
                return;
            }

            // A count of 0 or 1 leaves room; an elephant aboard makes it 2 and blocks boarding.
            if(boatScr.numberInBoat <= 1 && hit.collider.transform.position == this.transform.position && !grassInBoat && grassOnLeft == boatScr.boatOnLeft)
            { 
                this.transform.parent = boatScr.transform;
                // Lerp clamps t to 1, so this jumps to the free seat: x offset 0.8 per seat.
                this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(boatScr.transform.position.x + boatScr.FreeSeat() * 0.8f - 0.27f, 1 + boatScr.transform.position.y, boatScr.transform.position.z), 51);
                boatScr.numberInBoat = boatScr.numberInBoat + 1;
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.grassCountLeft --;
                }
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.grassCountRight --;
                }
                gameControl.grassCountBoat++;
                grassInBoat = true;
                return;
            }
        }

    }
}
