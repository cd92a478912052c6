/// <summary>
/// Fixture.competitiontype of international tournament games. The club competitions' types (2
/// league, 3 cup, 4 continental, 5 friendly) are in Constants.CompetitionType.
/// </summary>
public enum CompetitionType
{
	InterContinental = 6
}
