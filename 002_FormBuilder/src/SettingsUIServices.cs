namespace FormBuilder
{
    /// <summary>
    /// The settings window's callbacks into the core, registered with SettingsUIWrapper.
    /// </summary>
    public class SettingsUIServices
    {
    }
}
