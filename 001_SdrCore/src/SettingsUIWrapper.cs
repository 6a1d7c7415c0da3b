/// <summary>
/// Singleton. _services is initialized before Instance because static fields run in order.
/// </summary>
public class SettingsUIWrapper
{
	private static readonly CBSettingsUIServices _services = new CBSettingsUIServices();

	public static readonly SettingsUIWrapper Instance = new SettingsUIWrapper();

	private SettingsUIWrapper()
	{
	}
}
