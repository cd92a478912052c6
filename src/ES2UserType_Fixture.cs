/*
 * Saves a Fixture as eight single values headed by its DateTime, then eight int arrays, a
 * Formation array, six event lists and eight more int arrays under the tm1_ and tm2_ prefixes.
 * Read fills a new or given Fixture by position in the same order, so Write and Read must change
 * together; the nested Formation, Goal, Assist, GameEvent, Injury and Sub values go through their
 * own registered types.
 */
using System;

public class ES2UserType_Fixture : ES2Type {

	public ES2UserType_Fixture() : base(typeof(Fixture)){}

	public override void Write(object obj, ES2Writer writer){
		Fixture data = (Fixture)obj;
		writer.Write(data.Time);
		writer.Write(data.countryid);
		writer.Write(data.competitiontype);
		writer.Write(data.competitionid);
		writer.Write(data.stadiumid);
		writer.Write(data.attendance);
		writer.Write(data.dateoffset);
		writer.Write(data.manofmatch);
		writer.Write(data.clubid);
		writer.Write(data.managerid);
		writer.Write(data.score);
		writer.Write(data.pen);
		writer.Write(data.possession);
		writer.Write(data.shotsongoal);
		writer.Write(data.shotsontarget);
		writer.Write(data.corners);
		writer.Write(data.formation);
		writer.Write(data.goal);
		writer.Write(data.assist);
		writer.Write(data.yellow);
		writer.Write(data.red);
		writer.Write(data.injury);
		writer.Write(data.sub);
		writer.Write(data.tm1_playerid);
		writer.Write(data.tm1_timestarted);
		writer.Write(data.tm1_timefinished);
		writer.Write(data.tm1_performance);
		writer.Write(data.tm2_playerid);
		writer.Write(data.tm2_timestarted);
		writer.Write(data.tm2_timefinished);
		writer.Write(data.tm2_performance);
	}

	public override object Read(ES2Reader reader){
		Fixture data = new Fixture();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		Fixture data = (Fixture)c;
		data.Time = reader.Read<DateTime>();
		data.countryid = reader.Read<int>();
		data.competitiontype = reader.Read<int>();
		data.competitionid = reader.Read<int>();
		data.stadiumid = reader.Read<int>();
		data.attendance = reader.Read<int>();
		data.dateoffset = reader.Read<int>();
		data.manofmatch = reader.Read<int>();
		// Array lengths come from the stream; the cup draw screen takes clubid[0] as the home club
		// and clubid[1] as the away club.
		data.clubid = reader.ReadArray<int>();
		data.managerid = reader.ReadArray<int>();
		data.score = reader.ReadArray<int>();
		data.pen = reader.ReadArray<int>();
		data.possession = reader.ReadArray<int>();
		data.shotsongoal = reader.ReadArray<int>();
		data.shotsontarget = reader.ReadArray<int>();
		data.corners = reader.ReadArray<int>();
		data.formation = reader.ReadArray<Formation>();
		data.goal = reader.ReadList<Goal>();
		data.assist = reader.ReadList<Assist>();
		// yellow and red are both GameEvent lists, so only their position in the stream tells them
		// apart.
		data.yellow = reader.ReadList<GameEvent>();
		data.red = reader.ReadList<GameEvent>();
		data.injury = reader.ReadList<Injury>();
		data.sub = reader.ReadList<Sub>();
		// Each tm1_ and tm2_ array is read with its own stored length, four arrays per prefix.
		data.tm1_playerid = reader.ReadArray<int>();
		data.tm1_timestarted = reader.ReadArray<int>();
		data.tm1_timefinished = reader.ReadArray<int>();
		data.tm1_performance = reader.ReadArray<int>();
		data.tm2_playerid = reader.ReadArray<int>();
		data.tm2_timestarted = reader.ReadArray<int>();
		data.tm2_timefinished = reader.ReadArray<int>();
		data.tm2_performance = reader.ReadArray<int>();
	}
}
