/*
 * Moves an elephant between a bank and the boat on click, in the same way as the other animal
 * controllers, except that the elephant counts as two passengers. It boards only an empty boat and
 * adds 2 to numberInBoat. That blocks the one-place animals, whose check needs a count of at most
 * 1. Leaving subtracts the same 2. gameController's elephant counts per bank and in the boat
 * change with each move.
 */
using UnityEngine;

public class elephantController : MonoBehaviour
{

    Ray ray;
    RaycastHit2D hit;
    private Vector3 startPosition;

    BoatController boatScr;

    gameController gameControl;

    public bool elephantInBoat;
    public int elephantOnLeft;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        boatScr = FindObjectOfType<BoatController>();
        gameControl = FindObjectOfType<gameController>();

        elephantInBoat = false;
        elephantOnLeft = -1;
        gameControl.elephantCountLeft ++;

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);


        if(Input.GetMouseButtonDown(0) && hit.collider != null && gameControl.startGame)
        {
            if (hit.collider.transform.position == this.transform.position && elephantInBoat == true)
            {
                this.transform.DetachChildren();
                this.transform.parent = null;
                // Minus 2 matches the plus 2 on boarding. The mirrored x puts the elephant on the
                // boat's bank: start x -3 becomes 3 when boatOnLeft is 1.
                boatScr.numberInBoat = boatScr.numberInBoat - 2;
                this.transform.position = new Vector3(startPosition.x * -boatScr.boatOnLeft, startPosition.y, startPosition.z);
                elephantInBoat = false;
                elephantOnLeft = boatScr.boatOnLeft;
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.elephantCountRight++;
                }
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.elephantCountLeft ++;
                }
                gameControl.elephantCountBoat--;
                return;
            }

            // numberInBoat must be exactly 0: with one small animal aboard (count 1), the elephant
            // cannot board.
            if(boatScr.numberInBoat == 0 && hit.collider.transform.position == this.transform.position && !elephantInBoat && elephantOnLeft == boatScr.boatOnLeft)
            { 
                this.transform.parent = boatScr.transform;
                // Fixed spot with no FreeSeat call: boat x minus 0.27, one unit above the boat.
                this.transform.position = new Vector3(boatScr.transform.position.x - 0.27f, 1 + boatScr.transform.position.y, boatScr.transform.position.z);
                boatScr.numberInBoat = boatScr.numberInBoat + 2;
                
                elephantInBoat = true;
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.elephantCountLeft --;
                }
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.elephantCountRight --;
                }
                gameControl.elephantCountBoat++;
                return;
            }
        }

    }
}
