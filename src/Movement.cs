/*
 * Moves the player marker between fixed spots in the current room and searches each spot for an
 * item. While Options.Option is 1, keys 1 to 4 place the sprite at one of the room's x positions.
 * LocationSelector then turns Sector into a room name in the Location field. Search uses that name
 * and the key's number to set Items.found and the message DialogueManager shows. Sector follows
 * World.CURRENT_ROOM, whose even values are rooms.
 */
using System.Collections.Generic;
using UnityEngine;

public class Movement : MonoBehaviour
{
    //Cockpit Storage Bedroom Medbay Storage Engine
        int[] Cockpit = {-9, -4, 0, 4, 9};
        int[] Storage1 = {-4, -2, 0, 2, 4};
        int[] Bedroom = {-4, -2, 0, 2, 4};
        int[] Medbay = {-8, -4, 0, 4, 8};
        int[] Storage2 = {-4, -2, 0, 2, 4};
        int[] Engine = {-8, -4, 0, 4, 8};
        /// <summary>
        /// Filled in Start in room order, so a row's index equals Sector: Cockpit is row 0, Engine
        /// row 5. Each row holds five x positions from left to right; index 2, which is 0 in every
        /// row, is the centre where the marker waits.
        /// </summary>
        List<int[]> locations = new List<int[]>();

        /// <summary>
        /// Row of locations for the current room, World.CURRENT_ROOM / 2; starts at 0, the Cockpit.
        /// </summary>
        int Sector;
        /// <summary>
        /// Spot 1 to 4 chosen by the last key, passed to Search.
        /// </summary>
        int SEARCH_LOCATION;
        /// <summary>
        /// x coordinate where the marker is drawn, always taken from a locations row after the
        /// first frame of play.
        /// </summary>
        int CURRENT_LOCATION = 2;

        /// <summary>
        /// Room name written by LocationSelector and read by Search.
        /// </summary>
        string Location;

        /// <summary>
        /// Height of the marker; nothing here changes it, so it stays at y = 0.
        /// </summary>
        float y = 0;
    // Start is called before the first frame update
    void Start()
    {
        locations.Add(Cockpit);
        locations.Add(Storage1);
        locations.Add(Bedroom);
        locations.Add(Medbay);
        locations.Add(Storage2);
        locations.Add(Engine);

        // Hidden until play; Update shows it in GAME_STATE 1.
        GetComponent<SpriteRenderer>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(World.GAME_STATE == 1)
        {
            GetComponent<SpriteRenderer>().enabled = true;
        }
        else
        {
            GetComponent<SpriteRenderer>().enabled = false;
            // Outside play, the marker goes back to the Cockpit centre, x 0.
            CURRENT_LOCATION = locations[0][2];
        }
        if(Options.Option == 1)
        {
            // Holds the marker at its spot each frame of the walk menu, so the position a key set
            // stays in place.
            transform.position = new Vector2(CURRENT_LOCATION, y);
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                // Keys 1 to 4 pick indices 0, 1, 3 and 4, skipping the centre. For example, in the
                // Bedroom (Sector 2), key 3 moves to x = Bedroom[3] = 2 and searches spot 3, which
                // finds the Spork, found[10].
                CURRENT_LOCATION = locations[Sector][0];
                transform.position = new Vector2(CURRENT_LOCATION, y);
                SEARCH_LOCATION = 1;
                // The return value is unused; Search gets the name through the Location field, so
                // this call has to come before Search.
                LocationSelector(Sector);
                Search(Location, SEARCH_LOCATION);
                
            }
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                CURRENT_LOCATION = locations[Sector][1];
                transform.position = new Vector2(CURRENT_LOCATION, y);
                SEARCH_LOCATION = 2;
                LocationSelector(Sector);
                Search(Location, SEARCH_LOCATION);
                
            }
            else if (Input.GetKeyDown(KeyCode.Alpha3))
            {
                CURRENT_LOCATION = locations[Sector][3];
                transform.position = new Vector2(CURRENT_LOCATION, y);
                SEARCH_LOCATION = 3;
                LocationSelector(Sector);
                Search(Location, SEARCH_LOCATION);                
            }
            else if (Input.GetKeyDown(KeyCode.Alpha4))
            {
                CURRENT_LOCATION = locations[Sector][4];
                transform.position = new Vector2(CURRENT_LOCATION, y);
                SEARCH_LOCATION = 4;
                LocationSelector(Sector);
                Search(Location, SEARCH_LOCATION);
                
            }
            else if (Input.GetKeyDown(KeyCode.Backspace))
            {
                // Returns to the centre and the main menu; the transform moves there the next time
                // the walk menu opens.
                CURRENT_LOCATION = locations[Sector][2];
                Options.Option = 0;
            }

