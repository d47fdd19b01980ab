// Replacement of the touch-controls plug-in's CFInput: its buttons ("GravitySwitch", "Boost", "Drop") are the
// engine stand-in's named buttons.
using UnityEngine;

public static class CFInput
{
    public static bool GetButtonDown(string buttonName)
    {
        return Input.GetButtonDown(buttonName);
    }
}
