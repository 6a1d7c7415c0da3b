/// <summary>
/// Holds the settings window's function pointers that SettingsUIWrapper's setters store, by
/// callback name, as CBGuiServices does for the main window.
/// </summary>
public class CBSettingsUIServices : CBGuiServices
{
}
