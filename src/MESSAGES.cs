using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Messages 
{
    // Traditional newspaper articles will be sourced by country only to add flavour
    public static Dictionary<string,List<string>> Newspapers = new Dictionary<string,List<string>>
    {
        {"ENG", new List<string> {"The Sun", "The Daily Mail", "The Independent", "The Evening Standard", "The Guardian"}},
        {"FRA", new List<string> {"L'Equipe", "France Football", "Le Monde"}},
        {"ESP", new List<string> {"Mundo Deportivo", "Marca", "Sport", "AS" }},
        {"GER", new List<string> {"Süddeutsche Zeitung", "Bild", "Kicker"}},
        {"USA", new List<string> {"Wall Street Journal", "USA Today", "The New York Times"}},
        {"ITA", new List<string> {"La Gazzetta dello Sport", "Corriere dello Sport", "la Repubblica"}},
        {"NED", new List<string> {"Voetbal international", "De Volkskrant"}},
        {"POR", new List<string> {"A Bola", "Record", "O Jogo"}},
        {"RUS", new List<string> {"Sovetsky Sport", "Gazeta", "Championat"}},
        {"SCO", new List<string> {"Herald Scotland", "Daily Record", "The Scotsman"}},
        {"TUR", new List<string> {"Fanatik", "Zaman", "Hürriyet"}},
        {"GRE", new List<string> {"Sport 24", "Gazzetta"}},
        {"BEL", new List<string> {"Het Nieuwsblad + De Gentenaar", "Het Laatste Nieuws", "Sud Presse"}},
        {"SUI", new List<string> {"Blick", "Le Matin"}},
        {"AUT", new List<string> {"Osterreich", "Die Presse", "Der Standard"}},
        {"UKR", new List<string> {"Vysoky Zamok", "Sevodnya", "Ekspres"}},
        {"ROM", new List<string> {"Gazeta Sporturilor", "ProSport"}},
        {"CRO", new List<string> {"Sportske novosti", "24sata"}},
        {"POL", new List<string> {"Fakt", "Super Express", "Gazeta Wyborcza"}},
        {"CZE", new List<string> {"Sport", "Blesk", "Metro"}},
        {"SCG", new List<string> {"Sportski žurnal", "Sport"}},
        {"DEN", new List<string> {"Ekstrabladet", "Berlingske"}},
        {"SWE", new List<string> {"Svenska Dagbladet", "Dagens Nyheter"}},
        {"NOR", new List<string> {"Aftenposten", "Dagbladet" }},
        {"MEX", new List<string> {"mediotiempo", "La Crónica de Hoy"}},
        {"BRA", new List<string> {"Globoesporte", "O Dia", "Placar"}},
        {"ARG", new List<string> {"Olé", "El Día", "La Razón" }},
        {"COL", new List<string> {"El Tiempo", "El Mundo", "El Colombiano"}},
        {"CHI", new List<string> {"La Tercera", "El Mercurio"}},
        {"URU", new List<string> {"El Pais", "El Observador"}},
        {"JPN", new List<string> {"Nikkan Sports", "Chunichi Shimbun", "Kobe Shimbun"}},
        {"KOR", new List<string> {"Chosun Ilbo", "JoongAng Ilbo"}},
        {"CHN", new List<string> {"Global Times", "People's Daily" }},
        {"AUS", new List<string> {"The Australian", "The Sydney Morning Herald" }},
        {"EGY", new List<string> {"Al-Ahram", "Al-Masry Al-Youm", "Al Wafd" }},
        {"QAT", new List<string> {"Gulf Times", "Al Sharq" }},
    };
    /// <summary>
    /// The China build always uses this list instead of the per-country one.
    /// </summary>
    public static List<string> chineseNewspapers = new List<string>() { "中超号外" };

    /// <summary>
    /// Picks a newspaper for a message from its country and message details. The same inputs always
    /// give the same newspaper, so a message keeps its credit each time it is shown.
    /// </summary>
    public static string GetNewspaperName(int associd, int clubid, int messageType, DateTime messageDate, int uniqueID)
    {
        // This function returns a random newspaper based on country which reports on todays news
        // It is used so we can attribute a specific newspaper to each (random) article that we can show on screen
                 
        string newspaperName = null;
        string code = CountryData.GetCode(associd);

        // A uniqueID of -1 means none, and it is then left out of the seed.
        int updaterand;
        if(uniqueID != -1)
            updaterand = clubid + messageType + messageDate.GetEpochSeconds() + uniqueID;
        else
            updaterand = clubid + messageType + messageDate.GetEpochSeconds();
        
        // The shared generator is reseeded here and restored below. Nothing between may return
        // early or throw, or the game's sequence would stay altered.
        int seedState = Game.instance.Random.GetSeed(); // Store the primary random number sequence so it doesn't impact the rest of the game
        Game.instance.Random.SetSeed(updaterand % 32768); // "% 32768" keeps the seed values small

        if(Game.instance.IsChinaBuild)
            newspaperName = chineseNewspapers[Game.instance.Random.GetRand() % chineseNewspapers.Count];
        else if(Newspapers.ContainsKey(code)) 
            newspaperName = Newspapers[code][Game.instance.Random.GetRand(Newspapers[code].Count-1)];
        Game.instance.Random.SetSeed(seedState); // Restore the primary random number sequence
        
        // Countries missing from Newspapers fall back to the translated default name.
        if(newspaperName==null)
            newspaperName = Translation.GetText("msg-default-newspaper");
        return newspaperName;
    }
    public static void DeleteAtIndex(int index)
    {
        Game.instance.ManagedClub[Game.instance.g_currUser].messages.RemoveAt(index);
    }
    public static void DeleteAllMessages()
    {
        // Removes from the end so each removal leaves the indices still to visit unchanged.
        for (int i = Game.instance.ManagedClub[Game.instance.g_currUser].messages.Count - 1; i >= 0; i--)
            DeleteAtIndex(i);
    }

    public static string GetParamsAsString(object[] Mparams)
    {
        string[] texts = new string[Mparams.Length];
    
        for (int i=0; i<Mparams.Length; i++) 
        {
            // Null entries stay null and string.Join writes them as empty, e.g. {"a", null, 3}
            // gives "a,,3".
            if(Mparams[i]!=null)
                texts[i] = Mparams[i].ToString();
        }
        return string.Join(",", texts);
    }

    // Kinds of each message type's params, in order; Add builds Text from the translation
    // "msg-type-<type>" and FullText from "msg-type-<type>-full", replacing "[0]", "[1]", ... by
    // the params formatted by kind: club/player (name; a link in FullText), money, fee (money, or
    // the "loan" text when negative), date (dd/MM/yyyy), assoc (country name), league, cup
    // (domestic cup name), reason (text "msg-reason-<code>"), ordinal (1st, 2nd ...), injury
    // (injury name), list (one line per entry), text, num. A "variant" param is not shown: its
    // value (bools as 0/1) is appended to both keys, e.g. "msg-type-225-1" and "msg-type-225-1-full".
    public static Dictionary<int, string> ParamKinds = new Dictionary<int, string>
    {
        {1, "club,money"},                      // new job: club, opening balance
        {2, "variant"},                         // board expectation, target code 1-5
        {7, ""},                                // without a club
        {MessageType.SAKED_ANNOUNCEMENT, "club"},
        {MessageType.OFFER_ANNOUNCEMENT, "club,variant"},   // club left, wording 0-2
        {11, "club"},                           // job offer turned down
        {12, "text,club,text,text"},            // fixtures out: season, club, first fixture, big games
        {13, "text,money"},                     // season, TV money
        {14, "club,list"},                      // players out on loan
        {16, "club,money"},                     // season ticket receipts
        {17, "text,club"},                      // first fixture reminder (text already built), opponent
        {18, "text,club,ordinal,money,date"},   // season end: season, club, position, prize, next start
        {21, "text"},                           // progress report
        {22, "num,player,club"},                // player signed with credits
        {105, "player,club,num,date,injury"},   // injured: opponent, days, back on, injury
        {106, "player,club,num,variant"},       // banned: opponent, games, competition type
        {201, "club,player,fee,club"},          // bid accepted: seller, player, fee, buyer
        {202, "club,player,money,reason,club,money"}, // bid rejected: seller, player, bid, reason, buyer, asking
        {203, "club,player,money,variant,text"},      // bid received (variant 1 = raised bid)
        {204, "club,player,money,variant"},           // bid sent (variant 1 = raised bid)
        {205, "club,player,money"},
        {208, "player,text,text"},              // negotiate contract (the last text is a UI action name)
        {209, "player,club,club,date,variant"}, // joined: from, to, loan end, first team 0/1
        {211, "player,club,reason,money"},      // contract refused, wages asked
        {212, "player"},
        {213, "player,club,club"},
        {214, "player,club,club,reason"},
        {215, "player,club,text,text"},         // player retires
        {218, "player"},
        {219, "player,club"},                   // retirement warning
        {220, "player"},                        // long injury
        {222, "club,club,money,player"},        // chairman accepted bid
        {223, "club,player,reason"},
        {224, "player,club"},
        {225, "variant,date,assoc"},            // window 1 = open until, 0 = opens on
        {226, "club,player,club,date"},
        {227, "club,player,club,date"},
        {228, "club,player,club"},
        {229, "club,player,club"},
        {230, "club,player,club"},              // not enough funds
        {231, "player,club,date"},
        {232, "player,club,reason"},
        {233, "club,player,text"},              // loan bid received
        {234, "player,club,club,club"},
        {235, "player,club,club,money"},
        {236, "player"},                        // removed from the line-up
        {237, "assoc,date,num"},                // window opens in days
        {238, "assoc,date,num"},                // window closes in days
        {239, "player,club"},
        {240, "club,player"},
        {241, "player,date"},
        {242, "player,club,club,money"},
        {243, "player,club,club"},
        {244, "player"},                        // academy respawn
        {245, "variant,club"},                  // staff member left: role 0 coach, 1 scout, 2 physio; new club
        {300, "club,money"},                    // media question: transfer budget
        {301, "player,club"},                   // media question: player
        {302, "club,club,num,date"},            // media question: next match
        {303, "player,club,club,fee"},          // media question: transfer rumour
        {500, "club,assoc,cup,num"},            // cup draw not made: round
        {505, "club,assoc,cup,num,club,num"},   // cup draw: round, opponent, rounds
        {707, ""},                              // stadium upgrade finished
        {800, "club"},                          // promoted
        {801, "club"},                          // relegated
        {802, "club,league"},                   // league champions
        {806, "money,club"},                    // chairman cash injection
        {902, "list"},                          // managers of the month
        {904, "list"},                          // team of the month
        {905, "list"},                          // players of the month
        {1004, "list"},                         // team of the year
    };
    // Types that ask the user to act or end the job.
    public static List<int> ImportantTypes = new List<int> { MessageType.SAKED_ANNOUNCEMENT, MessageType.OFFER_ANNOUNCEMENT, 202, 203, 208, 211, 230, 233 };

    public static void Add(int type, params object[] args)
    {
        Message message = new Message();
        message.Date = Game.instance.CurrentDate;
        message.Type = type;
        message.Params = args;
        message.Important = ImportantTypes.Contains(type);
        SetContent(message);
        Game.instance.ManagedClub[Game.instance.g_currUser].messages.Add(message);
    }

    // Monthly: read messages older than a month are dropped.
    public static void CleanupInbox()
    {
        DateTime limit = Game.instance.CurrentDate.AddMonths(-1);
        Game.instance.ManagedClub[Game.instance.g_currUser].messages.RemoveAll(m => m.Read && m.Date < limit);
    }

    public static void RefreshMessageContent()
    {
        foreach (Message message in Game.instance.ManagedClub[Game.instance.g_currUser].messages)
            SetContent(message);
    }

    static string GetParamKind(int type, int index)
    {
        string[] kinds = ParamKinds.ContainsKey(type) ? ParamKinds[type].Split(',') : new string[0];
        return index < kinds.Length ? kinds[index] : "text";
    }

    // Builds Text and FullText, and points the info box at the first player (with the first club)
    // or else at the first club (with the second).
    static void SetContent(Message message)
    {
        string key = "msg-type-" + message.Type;
        Dictionary<string, string> names = new Dictionary<string, string>();
        Dictionary<string, string> links = new Dictionary<string, string>();
        int player = 0, club1 = 0, club2 = 0;
        for (int i = 0; i < message.Params.Length; i++)
        {
            string kind = GetParamKind(message.Type, i);
            if (kind == "variant")
                key += "-" + Convert.ToInt32(message.Params[i]);
            else if (kind == "player" && player == 0)
                player = Convert.ToInt32(message.Params[i]);
            else if (kind == "club" && club1 == 0)
                club1 = Convert.ToInt32(message.Params[i]);
            else if (kind == "club" && club2 == 0)
                club2 = Convert.ToInt32(message.Params[i]);
            names.Add(i.ToString(), kind == "variant" ? string.Empty : FormatParam(kind, message.Params[i], false));
            links.Add(i.ToString(), kind == "variant" ? string.Empty : FormatParam(kind, message.Params[i], true));
        }
        message.Text = Translation.TemplateReplace(Translation.GetText(key), names);
        message.FullText = Translation.TemplateReplace(Translation.GetText(key + "-full"), links);
        message.InfoBoxType = player != 0 ? 1 : (club1 != 0 ? 2 : 0);
        message.InfoBoxID1 = player != 0 ? player : club1;
        message.InfoBoxID2 = player != 0 ? club1 : club2;
    }

    static string FormatParam(string kind, object value, bool link)
    {
        if (value == null)
            return string.Empty;
        switch (kind)
        {
            case "club":
                return link ? Club.GetLink(Convert.ToInt32(value)) : Club.GetName(Convert.ToInt32(value));
            case "player":
                return link ? Player.GetLink(Convert.ToInt32(value)) : Player.GetName(Convert.ToInt32(value));
            case "money":
                return Helpers.GetValueText((float)Convert.ToDouble(value), true);
            case "fee":
                return Convert.ToDouble(value) < 0 ? Translation.GetText("loan") : Helpers.GetValueText((float)Convert.ToDouble(value), true);
            case "date":
                DateTime date = Convert.ToDateTime(value);
                return date == DateTime.MinValue ? string.Empty : date.ToString("dd/MM/yyyy");
            case "assoc":
                return CountryData.GetName(Convert.ToInt32(value));
            case "league":
                return link ? LeagueData.GetLink(Convert.ToInt32(value)) : LeagueData.GetName(Convert.ToInt32(value));
            case "cup":
                return Helpers.getCompetitionName((int)Constants.CompetitionType.FACup, Convert.ToInt32(value));
            case "reason":
                return Translation.GetText("msg-reason-" + Convert.ToInt32(value));
            case "ordinal":
                return Helpers.GetOrdinalString(Convert.ToInt32(value));
            case "injury":
                int injury = Convert.ToInt32(value);
                return InjuriesData.g_newInjuries.ContainsKey(injury) ? Translation.GetText(InjuriesData.g_newInjuries[injury][0]) : string.Empty;
            case "list":
                return GetListText(value, link);
        }
        return value.ToString();
    }

    // The award lists and ListString entries, one line each.
    static string GetListText(object value, bool link)
    {
        List<string> lines = new List<string>();
        if (value is ListString)
            lines.AddRange(((ListString)value).List);
        else if (value is ManagerList)
            foreach (Manager manager in ((ManagerList)value).List)
                lines.Add(manager.managerName + " (" + FormatParam("club", manager.clubID, link) + ")");
        else if (value is BestTeamDictionary)
            foreach (PlayerForBestTeamList position in ((BestTeamDictionary)value).List.Values)
                foreach (PlayerForBestTeam best in position.List)
                    lines.Add(FormatParam("player", best.playerID, link) + " (" + FormatParam("club", best.clubID, link) + ")");
        else if (value is BestPlayerDictionary)
            foreach (BestPlayer best in ((BestPlayerDictionary)value).List.Values)
                lines.Add(FormatParam("player", best.playerID, link) + " (" + FormatParam("club", best.clubID, link) + ")");
        else
            lines.Add(value.ToString());
        return string.Join("\n", lines.ToArray());
    }
}
