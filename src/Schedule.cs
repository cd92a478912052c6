using System;
using System.Collections.Generic;

/// <summary>
/// Fixtures by date: schedule holds one FixtureSet per kick-off date and time, in date order (see
/// Season.CreateFixtureSetForDate). UnplayedScheduleDate is the earliest date that still holds an
/// unplayed fixture, UnplayedScheduleDateForDisplay the same for the current user's club; both are
/// DateTime.MinValue when there is none.
/// </summary>
[Serializable]
public class Schedule
{
	public FixtureSetList schedule = new FixtureSetList();
	public DateTime UnplayedScheduleDate = DateTime.MinValue;
	public DateTime UnplayedScheduleDateForDisplay = DateTime.MinValue;

	/// <summary>
	/// Adds the fixture to the set of its date, which becomes its kick-off Time.
	/// </summary>
	public void AddFixture(Fixture fixture, DateTime date)
	{
		fixture.Time = date;
		Season.CreateFixtureSetForDate(schedule, date).Fixtures.Add(fixture);
		if (fixture.possession[0] == 0)
		{
			if (UnplayedScheduleDate == DateTime.MinValue || date < UnplayedScheduleDate)
			{
				UnplayedScheduleDate = date;
			}
			int clubID = Game.GetCurrentUserClubID();
			if (clubID != 0 && Fixture.IsFixtureForClub(fixture, clubID) && (UnplayedScheduleDateForDisplay == DateTime.MinValue || date < UnplayedScheduleDateForDisplay))
			{
				UnplayedScheduleDateForDisplay = date;
			}
		}
	}

	/// <summary>
	/// The date of the association's last domestic game (league, cup or friendly), or
	/// DateTime.MinValue when it has none.
	/// </summary>
	public DateTime GetLastMatchDateForCountry(int assocID)
	{
		for (int i = schedule.Count() - 1; i >= 0; i--)
		{
			foreach (Fixture fixture in schedule[i].Fixtures)
			{
				if (fixture.countryid == assocID && fixture.competitiontype != 4)
				{
					return schedule[i].Date;
				}
			}
		}
		return DateTime.MinValue;
	}

	/// <summary>
	/// Drops the association's domestic fixtures, played or not, before its new season is drawn.
	/// Continental games (type 4) belong to their competition and stay.
	/// </summary>
	public void RemoveFixturesForCountry(int assocID)
	{
		RemoveFixtures(f => f.countryid == assocID && f.competitiontype != 4);
	}

	/// <summary>
	/// Drops every unplayed cup and continental fixture; after a load Cup and ContinentalComp put
	/// them back from their own turns (RefreshScheduleAfterGameLoad).
	/// </summary>
	public void RemoveUnplayedCupGames()
	{
		RemoveFixtures(f => (f.competitiontype == 3 || f.competitiontype == 4) && f.possession[0] == 0);
	}

	/// <summary>
	/// Moves the club's unplayed league fixtures that fall within the conflict window of
	/// Season.CheckForConflictFixtures (187488 seconds) around time out of it, a day at a time:
	/// later when they are at or after time, else earlier. The kick-off hour is kept.
	/// </summary>
	public void RescheduleLeagueFixtureIfRequired(int clubid, DateTime time)
	{
		DateTime windowStart = time.AddSeconds(-187488);
		DateTime windowEnd = time.AddSeconds(187488);
		List<Fixture> moved = new List<Fixture>();
		for (int i = 0; i < schedule.Count(); i++)
		{
			FixtureSet set = schedule[i];
			if (set.Date <= windowStart || set.Date >= windowEnd)
			{
				continue;
			}
			foreach (Fixture fixture in set.Fixtures)
			{
				if (Fixture.IsLeague(fixture) && Fixture.IsFixtureForClub(fixture, clubid) && fixture.possession[0] == 0)
				{
					moved.Add(fixture);
				}
			}
		}
		foreach (Fixture fixture in moved)
		{
			FixtureSet set = Season.FindFixturesForDate(schedule, fixture.Time);
			DateTime date = set != null ? set.Date : fixture.Time;
			int step = date >= time ? 1 : -1;
			while (date > windowStart && date < windowEnd)
			{
				date = date.AddDays(step);
			}
			if (set != null)
			{
				set.Fixtures.Remove(fixture);
			}
			AddFixture(fixture, date);
		}
		if (moved.Count > 0)
		{
			// Nothing more to remove: this drops the sets the moves left empty.
			RemoveFixtures(f => false);
		}
	}

	// Removes the matching fixtures and the sets left empty, then works out the unplayed dates again.
	void RemoveFixtures(Predicate<Fixture> match)
	{
		UnplayedScheduleDate = DateTime.MinValue;
		UnplayedScheduleDateForDisplay = DateTime.MinValue;
		int clubID = Game.GetCurrentUserClubID();
		for (int i = schedule.Count() - 1; i >= 0; i--)
		{
			FixtureSet set = schedule[i];
			set.Fixtures.RemoveAll(match);
			if (set.Fixtures.Count == 0)
			{
				schedule.List.RemoveAt(i);
				continue;
			}
			foreach (Fixture fixture in set.Fixtures)
			{
				if (fixture.possession[0] == 0)
				{
					UnplayedScheduleDate = set.Date;
					if (clubID != 0 && Fixture.IsFixtureForClub(fixture, clubID))
					{
						UnplayedScheduleDateForDisplay = set.Date;
					}
				}
			}
		}
	}
}
