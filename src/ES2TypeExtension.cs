/*
 * Saves and loads the game's data classes through one ES2Type handler per class, each passing its
 * class to the base constructor so the writer and reader can resolve it. Every handler pairs a
 * Write that sends fields to an ES2Writer in a fixed order with an in-place Read that pulls them
 * back in the same order and types; the one-argument Read only builds a fresh instance and
 * delegates. Handlers nest: list and array wrappers, Season, Schedule, SeasonLog and ScoutSearch
 * hand their elements to other handlers, some of which appear here. The static Save.saveVersion is
 * shared state that picks field widths and optional fields in the player and transfer handlers, so
 * it must hold the file's version before those Reads run and the version files are saved under
 * before those Writes run.
 */
#region Type Extensions (Generated code - Please don't change or remove!)
/// <summary>
/// Neither Write nor Read touches a field, so a stored MatchBanHistory carries no data and a loaded
/// one holds only what its parameterless constructor sets.
/// </summary>
public class ES2UserType_MatchBanHistory : ES2Type
{
   /// <summary>
   /// Passing typeof(MatchBanHistory) to the base ties this handler to that class; each handler
   /// below does the same for its own class.
   /// </summary>
   public ES2UserType_MatchBanHistory() : base(typeof(MatchBanHistory))
   {}

   /// <summary>
   /// The cast is the only step: an obj of another type throws InvalidCastException, and nothing
   /// reaches the writer.
   /// </summary>
   public override void Write(object obj, ES2Writer writer)
   {
      MatchBanHistory data = (MatchBanHistory)obj;
   }

   /// <summary>
   /// Builds an empty instance and fills it through the in-place overload, so the field order is
   /// kept in one method; every handler below follows this shape.
   /// </summary>
   public override object Read(ES2Reader reader)
   {
      MatchBanHistory data = new MatchBanHistory();
      Read(reader, data);
      return data;
   }
    
   /// <summary>
   /// Reads nothing, matching Write, so the reader's position in the stream is left where it was.
   /// </summary>
   public override void Read(ES2Reader reader, object c)
   {
      MatchBanHistory data = (MatchBanHistory)c;
   }
}
/// <summary>
/// Wraps an array of MatchBanHistory so it can be saved as one value; the elements go through the
/// handler above, which stores no fields, so after a load they are newly constructed objects.
/// </summary>
public class ES2UserType_MatchBanHistoryArray : ES2Type
{
   public ES2UserType_MatchBanHistoryArray() : base(typeof(MatchBanHistoryArray))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      MatchBanHistoryArray data = (MatchBanHistoryArray)obj;
      // Writing by element type sends each element to the MatchBanHistory handler rather than
      // serializing the array's members directly.
      writer.Write<MatchBanHistory>(data.Array);
   }

   public override object Read(ES2Reader reader)
   {
      MatchBanHistoryArray data = new MatchBanHistoryArray();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      MatchBanHistoryArray data = (MatchBanHistoryArray)c;
      // Replaces the Array reference with a new array from the reader instead of filling the
      // existing one.
      data.Array = reader.ReadArray<MatchBanHistory>();
   }
}
public class ES2UserType_Message : ES2Type
{
   public ES2UserType_Message() : base(typeof(Message))
   {}

   /// <summary>
   /// Ten fields go out in this order, and Read must consume them in the same order and types;
   /// adding a field here without the matching Read line shifts every later value, for example Text
   /// would then be read from the bytes meant for an earlier field.
   /// </summary>
   public override void Write(object obj, ES2Writer writer)
   {
      Message data = (Message)obj;
      writer.Write(data.Date);
      writer.Write(data.Type);
      writer.Write(data.Text);
      writer.Write(data.FullText);
      writer.Write(data.Read);
      writer.Write(data.InfoBoxType);
      writer.Write(data.InfoBoxID1);
      writer.Write(data.InfoBoxID2);
      // Params is an object array, so its elements travel without a fixed element type.
      writer.Write(data.Params);
      writer.Write(data.Important);
   }

   public override object Read(ES2Reader reader)
   {
      Message data = new Message();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      Message data = (Message)c;
      // Same order as Write: DateTime, Int32, two Strings, Boolean, three Int32s, object array,
      // Boolean.
      data.Date = reader.Read<System.DateTime>();
      data.Type = reader.Read<System.Int32>();
      data.Text = reader.Read<System.String>();
      data.FullText = reader.Read<System.String>();
      data.Read = reader.Read<System.Boolean>();
      data.InfoBoxType = reader.Read<System.Int32>();
      data.InfoBoxID1 = reader.Read<System.Int32>();
      data.InfoBoxID2 = reader.Read<System.Int32>();
      // Comes back as object[], so callers must cast each element back to the type it was written
      // as.
      data.Params = reader.ReadArray<System.Object>();
      data.Important = reader.Read<System.Boolean>();
   }
}
/// <summary>
/// Handler for a pending transfer whose stored layout depends on Save.saveVersion.
/// </summary>
public class ES2UserType_PendingTransfer : ES2Type
{
   public ES2UserType_PendingTransfer() : base(typeof(PendingTransfer))
   {}

