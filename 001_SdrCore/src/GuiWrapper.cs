/// <summary>
/// Singleton. Static fields initialize in order, so _services exists before Instance.
/// </summary>
public class GuiWrapper
{
	private static readonly CBGuiServices _services = new CBGuiServices();

	public static readonly GuiWrapper Instance = new GuiWrapper();

	private GuiWrapper()
	{
	}
}
