/// <summary>
/// One entry of Constants.CUP_DATA_ID_MAP. For a DomesticCup, id is the country code and rating
/// the slot in that country's CupData array; for a ContinentalCup, id is the competition id as
/// text.
/// </summary>
public class CupTypeData
{
	public CupTypeID typeId;
	public string id;
	public int rating;
}
