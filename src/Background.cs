using UnityEngine;

/// <summary>
/// Swaps the room backdrop; the sprite index doubles as World.CURRENT_ROOM, so odd indices are
/// transition scenes and even ones are rooms.
/// </summary>
public class Background : MonoBehaviour
{
    public Sprite[] sprBgnList;
    int currentSprite;
    float sleep = 0f;
    public static int ARRAY_SIZE;
    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().sprite = sprBgnList[0];
    }

    // Update is called once per frame
    void Update()
    {
        // A move is only accepted while no transition is running, so a second key press cannot
        // stack directions.
        if (Options.Option == 4 && CuteScene.direction == 0)
        {
            if(Input.GetKeyDown(KeyCode.Alpha1))
            {
                backgroundChange(1);
                Options.Option = 0;
                CuteScene.direction = 1;
            }
            else if(Input.GetKeyDown(KeyCode.Alpha2))
            {
                backgroundChange(-1);
                Options.Option = 0;
                // Clamped at the first backdrop, no transition runs to clear the direction.
                CuteScene.direction = currentSprite == 0 ? 0 : -1;
            }
        }

        //end of camera scene
        if(World.GAME_STATE == 0)
        {
            // After 1.6 seconds of a transition scene the backdrop steps once more in the same
            // direction, landing on the next even (room) index.
            sleep += Time.deltaTime;
            if(sleep >= 1.6f)
            {
                backgroundChange(CuteScene.direction);
                CuteScene.direction = 0;
                sleep = 0f;
            }
        }

        // At the losing backdrop, however it was reached, Escape quits.
        if (World.CURRENT_ROOM == ARRAY_SIZE-1 && Input.GetKeyDown(KeyCode.Escape)) {
            Application.Quit();
        }
    }

    public void backgroundChange(int i)
    {
        // ARRAY_SIZE is static and only set here, so other classes read 0 until the first room
        // change.
        ARRAY_SIZE = sprBgnList.Length;
        currentSprite+=i;
        // Clamps at both ends; stepping past the last sprite holds at ARRAY_SIZE-1, the losing
        // room.
        if(currentSprite < 0)
        {
            currentSprite = 0;
            World.CURRENT_ROOM = 0;
        }
        else if(currentSprite == ARRAY_SIZE)
        {
            currentSprite = ARRAY_SIZE-1;
            World.CURRENT_ROOM = ARRAY_SIZE-1;
        }

        GetComponent<SpriteRenderer>().sprite = sprBgnList[currentSprite];
        World.CURRENT_ROOM = currentSprite;

        // Reaching the last sprite ends play by clearing Options.start.
        if(currentSprite == ARRAY_SIZE-1) {
            Debug.Log("You lose");
            Options.start = false;
        }
    }
}
