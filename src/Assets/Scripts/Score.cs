public class Score
{
	public string name;
	public string rank;
	public string score;
}
