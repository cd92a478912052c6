using System;
using System.Collections.Generic;

/// <summary>
/// Questions from the media to the user's manager, sent to the inbox (message type 300 plus the
/// question type) and counted in the season's mediaQuestionsReceived, which feeds the media
/// confidence.
/// </summary>
public class RandomEvent
{
	public enum QuestionType
	{
		LowBalance,
		Discipline,
		Cup,
		NewSigning
	}

	const int MESSAGE_TYPE_BASE = 300;

	/// <summary>
	/// LowBalance: asked once while the managed club's balance is below zero. Discipline: about each
	/// managed player banned in the last match (Game.g_recentbans), once. Cup (id1 association, id2
	/// round, id3 club, id4 opponent): on the managed club's cup draw. NewSigning (id1 player, id2
	/// from, id3 to, id4 fee): when the managed club signs a player.
	/// </summary>
	public static void SendMediaQuestion(QuestionType type, Fixture fixture, int id1, int id2, int id3, int id4)
	{
		Game game = Game.instance;
		ManagedClub club = game.ManagedClub[game.g_currUser];
		object[] args = null;
		switch (type)
		{
		case QuestionType.LowBalance:
			if (club.Balance < 0 && !HasQuestion(type, -1))
				args = new object[] { club.ClubID, club.Balance };
			break;
		case QuestionType.Discipline:
			List<int> players = Club.GetPlayers(club.ClubID);
			foreach (int playerID in game.g_recentbans)
			{
				if (players.Contains(playerID) && !HasQuestion(type, playerID))
				{
					args = new object[] { playerID, club.ClubID };
					break;
				}
			}
			break;
		case QuestionType.Cup:
			args = new object[] { id3, id4, id2, fixture.Time };
			break;
		case QuestionType.NewSigning:
			if (id3 == club.ClubID)
				args = new object[] { id1, id2, id3, id4 };
			break;
		}
		if (args == null)
			return;

		Messages.Add(MESSAGE_TYPE_BASE + (int)type, args);
		CareerEntry career;
		SeasonHistory season;
		if (game.ManagedProfile != null && game.ManagedProfile.CareerHistory.TryGetValue(club.ClubID, out career)
			&& career.seasonHistory.TryGetValue(game.g_season.SeasonID, out season))
			season.mediaQuestionsReceived++;
	}

	/// <summary>
	/// After the user's match the questions asked before today are no longer current.
	/// </summary>
	public static void ClearOldMessages()
	{
		Game game = Game.instance;
		game.ManagedClub[game.g_currUser].messages.RemoveAll(m => IsQuestion(m) && m.Date < game.CurrentDate.Date);
	}

	static bool IsQuestion(Message message)
	{
		return message.Type >= MESSAGE_TYPE_BASE && message.Type <= MESSAGE_TYPE_BASE + (int)QuestionType.NewSigning;
	}

	// Whether a question of this type, about this player (-1 any), is still in the inbox.
	static bool HasQuestion(QuestionType type, int playerID)
	{
		foreach (Message message in Game.instance.ManagedClub[Game.instance.g_currUser].messages)
		{
			if (message.Type == MESSAGE_TYPE_BASE + (int)type && (playerID == -1 || Convert.ToInt32(message.Params[0]) == playerID))
				return true;
		}
		return false;
	}
}
