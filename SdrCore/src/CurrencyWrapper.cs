/// <summary>
/// Plain data holder for one currency: its id, description and default symbol.
/// </summary>
public class CurrencyWrapper
{
	public string id;

	public string description;

	public string defaultSymbol;
}
