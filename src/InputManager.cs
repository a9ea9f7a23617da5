using UnityEngine;

public class InputManager
{
    public System.Action keyAction = null;

    bool ActiveIntput = true;
    public bool SetActiveInput { get { return ActiveIntput; } set { ActiveIntput = value; } }

    public void OnUpdate()
    {
        // Calls keyAction only on frames where some key or mouse button is held and input is
        // enabled.
        if (Input.anyKey == false || ActiveIntput == false)
            return;

        if(keyAction != null)
        {
            keyAction();
        }
    }
}
