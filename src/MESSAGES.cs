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
        string[] array = new string[Mparams.Length];
    
        for (int i=0; i<Mparams.Length; i++) 
        {
            // Null entries stay null and string.Join writes them as empty, e.g. {"a", null, 3}
            // gives "a,,3".
            if(Mparams[i]!=null)
                array[i] = Mparams[i].ToString();
        }
        return string.Join(",", array);
    }
}
