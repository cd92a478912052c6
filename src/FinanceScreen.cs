using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The club finances screen (UI screen 1).
/// </summary>
public class FinanceScreen : MonoBehaviour
{
	/// <summary>
	/// Shows the managed club's balance and this week's balance sheet (Game.Continue starts a sheet
	/// each Saturday), one line per income or spending entry, income first.
	/// </summary>
	public void DrawFinanceScreen()
	{
		ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];
		BalanceSheet week = club.BalanceSheet[club.CurrentBalanceSheet];
		transform.Find("Balance").GetComponent<Text>().text = Translation.GetText("finance-Balance") + " " + Helpers.GetValueText(club.Balance, true);
		foreach (FieldInfo line in typeof(BalanceSheet).GetFields())
			transform.Find("BalanceSheet/" + line.Name).GetComponent<Text>().text = Translation.GetText("finance-" + line.Name) + " " + Helpers.GetValueText((double)line.GetValue(week), true);
	}
}
