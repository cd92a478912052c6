/*
 * Data holder for the knockout stage: clubs still in, turns drawn so far, and the round counter.
 */
using System;
using System.Collections.Generic;

namespace Assets.src
{
    class InternationalCup
    {
        public int NumRounds;                   // The number of rounds the cup consists of
        public List<int> InCup = new List<int>();
        public int CurrentRound;
        public List<Turn> Turn = new List<Turn>();
        public bool DrawIsDue;
        public DateTime HideCurrentRoundUntil;
        public int CompetitionID;
    }
}
