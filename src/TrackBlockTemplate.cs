/// <summary>
/// Plain data record for a track block: its ID, name and price.
/// </summary>
public class TrackBlockTemplate
{
	public string ID;
	public string Name;
	public int Price;
	
}
