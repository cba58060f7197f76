using UnityEngine;

/// <summary>
/// Shows the losing screen once the player reaches the last backdrop.
/// </summary>
public class Lose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Relies on Background.ARRAY_SIZE having been set by a room change.
        if (World.CURRENT_ROOM == Background.ARRAY_SIZE-1)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
    }
}
