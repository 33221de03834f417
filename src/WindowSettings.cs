using System;

namespace New_Menu_Editor
{
    /// <summary>
    /// The type of Settings.WindowSettings. Nothing reads its members, so it holds none.
    /// </summary>
    [Serializable]
    public class WindowSettings
    {
    }
}
