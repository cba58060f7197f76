using UnityEngine;

/// <summary>
/// Marks the player on the map, with one fixed position per room, in the order of Movement's rows.
/// </summary>
public class You : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.position = new Vector3(-6f, 0f, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Rooms sit on even backdrop indices, so index / 2 gives the room; the losing backdrop keeps
        // the last position set.
        switch(World.CURRENT_ROOM / 2)
        {
            case 0: transform.position = new Vector3(-6f, 0f, 0f);
            break;
            case 1: transform.position = new Vector3(-4.25f, -2f, 0f);
            break;
            case 2: transform.position = new Vector3(-3.8f, 2f, 0f);
            break;
            case 3: transform.position = new Vector3(0f, 2f, 0f);
            break;
            case 4: transform.position = new Vector3(2.7f, 2f, 0f);
            break;
            case 5: transform.position = new Vector3(4f, -2f, 0f);
            break;
        }
    }
}
