using UnityEngine;

/// <summary>
/// Title prompt: blinks between two sprites each half second and starts the game on any key.
/// </summary>
public class Enter : MonoBehaviour
{
    public Sprite[] spr;
    float blink = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        blink += Time.deltaTime;

        if (blink < 0.5f)
        {
            GetComponent<SpriteRenderer>().sprite = spr[1];
        }
        else if (blink > 0.5f)
        {
            GetComponent<SpriteRenderer>().sprite = spr[0];
        }

        if (blink > 1f)
        {
            blink = 0f;
        }

        if(Input.anyKeyDown)
        {
            // Destroy takes effect at the end of the frame, so the state changes below still run.
            Destroy(this.gameObject);
            World.GAME_STATE = 1;
            Options.start = true;
        }
    }
}
