public static class Db
{
	public static string appVersion = "1.0";
}
