using System.Collections.Generic;

public class UserData
{
	public string id;
	public string _name;
	public string[] cars;
	public string status;
	public string device;
	public string lastupdate;
	public long money;
	public string h;
	public Dictionary<string, List<string>> tracks;
}
