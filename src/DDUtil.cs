using UnityEngine;

public class DDUtil
{
    /// <summary>
    /// The safe area's inset from the screen's edges; zero when the whole screen is safe.
    /// </summary>
    public static Vector2 AdpScreen()
    {
        return new Vector2(Screen.safeArea.x, Screen.safeArea.y);
    }
}
