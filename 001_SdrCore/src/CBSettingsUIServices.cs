/// <summary>
/// Empty class. Its only shown use is SettingsUIWrapper's static field.
/// </summary>
public class CBSettingsUIServices
{
}
