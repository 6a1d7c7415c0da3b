/// <summary>
/// Plain record: nombre and path start null, and id starts at zero.
/// </summary>
public class RecentProjectWrapper
{
	public string nombre;

	public string path;

	public int id;
}
