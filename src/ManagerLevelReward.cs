/*
 * Holds the club points and cash given as a manager level reward.
 */
using UnityEngine;

public class ManagerLevelReward {
   public int ClubPoints;
   public int Cash;
}
