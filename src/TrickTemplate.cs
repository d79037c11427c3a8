/// <summary>
/// Plain data record for a trick: its ID, name and point value.
/// </summary>
public class TrickTemplate
{
	public string ID;
	public string Name;
	public int Points;
}
