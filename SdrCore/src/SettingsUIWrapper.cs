/// <summary>
/// Singleton. _services is initialized before Instance because static fields run in order.
/// Stores the settings window's function pointers that the core's init…Settings read the edited
/// values through.
/// </summary>
public class SettingsUIWrapper
{
	private static readonly CBSettingsUIServices _services = new CBSettingsUIServices();

	public static readonly SettingsUIWrapper Instance = new SettingsUIWrapper();

	private SettingsUIWrapper()
	{
	}

	internal CBSettingsUIServices services
	{
		get { return _services; }
	}

	public unsafe void setgetSettingText(void* f)
	{
		_services.set("getSettingText", f);
	}

	public unsafe void setgetSettingFlag(void* f)
	{
		_services.set("getSettingFlag", f);
	}

	public unsafe void setgetSettingNumber(void* f)
	{
		_services.set("getSettingNumber", f);
	}
}
