/*
 * Tracks which items have been found and shows them as an inventory panel. Movement sets entries
 * of the static found array, and each frame allItems is recomputed from it. While Options.Option
 * is 3, the panel sprite is shown along with each item object whose found entry is set; Backspace
 * hides them and returns to the menu.
 */
using UnityEngine;

public class Items : MonoBehaviour
{
    /// <summary>
    /// Indexed 0 to 11 in the same order as the GameObjects in items; Movement.Search sets each
    /// index from one room spot.
    /// </summary>
    public static bool[] found = new bool[MAX_ITEMS];
    const int MAX_ITEMS = 12;
    public GameObject[] items;

    public static string[] itemName = {   "Fuse", "Screwndriver", 
                                    "Wrench", "Drill",
                                    "Circuit board", "Wires",
                                    "Panels", "Lightbulb",
                                    "Rubber band", "Pencil",
                                    "Spork"
                                };
    private bool allItemsCheck;
    public static bool allItems;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<SpriteRenderer>().sortingOrder = 1;
        for (int i = 0; i < items.Length; i++)
        {
            items[i].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // allItems ends true only when found[0] and every found[i] below items.Length are set; the
        // first miss sets it false and jumps i past the end to stop. If items is empty, it keeps
        // its last value.
        for (int i = 0; i < items.Length; i++)
        {
            allItemsCheck = found[0];
            if(allItemsCheck && found[i])
            {
                allItems = true;
            }
            else 
            {
                allItems = false;
                i = items.Length;
            }
        }

        if (World.GAME_STATE == 1)
        {
            if (Options.Option == 3)
            {
                GetComponent<SpriteRenderer>().enabled = true;
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].SetActive(found[i]);
                }
            }

            if (Input.GetKeyDown(KeyCode.Backspace))
            {
                GetComponent<SpriteRenderer>().enabled = false;
                for (int i = 0; i < items.Length; i++)
                {
                    items[i].SetActive(false);
                    Options.Option = 0;
                }
            }
        }
    }
}