            // Sector changes only while the walk menu is open and the backdrop index is even,
            // since odd backdrops are transitions. For example, CURRENT_ROOM 6 gives Sector 3, the
            // Medbay. The update runs after the key checks, so a key pressed on the same frame
            // still uses the previous Sector.
            if(Sector != World.CURRENT_ROOM / 2 && World.CURRENT_ROOM % 2 == 0)
            {
                Sector = World.CURRENT_ROOM / 2;
            }
                                }
    }

    /// <summary>
    /// Maps Sector 0 to 5 to the names Search compares against; any other value leaves Location
    /// unchanged.
    /// </summary>
    string LocationSelector(int Locator)
    {
        if(Locator == 0)
        {
            Location = "Cockpit";
        }
        else if(Locator == 1)
        {
            Location = "Storage1";
        }
        else if(Locator == 2)
        {
            Location = "Bedroom";
        }
        else if(Locator == 3)
        {
            Location = "Medbay";
        }
        else if(Locator == 4)
        {
            Location = "Storage2";
        }
        else if(Locator == 5)
        {
            Location = "Engine";
        }

        return Location;
    }

    /// <summary>
    /// Writes the result into DialogueManager.FoundText[0], which DialogueManager shows each frame,
    /// and marks the item's index in Items.found. Each index 0 to 11 is set from exactly one room
    /// and spot. A spot whose item is already found changes neither the flag nor the message, so
    /// the previous message stays; an empty spot always writes You Found Nothing. The parameter
    /// hides the field of the same name, and callers pass that field.
    /// </summary>
    void Search(string Location,  int SearchLocation)
    {
        if(Location == "Cockpit") {
            // Spots 1 to 4 run left to right; in the Cockpit they sit at x -9, -4, 4 and 9.
            if(SearchLocation == 1)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            
            if(SearchLocation == 2)
            {
                if(!Items.found[9]) {
                    DialogueManager.FoundText[0] = "You Found A Pencil!";
                    Items.found[9] = true;
                }
            }
            if(SearchLocation == 3)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }

            if(SearchLocation == 4)
            {
                if(!Items.found[8]){
                    DialogueManager.FoundText[0] = "You Found A Rubber Band!";
                    Items.found[8] = true;
                }
                
            }
        }
        else if(Location == "Storage1") {
            if(SearchLocation == 1)
            {
                if(!Items.found[5]) {
                    DialogueManager.FoundText[0] = "You Found Some Wires!";
                    Items.found[5] = true;
                }
                
            }
            
            if(SearchLocation == 2)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            if(SearchLocation == 3)
            {
                if(!Items.found[3]) {
                    DialogueManager.FoundText[0] = "You Found A Drill!";
                    Items.found[3] = true;
                }
                
            }

            if(SearchLocation == 4)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
        }
        else if(Location == "Bedroom") {
            if(SearchLocation == 1)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            
            if(SearchLocation == 2)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            if(SearchLocation == 3)
            {
                if(!Items.found[10]) {
                    DialogueManager.FoundText[0] = "You Found A Spork!";
                    Items.found[10] = true;
                }
                
                
            }

            if(SearchLocation == 4)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
        }
        else if(Location == "Medbay") {
            if(SearchLocation == 1)
            {
                if(!Items.found[4]) {
                    DialogueManager.FoundText[0] = "You Found A Circuit Board!";
                    Items.found[4] = true;
                }
                
            }
            
            if(SearchLocation == 2)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            if(SearchLocation == 3)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }

            if(SearchLocation == 4)
            {
                if(!Items.found[1]) {
                    DialogueManager.FoundText[0] = "You Found A Screwdriver!";
                    Items.found[1] = true;
                }
                
                
            }
        }
        else if(Location == "Storage2") {
            if(SearchLocation == 1)
            {
                if(!Items.found[6]) {
                    DialogueManager.FoundText[0] = "You Found Some Panels!";
                    Items.found[6] = true;
                }
                
            }
            
            if(SearchLocation == 2)
            {
                // The fuse is index 0, the entry Items checks first when deciding allItems.
                if(!Items.found[0]) {
                    DialogueManager.FoundText[0] = "You Found A Fuse!";
                    Items.found[0] = true;
                }
                
                
            }
            if(SearchLocation == 3)
            {
                if(!Items.found[7]) {
                    DialogueManager.FoundText[0] = "You Found A Lightbulb!";
                    Items.found[7] = true;
                }
                
            }

            if(SearchLocation == 4)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
        }
        else if(Location == "Engine") {
            if(SearchLocation == 1)
            {
                if(!Items.found[2]) {
                    DialogueManager.FoundText[0] = "You Found A Wrench!";
                    Items.found[2] = true;
                }
            }
            
            if(SearchLocation == 2)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }
            if(SearchLocation == 3)
            {
                DialogueManager.FoundText[0] = "You Found Nothing";
                Debug.Log("You Found Nothing");
            }

            if(SearchLocation == 4)
            {
                if(!Items.found[11]) {
                    DialogueManager.FoundText[0] = "You Found A LED!";
                    Items.found[11] = true;
                }
                
            }
        }

    }
}
