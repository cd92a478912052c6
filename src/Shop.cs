using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The in-app products. A purchase goes to the China payment SDK (Game.WanCMSPaymentInit*); the
/// SDK's success callback calls GivePurchasedProduct, which grants what the product holds. Prices
/// are the server's price list (ShopPricesData).
/// </summary>
public static class Shop
{
	public class Product
	{
		public int credits;
		public int clubPoints;
		public int cash;		// before GetCashAmount scales it to the club

		public Product(int credits, int clubPoints, int cash)
		{
			this.credits = credits;
			this.clubPoints = clubPoints;
			this.cash = cash;
		}
	}

	public const string SPECIAL_OFFER = "smc_credits_1_0";

	// In the order of ShopPricesData.prices; the shop screen lists them.
	public static readonly string[] productCodes = { "smc_bundle_1", "smc_bundle_2", "smc_bundle_3", "smc_credits_1", "smc_credits_2", "smc_credits_3", "smc_credits_4", "smc_credits_5", "smc_credits_6" };

	// The special offer is the super bundle (smc_bundle_1) at a lower price.
	public static readonly Dictionary<string, Product> products = new Dictionary<string, Product>
	{
		{ "smc_bundle_1", new Product(1000, 10, 75000000) },
		{ "smc_bundle_2", new Product(2500, 25, 200000000) },
		{ "smc_bundle_3", new Product(7000, 70, 600000000) },
		{ "smc_credits_1", new Product(100, 0, 0) },
		{ "smc_credits_2", new Product(550, 0, 0) },
		{ "smc_credits_3", new Product(1300, 0, 0) },
		{ "smc_credits_4", new Product(2600, 0, 0) },
		{ "smc_credits_5", new Product(7000, 0, 0) },
		{ "smc_credits_6", new Product(15000, 0, 0) },
		{ SPECIAL_OFFER, new Product(1000, 10, 75000000) }
	};

	static Dictionary<string, string> shopPrices;
	static GameObject purchaseSource;

	/// <summary>
	/// Builds the price labels from the server's price list; without one the shop has no prices.
	/// The special offer has no entry of its own: the payment path charges it as smc_bundle_1.
	/// </summary>
	public static void Initialise()
	{
		ShopPricesData data = Game.instance.shopPricesData;
		shopPrices = null;
		if (data == null || data.prices == null || data.prices.Count < productCodes.Length)
		{
			Game.LogConsole("Shop::Initialise() no price list from the server");
			return;
		}

		shopPrices = new Dictionary<string, string>();
		for (int i = 0; i < productCodes.Length; i++)
			shopPrices.Add(productCodes[i], data.currencyCode + " " + data.prices[i].ToString("0.##"));
		shopPrices.Add(SPECIAL_OFFER, shopPrices[productCodes[0]]);
	}

	public static Dictionary<string, string> GetShopPrices()
	{
		if (shopPrices == null)
			Initialise();
		return shopPrices;
	}

	/// <summary>
	/// Starts the payment; source is where the credits fly from when it succeeds.
	/// </summary>
	public static void PurchaseInAppProduct(string productId, GameObject source = null)
	{
		Game.LogConsole("Shop::PurchaseInAppProduct() " + productId);
		purchaseSource = source;

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Game.instance.WanCMSPaymentInit(productId);
		}
		else if (Game.instance.shopPricesData == null)
		{
			Helpers.ShowToast(Translation.GetText("error-server"));
		}
		else
		{
			Game.instance.WanCMSPaymentInitAndroid(productId);
		}
	}

	/// <summary>
	/// Called once a payment has succeeded. Cash goes to the managed club, so only when a game is
	/// running; the game is then saved, as after a free pack.
	/// </summary>
	public static void GivePurchasedProduct(string productName)
	{
		Product product;
		if (productName == null || !products.TryGetValue(productName, out product))
		{
			Game.LogConsole("Shop::GivePurchasedProduct() unknown product " + productName);
			return;
		}

		Game game = Game.instance;
		bool inGame = game.ManagedClub != null;

		if (product.clubPoints > 0)
			game.AddClubPoints(product.clubPoints);

		if (product.cash > 0 && inGame)
		{
			float cash = game.GetCashAmount(product.cash);
			game.ManagedClub[game.g_currUser].Balance += cash;
			game.ManagedClub[game.g_currUser].BalanceSheet[game.ManagedClub[game.g_currUser].CurrentBalanceSheet].OtherIncome += cash;
		}

		game.AddSMCredits(product.credits, purchaseSource);
		purchaseSource = null;

		if (productName == SPECIAL_OFFER)
			ModalController.Instance().updateShopOfferDateAfterPurchase();

		if (inGame)
			Save.SaveData(Save.currentSlot, true);
	}

	/// <summary>
	/// The club's rating that shop prices scale with: the average of its fifteen best players.
	/// </summary>
	public static float AverageTeamRatingForShopPrices(int clubId)
	{
		return Club.GetTopFifteenTeamRating(clubId);
	}
}
