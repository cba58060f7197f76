/*
 * Drives the text menu and the shared Option value that other scripts read: 0 is the main menu, 1
 * walk (Movement), 3 inventory (Items) and 4 move room (Background). Each frame, Update shows one
 * text chosen by priority: repair first, then the main menu, room move, inventory and walk.
 * getOption reads the menu keys only while Option is 0, and any transition frame (GAME_STATE 0)
 * resets Option to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour
{
    /// <summary>
    /// Option 2 matches no text branch, so the menu text stays hidden while it is set.
    /// </summary>
    public static int Option;
    public static bool start = false;
    Background bgn;
    public Text txt;
    public Items it;

    public GameObject win;
    public GameObject fuckOff;

    string[] optionList = {  "1.  Walk\n2. Map\n3. Inventory\n4. Move room ", 
                                    "1. Right\n", 
                                    "1. Right\n2. Left\n", 
                                    "Backspace. Back",
                                    "1. Search left\n2. Search Room\n3. Search more\n4. Search right\n Backspace. back",
                                    "1. Repair"
                                    };

    string[] searchList = {};

    void Start()
    {
        txt.enabled = false;
        win.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        // Backdrop 10 is the Engine (10 / 2 = 5 in Movement's rows). Once every item is found, the
        // repair choice overrides all other menus, and key 1 turns on the win object and turns off
        // the other one.
        if(World.CURRENT_ROOM == 10 && Items.allItems)
        {
            txt.enabled = true;
            txt.text = optionList[optionList.Length-1];
            if(Input.GetKeyDown(KeyCode.Alpha1))
            {
                win.SetActive(true);
                fuckOff.SetActive(false);
            }
        }
        else if(World.GAME_STATE == 1 && start && Option == 0)
        {
            txt.enabled = true;
            txt.text = optionList[0];
            getOption();
        }
        else if(Option == 4 && World.GAME_STATE == 1)
        {
            // On backdrop 0 only Right is offered, since Background clamps a left move there.
            if(World.CURRENT_ROOM == 0)
            {
                txt.text = optionList[1];                
            }
            else
            {
                txt.text = optionList[2];
            }
        }
        else if(Option == 3)
        {          
            txt.text = optionList[3];
        }

        else if(Option == 1)
        {
            txt.text = optionList[4];
        }
        else
        {
            txt.enabled = false;
        }

        if(World.GAME_STATE == 0)
        {
            Option = 0;
        }
    }

    void getOption()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            Debug.Log("Walk");            
            Option = 1;
        }
        else if(Input.GetKeyDown(KeyCode.Alpha2))
        {
            Debug.Log("Map");
            Option = 2;            
        }
        else if(Input.GetKeyDown(KeyCode.Alpha3))
        {
            Debug.Log("Inventory");
            Option = 3;            
        }
        else if(Input.GetKeyDown(KeyCode.Alpha4))
        {
            Debug.Log("Leave room");
            Option = 4;
        }
    }
}