   /// <summary>
   /// Write has no version check while Read branches on Save.saveVersion, so the layout written
   /// here has to stay in step with the branch chosen for the version files are saved under.
   /// </summary>
   public override void Write(object obj, ES2Writer writer)
   {
      PendingTransfer data = (PendingTransfer)obj;
      writer.Write(data.ClubIdOld);
      writer.Write(data.ClubIdNew);
      writer.Write(data.Amount);
      writer.Write(data.PlayersIn);
      writer.Write(data.Date);
      writer.Write(data.Contract);
   }

   public override object Read(ES2Reader reader)
   {
      PendingTransfer data = new PendingTransfer();
      Read(reader, data);
      return data;
   }
    
   /// <summary>
   /// Only the two club ids differ between the branches; from version 4 they are Int16, while
   /// earlier files hold Int32 that is narrowed with a cast.
   /// </summary>
   public override void Read(ES2Reader reader, object c)
   {
	   PendingTransfer data = (PendingTransfer)c;
       if (Save.saveVersion >= 4)
       {
           data.ClubIdOld = reader.Read<System.Int16>();
           data.ClubIdNew = reader.Read<System.Int16>();
           data.Amount = reader.Read<System.Int32>();
           data.PlayersIn = reader.ReadList<System.Int32>();
           data.Date = reader.Read<System.DateTime>();
           data.Contract = reader.Read<ContractInfo>();
        }
        else
        {
           // The cast keeps the low 16 bits, so an old id of 120 loads as 120 but a stored 40000
           // would load as -25536.
           data.ClubIdOld = (short)reader.Read<System.Int32>();
           data.ClubIdNew = (short)reader.Read<System.Int32>();
           data.Amount = reader.Read<System.Int32>();
           // From here on both branches read the same types in the same order as Write.
           data.PlayersIn = reader.ReadList<System.Int32>();
           data.Date = reader.Read<System.DateTime>();
           data.Contract = reader.Read<ContractInfo>();
      }
   }
}
/// <summary>
/// List wrapper whose elements each go through the PendingTransfer handler, so Save.saveVersion
/// also decides how every element of an older file is read.
/// </summary>
public class ES2UserType_PendingTransferList : ES2Type
{
   public ES2UserType_PendingTransferList() : base(typeof(PendingTransferList))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PendingTransferList data = (PendingTransferList)obj;
      writer.Write<PendingTransfer>(data.List);
   }

   public override object Read(ES2Reader reader)
   {
      PendingTransferList data = new PendingTransferList();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PendingTransferList data = (PendingTransferList)c;
      // Replaces the List reference with the list built by the reader.
      data.List = reader.ReadList<PendingTransfer>();
   }
}
/// <summary>
/// Handler for player data, the largest record here, with two width layouts and two version-gated
/// trailing fields.
/// </summary>
public class ES2UserType_PlayerData : ES2Type
{
   public ES2UserType_PlayerData() : base(typeof(PlayerData))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerData data = (PlayerData)obj;
      // A null name is stored as the literal string "NULL", so after a load Forename and Surname
      // are never null; code that tests for a missing name after loading has to compare against
      // "NULL".
      writer.Write(data.Forename==null?"NULL":data.Forename);
      writer.Write(data.Surname==null?"NULL":data.Surname);
      writer.Write(data.CountryDataID);
      writer.Write(data.PhotoFileName);
      writer.Write(data.Position);
      writer.Write(data.PreferredPosition);
      writer.Write(data.Rating);
      writer.Write(data.DateOfBirth);
      writer.Write(data.Foot);
      writer.Write(data.Height);
      writer.Write(data.Weight);
      writer.Write(data.Potential);
      writer.Write(data.RespawnDate);
      writer.Write(data.IsRespawned);
      writer.Write(data.PlayerDataID);
      writer.Write(data.Status);
      writer.Write(data.AttributesRankVotes);
      writer.Write(data.AttributesRank);
      writer.Write(data.positionColour);
      writer.Write(data.SpecialChars);
      writer.Write(data.OnLoan);
      writer.Write(data.LastTransferDate);
      writer.Write(data.PendingTransferExists);
      writer.Write(data.Description);
      // The trailing fields use the same Save.saveVersion thresholds as Read: below 2 InDecline is
      // not written, below 6 GeneratedPotential is not written; if the version seen while reading
      // differs, the reader runs past or stops short of the record.
      if (Save.saveVersion >= 2)
      writer.Write(data.InDecline);
      if (Save.saveVersion >= 6)
      writer.Write(data.GeneratedPotential);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerData data = new PlayerData();
      Read(reader, data);
      return data;
   }
    
   /// <summary>
   /// Picks one of two width layouts by Save.saveVersion, then reads the optional fields. For
   /// version 3: the pre-4 branch reads each number as Int32 and narrows to short, InDecline is
   /// read because 3 is at least 2, and GeneratedPotential is skipped because 3 is below 6, keeping
   /// what the constructor set.
   /// </summary>
   public override void Read(ES2Reader reader, object c)
   {
      PlayerData data = (PlayerData)c;
      if (Save.saveVersion >= 4)
      {
          data.Forename = reader.Read<System.String>();
          data.Surname = reader.Read<System.String>();
          // In this layout most numbers are Int16, but Position, PreferredPosition and
          // PlayerDataID are Int32; each width must match the field's type as Write emits it.
          data.CountryDataID = reader.Read<System.Int16>();
          data.PhotoFileName = reader.Read<System.String>();
          data.Position = reader.Read<System.Int32>();
          data.PreferredPosition = reader.Read<System.Int32>();
          data.Rating = reader.Read<System.Int16>();
          data.DateOfBirth = reader.Read<System.DateTime>();
          data.Foot = reader.Read<System.Int16>();
          data.Height = reader.Read<System.Int16>();
          data.Weight = reader.Read<System.Int16>();
          data.Potential = reader.Read<System.Int16>();
          data.RespawnDate = reader.Read<System.DateTime>();
          data.IsRespawned = reader.Read<System.Boolean>();
          data.PlayerDataID = reader.Read<System.Int32>();
          data.Status = reader.Read<System.Int16>();
          data.AttributesRankVotes = reader.Read<System.Int16>();
          data.AttributesRank = reader.Read<System.String>();
          // The colour is read through the writer's handling of UnityEngine.Color and must stay at
          // this position in both methods.
          data.positionColour = reader.Read<UnityEngine.Color>();
          data.SpecialChars = reader.Read<System.Boolean>();
          data.OnLoan = reader.Read<System.Boolean>();
          data.LastTransferDate = reader.Read<System.DateTime>();
          data.PendingTransferExists = reader.Read<System.Boolean>();
          data.Description = reader.Read<System.Int16>();
        }
        else
        {
          // Files before version 4 stored these numbers as Int32; each is cast to short, which
          // keeps the low 16 bits, so a value above 32767 wraps to a negative number.
          data.Forename = reader.Read<System.String>();
          data.Surname = reader.Read<System.String>();
          data.CountryDataID = (short)reader.Read<System.Int32>();
          data.PhotoFileName = reader.Read<System.String>();
          data.Position = (short)reader.Read<System.Int32>();
          data.PreferredPosition = (short)reader.Read<System.Int32>();
          data.Rating = (short)reader.Read<System.Int32>();
          data.DateOfBirth = reader.Read<System.DateTime>();
          data.Foot = (short)reader.Read<System.Int32>();
          data.Height = (short)reader.Read<System.Int32>();
          data.Weight = (short)reader.Read<System.Int32>();
          data.Potential = (short)reader.Read<System.Int32>();
          data.RespawnDate = reader.Read<System.DateTime>();
          data.IsRespawned = reader.Read<System.Boolean>();
          // PlayerDataID is an Int32 in both layouts and is assigned without narrowing.
          data.PlayerDataID = reader.Read<System.Int32>();
          data.Status = (short)reader.Read<System.Int32>();
          data.AttributesRankVotes = (short)reader.Read<System.Int32>();
          data.AttributesRank = reader.Read<System.String>();
          data.positionColour = reader.Read<UnityEngine.Color>();
          data.SpecialChars = reader.Read<System.Boolean>();
          data.OnLoan = reader.Read<System.Boolean>();
          data.LastTransferDate = reader.Read<System.DateTime>();
          data.PendingTransferExists = reader.Read<System.Boolean>();
          data.Description = (short)reader.Read<System.Int32>();
      }
      // Runs after either branch, so in every version the optional fields sit at the end of the
      // record, InDecline before GeneratedPotential.
      if (Save.saveVersion >= 2)
      data.InDecline = reader.Read<System.Boolean>();
      if (Save.saveVersion >= 6)
      data.GeneratedPotential = reader.Read<System.Int16>();
   }
}
/// <summary>
/// Handler for one entry of a best-team list: three Int32 fields, a String and a Single average,
/// stored in the same order both ways.
/// </summary>
public class ES2UserType_PlayerForBestTeam : ES2Type
{
   public ES2UserType_PlayerForBestTeam() : base(typeof(PlayerForBestTeam))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerForBestTeam data = (PlayerForBestTeam)obj;
      writer.Write(data.playerID);
      writer.Write(data.playerPosition);
      writer.Write(data.posString);
      // playerAvg is the one Single in this record; reading it with another width would misplace
      // clubID.
      writer.Write(data.playerAvg);
      writer.Write(data.clubID);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerForBestTeam data = new PlayerForBestTeam();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerForBestTeam data = (PlayerForBestTeam)c;
      data.playerID = reader.Read<System.Int32>();
      data.playerPosition = reader.Read<System.Int32>();
      data.posString = reader.Read<System.String>();
      data.playerAvg = reader.Read<System.Single>();
      data.clubID = reader.Read<System.Int32>();
   }
}
/// <summary>
/// List wrapper whose elements each go through the PlayerForBestTeam handler above.
/// </summary>
public class ES2UserType_PlayerForBestTeamList : ES2Type
{
   public ES2UserType_PlayerForBestTeamList() : base(typeof(PlayerForBestTeamList))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerForBestTeamList data = (PlayerForBestTeamList)obj;
      writer.Write<PlayerForBestTeam>(data.List);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerForBestTeamList data = new PlayerForBestTeamList();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerForBestTeamList data = (PlayerForBestTeamList)c;
      data.List = reader.ReadList<PlayerForBestTeam>();
   }
}
/// <summary>
/// Handler for a nationality profile: an Int32-to-Int32 dictionary followed by an Int32 list.
/// </summary>
public class ES2UserType_PlayerNationalityProfile : ES2Type
{
   public ES2UserType_PlayerNationalityProfile() : base(typeof(PlayerNationalityProfile))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerNationalityProfile data = (PlayerNationalityProfile)obj;
      writer.Write(data.nationalityCount);
      writer.Write(data.nationalityList);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerNationalityProfile data = new PlayerNationalityProfile();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerNationalityProfile data = (PlayerNationalityProfile)c;
      // Both collections are replaced with new ones from the reader, in the order Write sent them.
      data.nationalityCount = reader.ReadDictionary<System.Int32, System.Int32>();
      data.nationalityList = reader.ReadList<System.Int32>();
   }
}
/// <summary>
/// Stores no fields, so a loaded PlayerOffInfo holds only its constructor defaults.
/// </summary>
public class ES2UserType_PlayerOffInfo : ES2Type
{
   public ES2UserType_PlayerOffInfo() : base(typeof(PlayerOffInfo))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerOffInfo data = (PlayerOffInfo)obj;
   }

   public override object Read(ES2Reader reader)
   {
      PlayerOffInfo data = new PlayerOffInfo();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerOffInfo data = (PlayerOffInfo)c;
   }
}
/// <summary>
/// Handler for a respawn profile mixing scalar, list and multidimensional array fields.
/// </summary>
public class ES2UserType_PlayerRespawnProfile : ES2Type
{
   public ES2UserType_PlayerRespawnProfile() : base(typeof(PlayerRespawnProfile))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerRespawnProfile data = (PlayerRespawnProfile)obj;
      writer.Write(data.firstRespawnPlayerId);
      writer.Write(data.orderedAssociationIds);
      writer.Write(data.lastassocrespawn);
      // origprofile is a three-dimensional array of PlayerNationalityProfile, whose elements go
      // through that handler; origsummary is a two-dimensional Int32 array.
      writer.Write(data.origprofile);
      writer.Write(data.origsummary);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerRespawnProfile data = new PlayerRespawnProfile();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerRespawnProfile data = (PlayerRespawnProfile)c;
      data.firstRespawnPlayerId = reader.Read<System.Int32>();
      data.orderedAssociationIds = reader.ReadList<System.Int32>();
      data.lastassocrespawn = reader.Read<System.Int32>();
      // The rank of the array call must match what Write emitted: Read3DArray for origprofile and
      // Read2DArray for origsummary.
      data.origprofile = reader.Read3DArray<PlayerNationalityProfile>();
      data.origsummary = reader.Read2DArray<System.Int32>();
   }
}
/// <summary>
/// Handler for a shortlist entry: a DateTime followed by free-text notes.
/// </summary>
public class ES2UserType_PlayerShortlist : ES2Type
{
   public ES2UserType_PlayerShortlist() : base(typeof(PlayerShortlist))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerShortlist data = (PlayerShortlist)obj;
      writer.Write(data.date);
      writer.Write(data.notes);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerShortlist data = new PlayerShortlist();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerShortlist data = (PlayerShortlist)c;
      data.date = reader.Read<System.DateTime>();
      data.notes = reader.Read<System.String>();
   }
}
/// <summary>
/// Handler for a player's status: eleven Int32 values, three Booleans and two DateTimes.
/// </summary>
public class ES2UserType_PlayerStatusInfo : ES2Type
{
   public ES2UserType_PlayerStatusInfo() : base(typeof(PlayerStatusInfo))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerStatusInfo data = (PlayerStatusInfo)obj;
      // Nothing in the stream labels which number is which, so the Int32 block must keep one order
      // in both methods; swapping morale and happiness in only one of them would silently exchange
      // their values on load.
      writer.Write(data.shirtNum);
      writer.Write(data.fitness);
      writer.Write(data.morale);
      writer.Write(data.happiness);
      writer.Write(data.settled);
      writer.Write(data.complacency);
      writer.Write(data.handlingPressure);
      writer.Write(data.relationshipToManager);
      writer.Write(data.contract);
      writer.Write(data.wages);
      writer.Write(data.transferStatus);
      writer.Write(data.firstTeam);
      writer.Write(data.retirementWarned);
      writer.Write(data.injuryWarned);
      writer.Write(data.lastBidDate);
      writer.Write(data.transferDate);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerStatusInfo data = new PlayerStatusInfo();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerStatusInfo data = (PlayerStatusInfo)c;
      data.shirtNum = reader.Read<System.Int32>();
      data.fitness = reader.Read<System.Int32>();
      data.morale = reader.Read<System.Int32>();
      data.happiness = reader.Read<System.Int32>();
      data.settled = reader.Read<System.Int32>();
      data.complacency = reader.Read<System.Int32>();
      data.handlingPressure = reader.Read<System.Int32>();
      data.relationshipToManager = reader.Read<System.Int32>();
      data.contract = reader.Read<System.Int32>();
      data.wages = reader.Read<System.Int32>();
      data.transferStatus = reader.Read<System.Int32>();
      // The three Booleans follow the eleven Int32 values, then the two dates close the record.
      data.firstTeam = reader.Read<System.Boolean>();
      data.retirementWarned = reader.Read<System.Boolean>();
      data.injuryWarned = reader.Read<System.Boolean>();
      data.lastBidDate = reader.Read<System.DateTime>();
      data.transferDate = reader.Read<System.DateTime>();
   }
}
/// <summary>
/// Handler for a single training change: three Int32 values in a fixed order.
/// </summary>
public class ES2UserType_PlayerTrainingAttributeReport : ES2Type
{
   public ES2UserType_PlayerTrainingAttributeReport() : base(typeof(PlayerTrainingAttributeReport))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerTrainingAttributeReport data = (PlayerTrainingAttributeReport)obj;
      writer.Write(data.playerId);
      writer.Write(data.attributeId);
      writer.Write(data.fullAttributeChange);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerTrainingAttributeReport data = new PlayerTrainingAttributeReport();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerTrainingAttributeReport data = (PlayerTrainingAttributeReport)c;
      data.playerId = reader.Read<System.Int32>();
      data.attributeId = reader.Read<System.Int32>();
      data.fullAttributeChange = reader.Read<System.Int32>();
   }
}
/// <summary>
/// List wrapper over the training report handler above; its field is the lower-case list.
/// </summary>
public class ES2UserType_PlayerTrainingAttributeReportList : ES2Type
{
   public ES2UserType_PlayerTrainingAttributeReportList() : base(typeof(PlayerTrainingAttributeReportList))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PlayerTrainingAttributeReportList data = (PlayerTrainingAttributeReportList)obj;
      writer.Write<PlayerTrainingAttributeReport>(data.list);
   }

   public override object Read(ES2Reader reader)
   {
      PlayerTrainingAttributeReportList data = new PlayerTrainingAttributeReportList();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PlayerTrainingAttributeReportList data = (PlayerTrainingAttributeReportList)c;
      data.list = reader.ReadList<PlayerTrainingAttributeReport>();
   }
}
/// <summary>
/// Handler for one promotion record: two Int32 arrays, promoted then relegated, which SeasonLog
/// stores as a list.
/// </summary>
public class ES2UserType_PromotionLog : ES2Type
{
   public ES2UserType_PromotionLog() : base(typeof(PromotionLog))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      PromotionLog data = (PromotionLog)obj;
      writer.Write(data.PromotedClubs);
      writer.Write(data.RelegatedClubs);
   }

   public override object Read(ES2Reader reader)
   {
      PromotionLog data = new PromotionLog();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      PromotionLog data = (PromotionLog)c;
      data.PromotedClubs = reader.ReadArray<System.Int32>();
      data.RelegatedClubs = reader.ReadArray<System.Int32>();
   }
}
/// <summary>
/// Stores no fields, so after a load the RNG holds only what its parameterless constructor sets.
/// </summary>
public class ES2UserType_RNG : ES2Type
{
   public ES2UserType_RNG() : base(typeof(RNG))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      RNG data = (RNG)obj;
   }

   public override object Read(ES2Reader reader)
   {
      RNG data = new RNG();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      RNG data = (RNG)c;
   }
}
/// <summary>
/// Handler for a rating band: five Int16 counts and an Int16-to-Int16 dictionary.
/// </summary>
public class ES2UserType_RatingBanding : ES2Type
{
   public ES2UserType_RatingBanding() : base(typeof(RatingBanding))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      RatingBanding data = (RatingBanding)obj;
      writer.Write(data.numKeepers);
      writer.Write(data.numDefenders);
      writer.Write(data.numMidfielders);
      writer.Write(data.numForwards);
      writer.Write(data.averageAge);
      writer.Write(data.nationalities);
   }

   public override object Read(ES2Reader reader)
   {
      RatingBanding data = new RatingBanding();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      RatingBanding data = (RatingBanding)c;
      // Every count is read as Int16, so each field's value must fit between -32768 and 32767 to
      // survive a round trip.
      data.numKeepers = reader.Read<System.Int16>();
      data.numDefenders = reader.Read<System.Int16>();
      data.numMidfielders = reader.Read<System.Int16>();
      data.numForwards = reader.Read<System.Int16>();
      data.averageAge = reader.Read<System.Int16>();
      data.nationalities = reader.ReadDictionary<System.Int16, System.Int16>();
   }
}
/// <summary>
/// Handler for a youth player requirement: two Int32 values, a DateTime and a Boolean.
/// </summary>
public class ES2UserType_RequiredYouthPlayer : ES2Type
{
   public ES2UserType_RequiredYouthPlayer() : base(typeof(RequiredYouthPlayer))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      RequiredYouthPlayer data = (RequiredYouthPlayer)obj;
      writer.Write(data.position);
      writer.Write(data.potential);
      writer.Write(data.time);
      writer.Write(data.isDesperate);
   }

   public override object Read(ES2Reader reader)
   {
      RequiredYouthPlayer data = new RequiredYouthPlayer();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      RequiredYouthPlayer data = (RequiredYouthPlayer)c;
      data.position = reader.Read<System.Int32>();
      data.potential = reader.Read<System.Int32>();
      data.time = reader.Read<System.DateTime>();
      data.isDesperate = reader.Read<System.Boolean>();
   }
}
/// <summary>
/// Stores no fields, so a loaded Respawn holds only its constructor defaults.
/// </summary>
public class ES2UserType_Respawn : ES2Type
{
   public ES2UserType_Respawn() : base(typeof(Respawn))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      Respawn data = (Respawn)obj;
   }

   public override object Read(ES2Reader reader)
   {
      Respawn data = new Respawn();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      Respawn data = (Respawn)c;
   }
}
/// <summary>
/// Stores no fields, so a loaded SaveFileUpload holds only its constructor defaults.
/// </summary>
public class ES2UserType_SaveFileUpload : ES2Type
{
   public ES2UserType_SaveFileUpload() : base(typeof(SaveFileUpload))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      SaveFileUpload data = (SaveFileUpload)obj;
   }

   public override object Read(ES2Reader reader)
   {
      SaveFileUpload data = new SaveFileUpload();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      SaveFileUpload data = (SaveFileUpload)c;
   }
}
/// <summary>
/// Handler for the summary of a save: names, two dates, strings and three Int32 values.
/// </summary>
public class ES2UserType_SaveMetadata : ES2Type
{
   public ES2UserType_SaveMetadata() : base(typeof(SaveMetadata))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      SaveMetadata data = (SaveMetadata)obj;
      writer.Write(data.Name);
      writer.Write(data.ClubBadge);
      writer.Write(data.GameDate);
      writer.Write(data.SaveDate);
      writer.Write(data.BuildVersion);
      writer.Write(data.DataFileName);
      writer.Write(data.Balance);
      writer.Write(data.LeaguePosition);
      writer.Write(data.clubId);
   }

   public override object Read(ES2Reader reader)
   {
      SaveMetadata data = new SaveMetadata();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      SaveMetadata data = (SaveMetadata)c;
      // Read order matches Write: four String or DateTime fields, then BuildVersion and
      // DataFileName as Strings, then the three Int32 values.
      data.Name = reader.Read<System.String>();
      data.ClubBadge = reader.Read<System.String>();
      data.GameDate = reader.Read<System.DateTime>();
      data.SaveDate = reader.Read<System.DateTime>();
      data.BuildVersion = reader.Read<System.String>();
      data.DataFileName = reader.Read<System.String>();
      data.Balance = reader.Read<System.Int32>();
      data.LeaguePosition = reader.Read<System.Int32>();
      data.clubId = reader.Read<System.Int32>();
   }
}
/// <summary>
/// Handler for a schedule: a FixtureSetList resolved through its own handler, then two dates;
/// Season reads its Schedule through this handler.
/// </summary>
public class ES2UserType_Schedule : ES2Type
{
   public ES2UserType_Schedule() : base(typeof(Schedule))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      Schedule data = (Schedule)obj;
      writer.Write(data.schedule);
      writer.Write(data.UnplayedScheduleDate);
      writer.Write(data.UnplayedScheduleDateForDisplay);
   }

   public override object Read(ES2Reader reader)
   {
      Schedule data = new Schedule();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      Schedule data = (Schedule)c;
      // The fixture list is read by its registered handler, so any layout change there shifts the
      // two dates that follow.
      data.schedule = reader.Read<FixtureSetList>();
      data.UnplayedScheduleDate = reader.Read<System.DateTime>();
      data.UnplayedScheduleDateForDisplay = reader.Read<System.DateTime>();
   }
}
/// <summary>
/// Handler for a message waiting to be sent: an object list of type and parameters, then its date.
/// </summary>
public class ES2UserType_ScheduledMessage : ES2Type
{
   public ES2UserType_ScheduledMessage() : base(typeof(ScheduledMessage))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      ScheduledMessage data = (ScheduledMessage)obj;
      writer.Write(data.typeAndParams);
      writer.Write(data.date);
   }

   public override object Read(ES2Reader reader)
   {
      ScheduledMessage data = new ScheduledMessage();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      ScheduledMessage data = (ScheduledMessage)c;
      // Comes back as a list of object, so each element must be cast to the type it was written
      // as.
      data.typeAndParams = reader.ReadList<System.Object>();
      data.date = reader.Read<System.DateTime>();
   }
}
/// <summary>
/// Handler that stores a scout only by its id; any other state comes from the constructor.
/// </summary>
public class ES2UserType_Scout : ES2Type
{
   public ES2UserType_Scout() : base(typeof(Scout))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      Scout data = (Scout)obj;
      writer.Write(data.id);
   }

   public override object Read(ES2Reader reader)
   {
      // Scout has no parameterless constructor call here; it is built with -1 and the in-place
      // Read then overwrites id with the stored value.
      Scout data = new Scout(-1);
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      Scout data = (Scout)c;
      data.id = reader.Read<System.Int32>();
   }
}
/// <summary>
/// Handler for a scout search: strings, dates and Int32s, three arrays, a nested result list and a
/// flag.
/// </summary>
public class ES2UserType_ScoutSearch : ES2Type
{
   public ES2UserType_ScoutSearch() : base(typeof(ScoutSearch))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      ScoutSearch data = (ScoutSearch)obj;
      writer.Write(data.searchid);
      writer.Write(data.staffid);
      writer.Write(data.datestart);
      writer.Write(data.dateend);
      writer.Write(data.type);
      writer.Write(data.id);
      writer.Write(data.positions);
      writer.Write(data.scoutfor);
      writer.Write(data.attributes);
      writer.Write(data.results);
      writer.Write(data.viewed);
   }

   public override object Read(ES2Reader reader)
   {
      ScoutSearch data = new ScoutSearch();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      ScoutSearch data = (ScoutSearch)c;
      data.searchid = reader.Read<System.String>();
      data.staffid = reader.Read<System.Int32>();
      data.datestart = reader.Read<System.DateTime>();
      data.dateend = reader.Read<System.DateTime>();
      data.type = reader.Read<System.Int32>();
      // id is an Int32 array, not a single number, while positions is a single Int32.
      data.id = reader.ReadArray<System.Int32>();
      data.positions = reader.Read<System.Int32>();
      data.scoutfor = reader.ReadArray<System.Boolean>();
      data.attributes = reader.ReadArray<System.Int32>();
      // Each result goes through the ScoutSearchPlayer handler below, so a change to that record's
      // layout changes how this list is read.
      data.results = reader.ReadList<ScoutSearchPlayer>();
      data.viewed = reader.Read<System.Boolean>();
   }
}
/// <summary>
/// Handler for one scout search result: three Int32 values and a Boolean, in the order shown.
/// </summary>
public class ES2UserType_ScoutSearchPlayer : ES2Type
{
   public ES2UserType_ScoutSearchPlayer() : base(typeof(ScoutSearchPlayer))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      ScoutSearchPlayer data = (ScoutSearchPlayer)obj;
      writer.Write(data.playerid);
      writer.Write(data.recommendation);
      writer.Write(data.recommendationAttributes);
      writer.Write(data.prediction);
   }

   public override object Read(ES2Reader reader)
   {
      ScoutSearchPlayer data = new ScoutSearchPlayer();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      ScoutSearchPlayer data = (ScoutSearchPlayer)c;
      data.playerid = reader.Read<System.Int32>();
      data.recommendation = reader.Read<System.Int32>();
      data.recommendationAttributes = reader.Read<System.Boolean>();
      data.prediction = reader.Read<System.Int32>();
   }
}
/// <summary>
/// Handler for a scouted attribute entry: a DateTime and a Single effect.
/// </summary>
public class ES2UserType_ScoutedAttributesPlayer : ES2Type
{
   public ES2UserType_ScoutedAttributesPlayer() : base(typeof(ScoutedAttributesPlayer))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      ScoutedAttributesPlayer data = (ScoutedAttributesPlayer)obj;
      writer.Write(data.date);
      writer.Write(data.attributeEffect);
   }

   public override object Read(ES2Reader reader)
   {
      ScoutedAttributesPlayer data = new ScoutedAttributesPlayer();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      ScoutedAttributesPlayer data = (ScoutedAttributesPlayer)c;
      data.date = reader.Read<System.DateTime>();
      data.attributeEffect = reader.Read<System.Single>();
   }
}
/// <summary>
/// Handler for a season: an id, League and Cup lists, a flag, a Schedule and an Int32 list.
/// </summary>
public class ES2UserType_Season : ES2Type
{
   public ES2UserType_Season() : base(typeof(Season))
   {}

