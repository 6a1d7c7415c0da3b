using System.Runtime.InteropServices;

namespace FormBuilder
{
    /// <summary>
    /// The settings window's callbacks into the core, registered with SettingsUIWrapper: the core's
    /// init…Settings read the window's edited values through them, each value named after its
    /// field of the form settings. They answer from the window the settings window registered as
    /// its own (FormSettings' constructor), or with empty values before there is one.
    /// </summary>
    public class SettingsUIServices
    {
        [return: MarshalAs(UnmanagedType.LPWStr)]
        public delegate string Callback_getSettingText([In][MarshalAs(UnmanagedType.LPWStr)]string name);
        public delegate bool Callback_getSettingFlag([In][MarshalAs(UnmanagedType.LPWStr)]string name);
        public delegate int Callback_getSettingNumber([In][MarshalAs(UnmanagedType.LPWStr)]string name);

        // Kept in static fields so the delegates live as long as the pointers the core holds.
        static Callback_getSettingText _cbgetSettingText;
        static Callback_getSettingFlag _cbgetSettingFlag;
        static Callback_getSettingNumber _cbgetSettingNumber;

        /// <summary>The settings window whose edited values are read.</summary>
        public static FormSettings window;

        unsafe public SettingsUIServices()
        {
            _cbgetSettingText = new Callback_getSettingText(getSettingText);
            _cbgetSettingFlag = new Callback_getSettingFlag(getSettingFlag);
            _cbgetSettingNumber = new Callback_getSettingNumber(getSettingNumber);

            SettingsUIWrapper.Instance.setgetSettingText(Marshal.GetFunctionPointerForDelegate(_cbgetSettingText).ToPointer());
            SettingsUIWrapper.Instance.setgetSettingFlag(Marshal.GetFunctionPointerForDelegate(_cbgetSettingFlag).ToPointer());
            SettingsUIWrapper.Instance.setgetSettingNumber(Marshal.GetFunctionPointerForDelegate(_cbgetSettingNumber).ToPointer());
        }

        public string getSettingText(string name)
        {
            return window == null ? "" : window.settingText(name);
        }

        public bool getSettingFlag(string name)
        {
            return window != null && window.settingFlag(name);
        }

        public int getSettingNumber(string name)
        {
            return window == null ? 0 : window.settingNumber(name);
        }
    }
}
