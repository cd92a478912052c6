using System.Collections.Generic;

/// <summary>
/// The shop's prices as the game's server sends them (China build): one currency, and one price
/// per product in the order smc_bundle_1..3, smc_credits_1..6.
/// </summary>
public class ShopPricesData
{
	public string currencyCode;
	public List<float> prices;
}
