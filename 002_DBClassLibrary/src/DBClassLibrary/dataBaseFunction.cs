namespace DBClassLibrary
{
	public class dataBaseFunction
	{
	}
}
