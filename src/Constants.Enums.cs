/*
 * Declares enums shared through the partial Constants class: bottom bar kinds, overlay and top bar
 * element indexes, player roles, bit-flag field positions, match outcomes and combinable tactic
 * change flags.
 */
using UnityEngine;
using System;

public static partial class Constants
{
    public enum ScreenBottomBars
  {
    BOTTOM_BAR = 0,
    MSG_BOTTOM_BAR = 1,
    LEAGUE_TABLES_BOTTOM_BAR = 2,
    PLAYER_PROFILE_BOTTOM_BAR = 3,
    SEARCH_BOTTOM_BAR = 4,
    SQUAD_BOTTOM_BAR = 5,
    UNMANAGED_CLUB_BOTTOM_BAR = 6,
    UNMANAGED_PLAYER_PROFILE_BOTTOM_BAR = 7,
  }

   /// <summary>
   /// Each value is the previous plus one, so SIDE_BAR is 0, TOP_BAR 1 and MODAL_CONTROLLER 2.
   /// </summary>
   public enum OverlayElement {
    SIDE_BAR = 0,
    TOP_BAR = (SIDE_BAR + 1),
    MODAL_CONTROLLER = (TOP_BAR + 1),
  }

  public enum TopBarObjects {
    CLUB_COLOUR = 0,
    OPP_CLUB_COLOUR = (CLUB_COLOUR + 1),
    CLUB_LOGO = (OPP_CLUB_COLOUR + 1),
    OPP_CLUB_LOGO = (CLUB_LOGO + 1),
    CLUB_NAME = (OPP_CLUB_LOGO + 1),
    OPP_CLUB_NAME = (CLUB_NAME + 1),
  }

  public enum PlayerMainRole
  {
    Attack = 0,
    Defensive = 1,
    Both = 2,
    GoalKeeper = 3
  }

  /// <summary>
  /// The goalkeeper holds bit 0 and each outfield slot one bit from 1 &lt;&lt; 1 to 1 &lt;&lt; 15;
  /// group values OR those bits, so (pos &amp; PLAYER_POS_LEFT) != 0 matches any left slot.
  /// </summary>
  [Flags]
  public enum PlayerPosition { // Field positions
    // any position and group positions..
    PLAYER_POS_GK = 1,
    /// <summary>
    /// Each line takes three bits for left, centre and right, e.g. D is 2 | 4 | 8 = 14.
    /// </summary>
    PLAYER_POS_D = 1 << 1 | 1 << 2 | 1 << 3,
    PLAYER_POS_DM = 1 << 4 | 1 << 5 | 1 << 6,
    PLAYER_POS_M = 1 << 7 | 1 << 8 | 1 << 9,
    PLAYER_POS_AM = 1 << 10 | 1 << 11 | 1 << 12,
    PLAYER_POS_F = 1 << 13 | 1 << 14 | 1 << 15,
    PLAYER_POS_ANY_DEF = PLAYER_POS_D | PLAYER_POS_DM,
    /// <summary>
    /// The DM bits sit in both ANY_DEF and ANY_MID, so a defensive midfielder matches either group.
    /// </summary>
    PLAYER_POS_ANY_MID = PLAYER_POS_DM | PLAYER_POS_M | PLAYER_POS_AM,
    PLAYER_POS_LEFT = 1 << 1 | 1 << 4 | 1 << 7 | 1 << 10 | 1 << 13,
    PLAYER_POS_CENTRE = 1 << 2 | 1 << 5 | 1 << 8 | 1 << 11 | 1 << 14,
    PLAYER_POS_RIGHT = 1 << 3 | 1 << 6 | 1 << 9 | 1 << 12 | 1 << 15,

    // defenders..
    PLAYER_POS_DL = 1 << 1,
    PLAYER_POS_DC = 1 << 2,
    PLAYER_POS_DR = 1 << 3,

    // defensive midfielders..
    PLAYER_POS_DML = 1 << 4,
    PLAYER_POS_DMC = 1 << 5,
    PLAYER_POS_DMR = 1 << 6,

    // midfielders..
    PLAYER_POS_ML = 1 << 7,
    PLAYER_POS_MC = 1 << 8,
    PLAYER_POS_MR = 1 << 9,

    // attacking midfielders..
    PLAYER_POS_AML = 1 << 10,
    PLAYER_POS_AMC = 1 << 11,
    PLAYER_POS_AMR = 1 << 12,

    // forwards..
    PLAYER_POS_FL = 1 << 13,
    PLAYER_POS_FC = 1 << 14,
    PLAYER_POS_FR = 1 << 15
  };

  /// <summary>Match outcomes</summary>
  public enum MatchOutcome {
    /// <summary>Result = Win</summary>
    Won = 0,

    /// <summary>Result = Loss</summary>
    Lost = 1,

    /// <summary>Result = Draw</summary>
    Drawn = 2
  };

  /// <summary>
  /// NONE means no bits set; flags combine, e.g. ATTACKING | SUB is 2 | 8 = 10.
  /// </summary>
  [Flags]
  public enum TacticChange {
    NONE = 0,
    DEFENSIVE = (1 << 0),
    ATTACKING = (1 << 1),
    SWAPPLAYER = (1 << 2),
    SUB = (1 << 3),
    HUMAN_INITIATED = (1 << 4)
  };

}
