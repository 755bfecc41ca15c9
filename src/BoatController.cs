using UnityEngine;

/// <summary>
/// The two-seat boat: counts the seats in use, knows the bank it is at, and carries its passengers
/// (its children) to the other bank while UIController's moveBoats is set.
/// </summary>
public class BoatController : MonoBehaviour
{

    private Vector3 startPosition;

    //Seats in use: one per animal or grass, two for an elephant
    public int numberInBoat;

    //-1 at the left bank, 1 at the right bank
    public int boatOnLeft;

    //Crossing speed
    public float boatSpeed = 4f;


    // Start is called before the first frame update
    void Start()
    {
        startPosition = this.transform.position;
        numberInBoat = 0;
        boatOnLeft = -1;
    }

    // The seat to fill: 1 when a passenger sits on seat 0 (boat x minus 0.27, one above the boat), else 0.
    public int FreeSeat()
    {
        Vector3 firstSeat = new Vector3(transform.position.x - 0.27f, 1 + transform.position.y, transform.position.z);
        foreach (Transform passenger in transform)
        {
            if (passenger.position == firstSeat)
            {
                return 1;
            }
        }
        return 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (UIController.instance.moveBoats)
        {
            // The other bank mirrors the start x, as the animals mirror theirs.
            Vector3 target = new Vector3(startPosition.x * boatOnLeft, startPosition.y, startPosition.z);
            this.transform.position = Vector3.MoveTowards(this.transform.position, target, boatSpeed * Time.deltaTime);
            if (this.transform.position == target)
            {
                boatOnLeft = -boatOnLeft;
                UIController.instance.moveBoats = false;
            }
        }
    }
}
