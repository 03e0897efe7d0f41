using System;

namespace IxdeZo.Data
{
    /// <summary>
    /// How a window is stacked: parsed from UIWindowData.WindowType.
    /// </summary>
    public enum UIWindowType
    {
        Fixed,
        Page,
        PopUp,
    }

    /// <summary>
    /// Which part of the UI a window belongs to: parsed from UIWindowData.UIModule. Closing a Main
    /// window drops the running guider.
    /// </summary>
    public enum UIModuleEnum
    {
        Main,
        Other,
    }
}
