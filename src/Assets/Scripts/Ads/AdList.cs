using System.Collections.Generic;

public class AdList
{
	public List<Ad> ads;
	public int showPerUserCount;
	public int step;
}
