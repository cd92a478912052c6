/// <summary>
/// What a name-pack cup key in Constants.CUP_DATA_ID_MAP names: a country's cup slot or a
/// continental competition.
/// </summary>
public enum CupTypeID
{
	DomesticCup,
	ContinentalCup
}
