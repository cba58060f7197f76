using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a single shared message line; Movement.Search overwrites FoundText[0] to report results.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public static string[] FoundText = {
    "The sun we are floating next too is about to explode. Quickly find all the items to fix the hyperdrive in the engineering room. Go through the ship and walk up to places to find items."
    };

    public Text dText;
    // Start is called before the first frame update
    void Start()
    {
        dText.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (World.GAME_STATE == 1 && Options.start)
        {
            dText.enabled = true;
        }
        else
        {
            dText.enabled = false;
        }
        // Reassigned every frame so changes made elsewhere to FoundText[0] appear at once.
        dText.text = FoundText[0];
    }
}
