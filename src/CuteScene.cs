/*
 * Slides this sprite across the screen during a room transition. While World.GAME_STATE is 0, the
 * backdrop index is above 0 and direction is nonzero, it draws in front and moves right from x
 * -7.5 to 7.5. Background sets direction and clears it after 1.6 s, which sends the sprite back
 * behind and to its start.
 */
using UnityEngine;

public class CuteScene : MonoBehaviour
{
    private Rigidbody2D _rb;
    private const float speed = 10f;
    public static int cutSceneDone = 0;
    public static int direction = 0;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().sortingOrder = -1;
    }

    // Update is called once per frame
    void Update()
    {
        if (World.GAME_STATE == 0 && World.CURRENT_ROOM > 0 && direction != 0)
        {
            if (direction == 0)
            {
                GetComponent<SpriteRenderer>().sortingOrder = -1;
                transform.position = new Vector2(-7.5f, 0.0f);
            }
            if (direction != 0)
            {
                GetComponent<SpriteRenderer>().sortingOrder = 1;
                if (transform.position.x >= 7.5)
                {
                    transform.position = transform.position;
                }
                else
                {
                    // At 10 units a second the 15-unit crossing takes 1.5 s, inside Background's
                    // 1.6 s wait; a direction of -1 also moves right.
                    transform.position += transform.right * speed * Time.deltaTime;
                }
            }
        }

        if(direction == 0)
        {
            GetComponent<SpriteRenderer>().sortingOrder = -1;
            transform.position = new Vector2(-7.5f, 0.0f);
        }
    }
}
