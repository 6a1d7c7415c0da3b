/// <summary>
/// Empty class. Its only shown use is GuiWrapper's static field.
/// </summary>
public class CBGuiServices
{
}
