using UnityEngine;

/// <summary>
/// Global state shared through static fields by every other script.
/// </summary>
public class World : MonoBehaviour
{
    public static int CURRENT_ROOM = 0;
    public static int GAME_STATE = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Derives the state each frame from the room index: even is a playable room (1), odd is a
        // transition scene (0).
        if(CURRENT_ROOM % 2 == 0) {
            GAME_STATE = 1;
        } else if(CURRENT_ROOM % 2 == 1) {
            GAME_STATE = 0;
        }
    }
}
