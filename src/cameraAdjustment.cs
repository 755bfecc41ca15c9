using UnityEngine;

/// <summary>
/// Holds no behaviour; Start does nothing.
/// </summary>
public class cameraAdjustment : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }
}
