public class Ad
{
	public string network;
	public string location;
	public int order;
}
