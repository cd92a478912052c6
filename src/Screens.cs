/// <summary>
/// The screens that OverviewScreen opens through UI.ChangeScreen, by their UI.Screens id.
/// </summary>
public enum Screens
{
	ShopScreen = (int)UI.Screens.SHOPSCREEN,
	LeagueScreen = (int)UI.Screens.LEAGUESCREEN,
	ContinentalCompScreen = (int)UI.Screens.CONTINENTALCOMPSCREEN,
	NationalCompScreen = (int)UI.Screens.NATIONALCOMPSCREEN,
	TrainingFacilities = (int)UI.Screens.TRAININGSCREEN,
	ScoutingFacilities = (int)UI.Screens.SCOUTSCREEN,
	Stadium = (int)UI.Screens.STADIUMSCREEN,
	YouthFacilities = (int)UI.Screens.YOUTHSCREEN
}
