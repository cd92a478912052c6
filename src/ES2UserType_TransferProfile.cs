/// <summary>
/// Saves a club's transfer profile for Easy Save 2: the original and current average age, player
/// count and nationality dictionary, both rating-banding dictionaries, nine short counts and
/// averages, and a list of loan candidates. Read(reader, c) consumes them in the order Write
/// produced them. That order does not pair each original field with its current one: the two
/// rating-banding dictionaries follow both nationality groups. A change must keep Write and Read in
/// step.
/// </summary>
public class ES2UserType_TransferProfile : ES2Type {

	public ES2UserType_TransferProfile() : base(typeof(TransferProfile)){}

	public override void Write(object obj, ES2Writer writer){
		TransferProfile data = (TransferProfile)obj;
		writer.Write(data.originalAverageAge);
		writer.Write(data.originalNumPlayers);
		writer.Write(data.originalNationalities);
		writer.Write(data.averageAge);
		writer.Write(data.numPlayers);
		writer.Write(data.nationalities);
		writer.Write(data.originalRatingBandings);
		writer.Write(data.ratingBandings);
		writer.Write(data.numTopKeepers);
		writer.Write(data.numTopDefenders);
		writer.Write(data.numTopMidfielders);
		writer.Write(data.numTopForwards);
		writer.Write(data.topPlayersRatingAverage);
		writer.Write(data.topKeeperRatingAverage);
		writer.Write(data.topDefenderRatingAverage);
		writer.Write(data.topMidfielderRatingAverage);
		writer.Write(data.topForwardRatingAverage);
		writer.Write(data.loanCandidates);
	}

	public override object Read(ES2Reader reader){
		TransferProfile data = new TransferProfile();
		Read(reader, data);
		return data;
	}

	public override void Read(ES2Reader reader, object c){
		TransferProfile data = (TransferProfile)c;
		data.originalAverageAge = reader.Read<short>();
		data.originalNumPlayers = reader.Read<short>();
		// Dictionaries come back with both key and value types stated. These must match what was
		// written, because a mismatch misreads this dictionary and everything after it.
		data.originalNationalities = reader.ReadDictionary<short, short>();
		data.averageAge = reader.Read<short>();
		data.numPlayers = reader.Read<short>();
		data.nationalities = reader.ReadDictionary<short, short>();
		data.originalRatingBandings = reader.ReadDictionary<short, RatingBanding>();
		data.ratingBandings = reader.ReadDictionary<short, RatingBanding>();
		// The four counts and five averages are all shorts read back to back, so a line moved here
		// would swap two values without any read error.
		data.numTopKeepers = reader.Read<short>();
		data.numTopDefenders = reader.Read<short>();
		data.numTopMidfielders = reader.Read<short>();
		data.numTopForwards = reader.Read<short>();
		data.topPlayersRatingAverage = reader.Read<short>();
		data.topKeeperRatingAverage = reader.Read<short>();
		data.topDefenderRatingAverage = reader.Read<short>();
		data.topMidfielderRatingAverage = reader.Read<short>();
		data.topForwardRatingAverage = reader.Read<short>();
		// The loan candidates close the record as an int list.
		data.loanCandidates = reader.ReadList<int>();
	}
}
