using UnityEngine;

/// <summary>
/// Scrolls this object left and wraps it back to the right to loop the background.
/// </summary>
public class repeatingBackGround : MonoBehaviour
{
    [SerializeField]
    float objectSpeed = 0.5f;
    float resetPosition = -17.71f;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.left * (objectSpeed * Time.deltaTime));
        // Compares localPosition but writes world position, so this holds only while the parent
        // sits at the origin.
        if (transform.localPosition.x <= resetPosition)
        {
            Vector2 pos = new Vector2(17.4f, transform.position.y);
            transform.position = pos;
        }
    }
}
