/// <summary>
/// Continent numbers as CountryData.GetContinent returns them.
/// </summary>
public static class ContinentID
{
	public const int Europe = 1;
}