   /// <summary>
   /// Write ignores obj and serializes Game.instance.g_season, so saving any Season object stores
   /// the current game's season, while Read fills whatever object it is given.
   /// </summary>
   public override void Write(object obj, ES2Writer writer)
   {
      Season data = Game.instance.g_season;
      writer.Write(data.SeasonID);
      writer.Write(data.Leagues);
      writer.Write(data.Cups);
      writer.Write(data.Finished);
      writer.Write(data.Schedule);
      writer.Write(data.CountriesBetweenSeasons);
   }

   public override object Read(ES2Reader reader)
   {
      Season data = new Season();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      Season data = (Season)c;
      data.SeasonID = reader.Read<System.String>();
      // Leagues and Cups are read through their own handlers, and Schedule through the Schedule
      // handler above, in the order Write sent them.
      data.Leagues = reader.ReadList<League>();
      data.Cups = reader.ReadList<Cup>();
      data.Finished = reader.Read<System.Boolean>();
      data.Schedule = reader.Read<Schedule>();
      data.CountriesBetweenSeasons = reader.ReadList<System.Int32>();
   }
}
/// <summary>
/// Handler for a season's results: Int32 counters with gamePoints as the one Double.
/// </summary>
public class ES2UserType_SeasonHistory : ES2Type
{
   public ES2UserType_SeasonHistory() : base(typeof(SeasonHistory))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      SeasonHistory data = (SeasonHistory)obj;
      writer.Write(data.wins);
      writer.Write(data.loses);
      writer.Write(data.draws);
      writer.Write(data.gamesPlayed);
      writer.Write(data.gamePoints);
      writer.Write(data.mediaQuestionsReceived);
      writer.Write(data.mediaQuestionsAnswered);
   }

   public override object Read(ES2Reader reader)
   {
      SeasonHistory data = new SeasonHistory();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      SeasonHistory data = (SeasonHistory)c;
      data.wins = reader.Read<System.Int32>();
      data.loses = reader.Read<System.Int32>();
      data.draws = reader.Read<System.Int32>();
      data.gamesPlayed = reader.Read<System.Int32>();
      // gamePoints is read as Double; reading any other width would misplace the two media
      // counters after it.
      data.gamePoints = reader.Read<System.Double>();
      data.mediaQuestionsReceived = reader.Read<System.Int32>();
      data.mediaQuestionsAnswered = reader.Read<System.Int32>();
   }
}
/// <summary>
/// Handler for a season log: an Int32, a list of PromotionLog records, an Int32-to-Int32
/// dictionary, then the season id.
/// </summary>
public class ES2UserType_SeasonLog : ES2Type
{
   public ES2UserType_SeasonLog() : base(typeof(SeasonLog))
   {}

   public override void Write(object obj, ES2Writer writer)
   {
      SeasonLog data = (SeasonLog)obj;
      writer.Write(data.CupWinners);
      writer.Write(data.Leagues);
      writer.Write(data.MatchBan);
      writer.Write(data.SeasonID);
   }

   public override object Read(ES2Reader reader)
   {
      SeasonLog data = new SeasonLog();
      Read(reader, data);
      return data;
   }
    
   public override void Read(ES2Reader reader, object c)
   {
      SeasonLog data = (SeasonLog)c;
      data.CupWinners = reader.Read<System.Int32>();
      // Each entry goes through the PromotionLog handler, so every league contributes its two
      // Int32 arrays.
      data.Leagues = reader.ReadList<PromotionLog>();
      data.MatchBan = reader.ReadDictionary<System.Int32, System.Int32>();
      // The season id comes last in this record, unlike Season where it is read first; each
      // handler keeps its own order.
      data.SeasonID = reader.Read<System.String>();
   }
}
#endregion
