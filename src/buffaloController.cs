/*
 * Lets the player click a buffalo to move it between a bank and the boat. Each move keeps
 * gameController's buffalo counts per bank and in the boat, and BoatController's numberInBoat, in
 * step. Side is stored as -1 for left and 1 for right, the same values as boatOnLeft. A buffalo
 * can board only from the bank the boat is on. It takes one place, so it boards only while the
 * boat holds at most one.
 */
using UnityEngine;

public class buffaloController : MonoBehaviour
{

    Ray ray;
    RaycastHit2D hit;
    private Vector3 startPosition;

    BoatController boatScr;

    gameController gameControl;

    public bool buffaloInBoat;
    public int buffaloOnLeft;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        boatScr = FindObjectOfType<BoatController>();
        gameControl = FindObjectOfType<gameController>();

        buffaloInBoat = false;
        buffaloOnLeft = -1;
        // Every buffalo starts on the left, so the left count is built up by each instance's Start
        // rather than set in the scene.
        gameControl.buffaloCountLeft++;

        

    }

    // Update is called once per frame
    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        hit = Physics2D.Raycast(ray.origin, ray.direction, Mathf.Infinity);


        if(Input.GetMouseButtonDown(0) && hit.collider != null && gameControl.startGame)
        {
            // The shared raycast hit is matched to this buffalo by position, not by reference. On
            // unloading, x becomes the start x times -boatOnLeft: start x -4 becomes 4 with the
            // boat on the right (1) and stays -4 on the left (-1).
            if (hit.collider.transform.position == this.transform.position && buffaloInBoat == true)
            {
                this.transform.DetachChildren();
                this.transform.parent = null;
                boatScr.numberInBoat = boatScr.numberInBoat - 1;
                this.transform.position = new Vector3(startPosition.x * -boatScr.boatOnLeft, startPosition.y, startPosition.z);
                buffaloInBoat = false;
                buffaloOnLeft = boatScr.boatOnLeft;
                
                if(boatScr.boatOnLeft == 1)
                {
                    gameControl.buffaloCountRight++;
                }
                if(boatScr.boatOnLeft == -1)
                {
                    gameControl.buffaloCountLeft++;
                }
                gameControl.buffaloCountBoat--;
                // Return ends this click here, so the boarding branch below is not tried in the
                // same frame.
                return;
            }

            // Boards only when numberInBoat is 0 or 1 and the buffalo is on the boat's side;
            // parenting it to the boat makes it travel with the boat.
            if(boatScr.numberInBoat <= 1 && hit.collider.transform.position == this.transform.position && !buffaloInBoat && buffaloOnLeft == boatScr.boatOnLeft)
            { 
                this.transform.parent = boatScr.transform;
                // A t of 51 is clamped to 1 by Lerp, so this lands straight on the free seat: x offset
                // 0.8 per seat.
                this.transform.position = Vector3.Lerp(this.transform.position, new Vector3(boatScr.transform.position.x + boatScr.FreeSeat() * 0.8f - 0.27f, 1 + boatScr.transform.position.y, boatScr.transform.position.z), 51);
                boatScr.numberInBoat = boatScr.numberInBoat + 1;
                if (boatScr.boatOnLeft == -1)
                {
                    gameControl.buffaloCountLeft--;
                }
                if (boatScr.boatOnLeft == 1)
                {
                    gameControl.buffaloCountRight --;
                }
                gameControl.buffaloCountBoat++;
                buffaloInBoat = true;
                return;
            }
        }

    }
}
