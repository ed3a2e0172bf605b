// Stand-in for UnityEngine.InputSystem's keyboard: the host sets which keys were pressed this frame.
using System.Collections.Generic;

namespace UnityEngine.InputSystem;

/// <summary>
/// Presses are set by hand here, unlike the Input System, which reads them from devices.
/// </summary>
public enum Key
{
    F
}

public class KeyControl
{
    public bool wasPressedThisFrame { get; set; }
}

public class Keyboard
{
    private readonly Dictionary<Key, KeyControl> keys = new Dictionary<Key, KeyControl>();

    public static Keyboard current { get; set; }

    public KeyControl this[Key key]
    {
        get
        {
            if (!keys.TryGetValue(key, out KeyControl control))
            {
                control = new KeyControl();
                keys[key] = control;
            }
            return control;
        }
    }
}
