/*
 * Invokes keyAction every frame while any key or mouse button is held and input is enabled.
 * GameManager calls OnUpdate each frame and turns input off while the game is paused.
 */
using UnityEngine;

public class InputManager
{
    public System.Action keyAction = null;

    bool ActiveInput = true;
    public bool SetActiveInput { get { return ActiveInput; } set { ActiveInput = value; } }

    public void OnUpdate()
    {
        if (Input.anyKey == false || ActiveInput == false)
            return;

        if(keyAction != null)
        {
            keyAction();
        }
    }
}
