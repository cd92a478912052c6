using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop screen (UI screen 8); ScreenTypes is the section it opens on (UI.ChangeScreen opts).
/// It lists what Shop sells, each product with its price and a buy button: the bundles (credits,
/// club points and a cash injection scaled to the club) under Bundles, the credit packs under
/// Credits. Credits opens on the packs; Spotlight, Cash and Points on the bundles, the only
/// products with cash and club points.
/// </summary>
public class ShopScreen : MonoBehaviour
{
	public enum ScreenTypes { Spotlight, Cash, Points, Credits }

	public void DrawShopScreen(ScreenTypes section)
	{
		Dictionary<string, string> prices = Shop.GetShopPrices();
		foreach (string code in Shop.productCodes)
		{
			Shop.Product product = Shop.products[code];
			bool bundle = product.cash > 0;
			Transform row = transform.Find((bundle ? "Bundles/" : "Credits/") + code);
			row.Find("Credits").GetComponent<Text>().text = String.Format("{0:#,###0}", product.credits) + " " + Translation.GetText("upgrades-sm-credits");
			if (bundle)
			{
				row.Find("ClubPoints").GetComponent<Text>().text = Translation.TemplateReplace(Translation.GetText("number-of-club-points"), new Dictionary<string, string> { { "Number", product.clubPoints.ToString() } });
				row.Find("Cash").GetComponent<Text>().text = Helpers.GetValueText(Game.instance.GetCashAmount(product.cash), true) + " " + Translation.GetText("cash-injection");
			}
			// Without the server's price list there are no prices, and a purchase says so.
			row.Find("Price").GetComponent<Text>().text = prices != null ? prices[code] : string.Empty;
			row.Find("BuyBtn/Text").GetComponent<Text>().text = Translation.GetText("buy-now");
			Button buy = row.Find("BuyBtn").GetComponent<Button>();
			buy.onClick.RemoveAllListeners();
			buy.onClick.AddListener(delegate { Shop.PurchaseInAppProduct(code, buy.gameObject); });
		}
		transform.Find(section == ScreenTypes.Credits ? "Credits" : "Bundles").SetAsFirstSibling();
	}
}
