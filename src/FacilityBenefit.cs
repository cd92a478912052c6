/// <summary>
/// One line of a facility's benefits: a translation template whose "Beneficiary" is filled from
/// Beneficiary and whose "Increase" is Increase per facility level (0 when the template has none).
/// </summary>
public class FacilityBenefit
{
	public string TemplateText;
	public string Beneficiary;
	public int Increase;

	public FacilityBenefit(string templateText)
	{
		TemplateText = templateText;
	}

	public FacilityBenefit(string templateText, int increase)
	{
		TemplateText = templateText;
		Increase = increase;
	}

	public FacilityBenefit(string templateText, string beneficiary)
	{
		TemplateText = templateText;
		Beneficiary = beneficiary;
	}
}
