using UnityEngine;

/// <summary>
/// Holds no logic; Options toggles the win object directly.
/// </summary>
public class Win : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
