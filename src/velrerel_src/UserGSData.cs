public class UserGSData
{
}
