/*
 * Logs a fixed message on demand and keeps its object alive across scene loads.
 */
using UnityEngine;

public class Debuggerrrr : MonoBehaviour
{
    public void DebugMessage()
    {
        Debug.Log("CALLED");
    }

    private void Start()
    {
        DontDestroyOnLoad(this);
    }
}
