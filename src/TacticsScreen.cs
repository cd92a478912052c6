/*
 * Runs the tactics screen, where the user drags player cards between the pitch, the substitutes
 * bench and the squad list, and edits the formation, team instructions and set-piece roles; every
 * change is written into the current user's ManagedClub record. InitTacticsScreen must run first
 * because it binds the lineup array and the screen root that every other method reads.
 * DrawTacticsScreen then fills each panel, and runs an auto-pick first if any lineup slot holds 0.
 * Update polls the mouse each frame to start a drag, move the card, and either open a profile on a
 * short tap or swap players on release. Lineup indices 0–10 are pitch slots, higher indices are
 * the bench, and -1 marks a squad-list card; the firstDraw, autoPick and redraw flags, together
 * with each card's swapped flag, decide which bench and squad cards get rewritten.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// Holds the screen's drag state, the cached role and team-instruction values, and the per-slot
/// name colours needed to undo the suitability tint after a drag.
/// </summary>
public class TacticsScreen : MonoBehaviour {
    public static TacticsScreen instance;
    private static UI ui;

    /// <summary>
    /// DrawFormation divides the pitch into a grid of 7 columns and 9 rows to size each cell.
    /// </summary>
    private static int numCols = 7;
    private static int numRows = 9;
    /// <summary>
    /// Highest formation ID DrawFormation accepts. An ID above it wraps to 0, and a negative ID
    /// wraps to 27.
    /// </summary>
    private static int formationCount = 27;

    /// <summary>
    /// While set, DrawSubs and PopulateSquadList rewrite every card and rebuild the squad list.
    /// DrawTacticsScreen clears it at the end of a draw.
    /// </summary>
    public bool redraw;
    /// <summary>
    /// Stays true until the first DrawTacticsScreen finishes, so that first pass fills every bench
    /// and squad card.
    /// </summary>
    public bool firstDraw = true;
    /// <summary>
    /// Set only while AutoPickTeam runs, so the redraw it triggers refreshes every card and
    /// rebuilds the squad list.
    /// </summary>
    private bool autoPick = false;
    /// <summary>
    /// ToggleRating sets this for each card it flips, so it ends up with the last card's state.
    /// DrawTacticsScreen reads it to pick the rating button label.
    /// </summary>
    private bool overallStats; // holds the state that says if we are showing overall squad stats, else attack/defence

    private GameObject tacticsScreen;
    /// <summary>
    /// Player IDs by slot: 0–10 are pitch positions in formation order, and 11 onward are the
    /// bench. An ID of 0 means the slot is empty.
    /// </summary>
    private int[] lineup;
    /// <summary>
    /// Flipped by ShowPlayerInstructions. While true, canDrag is false, so Update ignores drags.
    /// </summary>
    private bool plyInstShown = false;

    // Sprites
    public Sprite veryLowMorale;
    public Sprite lowMorale;
    public Sprite averageMorale;
    public Sprite goodMorale;
    public Sprite veryGoodMorale;

    // Colours
    Color noInstrColour = new Color(255, 255, 255,0.25f);
    /// <summary>
    /// SetInstructions switches a direction toggle's image between this colour and noInstrColour.
    /// </summary>
    Color instrColour = Color.yellow;
    /// <summary>
    /// DrawFormation records name colours here in the order it visits slots, from 10 down to 0, so
    /// entry 0 belongs to slot 10. ResetBestPosition reads the list backwards to restore each slot.
    /// </summary>
    private List<Color> currentPositionColours = new List<Color>();
    private Vector3 mousePos = new Vector3();
    /// <summary>
    /// Scratch value for turning the cursor position into a world point while a card follows the
    /// mouse.
    /// </summary>
    private Vector3 currentMousePos = new Vector3();
    /// <summary>
    /// Anchored position of the dragged card at press time, put back on release so the card returns
    /// to its slot.
    /// </summary>
    private Vector3 originalObjectPos = new Vector3();
    /// <summary>
    /// Cleared while the player-direction toggles are shown, which disables all drag handling in
    /// Update.
    /// </summary>
    private bool canDrag = true;

    // Formation variables
    private int[][] currentPositions;

    // Drag and Drop Variables
    private GameObject overlayCanvas;
    /// <summary>
    /// True from a press that hits a card until the button is released. While true, Update adds
    /// time to pressTime and may move the card.
    /// </summary>
    private bool draggingObject = false;
    /// <summary>
    /// Raycast results from the press. Only the first hit becomes the dragged card.
    /// </summary>
    private RaycastHit2D[] hits2D;
    /// <summary>
    /// The card picked up on press. It is set back to null every frame the button is up.
    /// </summary>
    private GameObject objectToDrag;
    private GameObject objectToReset;
    private Vector3 firstPressCoords;
    private float currentTime;
    /// <summary>
    /// Seconds the button has been held during a drag. A release between 0 and 0.2 seconds counts
    /// as a tap.
    /// </summary>
    private float pressTime;

    // Squad List variables
    List<int> playersNotInLineup;

    // Player Instruction variables
    private int capIndex;
    /// <summary>
    /// These fields and capIndex hold the lineup slot currently shown for each set-piece role.
    /// DrawPlayerInstructions seeds them, and the arrow buttons step them through
    /// ChangePlayerInstruction.
    /// </summary>
    private int penaltyIndex;
    private int freeKickIndex;
    private int cornerTakerIndex;
    private int playMakerIndex;

    // Team Instruction variables
    private int currTacklingStyle;
    /// <summary>
    /// These fields and currTacklingStyle mirror the club's team-instruction keys while the arrow
    /// buttons cycle them. Each click writes the new key back to the club.
    /// </summary>
    private int currPassingStyle;
    private int currTempoStyle;
    private int currMentalityStyle;
    private int currAttStyle;
    private int currPressingStyle;

    // Formation ratings list
    private int teamRating = 100;
    /// <summary>
    /// GetOutOfPosition fills this with 100 minus each pitch slot's lowest out-of-position cost, in
    /// the same reversed slot order as DrawFormation. It is cleared on every formation draw.
    /// </summary>
    private List<int> playerRatings = new List<int>();
    /// <summary>
    /// Morale and fitness for each pitch slot, added in DrawFormation's visiting order, from slot
    /// 10 down to 0.
    /// </summary>
    private List<int> playersMorale = new List<int>();
    private List<int> playersFitness = new List<int>();

    // Background
    private GameObject tacticsBG;
    /// <summary>
    /// Screen position of the press. The card only starts following the cursor once the mouse has
    /// moved more than 5 pixels from here.
    /// </summary>
    private Vector2 originalPressLocation = new Vector2();

    public enum RatingView
    {
        Overall,
        Individual
    }
    /// <summary>
    /// Chooses which range ToggleRating walks: pitch slots 0–10, bench slots 11–17, or the first 7
    /// squad-list entries.
    /// </summary>
    public enum SquadView
    {
        LineUp,
        Subs,
        Squad
    }

    /// <summary>
    /// Runs each frame. It first shows or hides the pitch and squad panels around the save/load
    /// modal. It then handles drag input only when no modal is open, the second-bar hover is not
    /// showing, dragging is allowed and no tutorial is active.
    /// </summary>
    private void Update(){
        GameObject squadContainer = null;
        GameObject subsGO = null;
        GameObject tacticPitch = null;

        squadContainer = tacticsScreen.transform.Find("SquadContainer").gameObject;
        // On desktop the bench sits under TacticsBG, otherwise under SquadContainer. DrawSubs and
        // ChangeRatingView use the same rule.
        subsGO = Game.isDesktop ? tacticsScreen.transform.Find("TacticsBG/SubBench").gameObject : squadContainer.transform.Find("SubBench").gameObject;
        tacticPitch = tacticsScreen.transform.Find("TacticPitch/Formation").gameObject;

        // Hides the pitch and the squad list while the save/load modal is open, so the modal is
        // not covered.
        if (ModalController.Instance().IsSaveLoadModalActive())
        {
            squadContainer.SetActive(false);
            tacticPitch.SetActive(false);
            Debug.Log("Save Modal Active");
        }
        else if(!ModalController.Instance().IsSaveLoadModalActive() && !squadContainer.activeInHierarchy)
        {
            // The squad container comes back only when none of the three option panels is open, so
            // an open panel keeps the list hidden. The pitch always comes back.
            GameObject formOP = tacticsScreen.transform.Find("FormationOptions").gameObject;
            GameObject teamInst = tacticsScreen.transform.Find("TeamInstructions").gameObject;
            GameObject plyerInst = tacticsScreen.transform.Find("PlayerInstructions").gameObject;
            if (!formOP.activeInHierarchy && !teamInst.activeInHierarchy && !plyerInst.activeInHierarchy)
            {
                squadContainer.SetActive(true);
            }
            tacticPitch.SetActive(true);
            Debug.Log("Save Modal Not Active");
        }

        // Every drag step below is gated here, so an open modal, a hover bar or a tutorial freezes
        // card input completely.
        if (!ModalController.Instance().modalPanelActive && !UI.GetInstance().isSecondBarHoverShowing && canDrag && !Game.instance.tutorial.IsTutorialActive())
        {
            if (Input.GetMouseButton(0))
            {
                // Runs only on the frame the button goes down. A raycast with a zero direction is
                // a point test, returning the 2D colliders under the cursor.
                if (Input.GetMouseButtonDown(0))
                {
                    hits2D = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    if (hits2D.Length != 0)
                    {
                        // Takes the first hit as the card and remembers its position, its parent
                        // and the press location, so all three can be restored on release.
                        objectToDrag = hits2D[0].transform.gameObject;
                        originalObjectPos = objectToDrag.GetComponent<RectTransform>().anchoredPosition;
                        // The parent is stored on the card's own DragDropElement, because the drag
                        // re-parents the card under the screen root.
                        objectToDrag.GetComponent<DragDropElement>().parentGameObject = objectToDrag.transform.parent.gameObject;
                        originalPressLocation = Input.mousePosition;
                        draggingObject = true;
                    }
                }
            }
            else
            {
                // This branch runs every frame the button is up. Most of its work is guarded by
                // objectToDrag, which is only non-null on the first frame after a drag.
                draggingObject = false;
                // pressTime only grows while draggingObject is true, so it is above zero only
                // right after a press on a card. For example, a release after 0.15 s opens that
                // player's profile, and the drop handling below still runs.
                if (pressTime > 0.0f && pressTime <= 0.2f)
                {
                    ModalController.Instance().ShowPlayerProfileModalCard(objectToDrag.GetComponent<DragDropElement>().playerID);
                    pressTime = 0.0f;
                }

                // Returns the card to its original parent, order, position and size before
                // checking for a swap. Any swap then redraws the affected panels from the new
                // lineup.
                if (objectToDrag != null)
                {
                    ResetBestPosition();
                    objectToDrag.transform.SetParent(objectToDrag.GetComponent<DragDropElement>().parentGameObject.transform);
                    // In Unity UI the first sibling draws beneath its siblings, so the card goes
                    // back under the slot's other children.
                    objectToDrag.transform.SetAsFirstSibling();
                    objectToDrag.GetComponent<RectTransform>().anchoredPosition = originalObjectPos;
                    objectToDrag.GetComponent<RectTransform>().sizeDelta = objectToDrag.GetComponent<DragDropElement>().parentGameObject.transform.GetComponent<RectTransform>().sizeDelta;
                    // A second point raycast at the release position finds the card the player was
                    // dropped on.
                    RaycastHit2D[] hits = Physics2D.RaycastAll(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);

                    if(hits.Length != 0 && !ModalController.Instance().modalPanelActive)
                    {
                        for (int i = 0; i < hits.Length; i++)
                        {
                            // Skips the dragged card itself and any hit without a DragDropElement.
                            // Every other hit that passes PositionsCanSwap is swapped in turn.
                            if(objectToDrag != hits[i].transform.gameObject && hits[i].transform.GetComponent<DragDropElement>())
                            {
                                DragDropElement dragObject = objectToDrag.GetComponent<DragDropElement>();
                                DragDropElement hitObject = hits[i].transform.GetComponent<DragDropElement>();

                                if(PositionsCanSwap(dragObject.playerID, hitObject.playerID, dragObject.lineupIndex, hitObject.lineupIndex))
                                {
                                    SwapPlayers(objectToDrag, hits[i].transform.gameObject);
                                }
                            }
                        }
                    }
                }
                // Reset every frame the button is up, so a later press starts timing from zero.
                pressTime = 0.0f;
                objectToDrag = null;
            }

            if (draggingObject)
            {
                // Time accumulates from the press onward, including frames before the 5-pixel
                // threshold is passed.
                pressTime += Time.deltaTime;

                // The 5-pixel threshold keeps small jitter during a tap from moving the card.
                if (!ModalController.Instance().modalPanelActive && Vector2.Distance(originalPressLocation, Input.mousePosition) > 5f)
                {
                    // Re-parenting under the screen root takes the card out of its slot's layout,
                    // so it can be positioned freely.
                    objectToDrag.transform.SetParent(tacticsScreen.transform);
                    currentMousePos = Input.mousePosition;
                    // ScreenToWorldPoint uses z as the distance in front of the camera, so z is
                    // set to 10 before converting.
                    currentMousePos.z = 10.0f;
                    currentMousePos = Camera.main.ScreenToWorldPoint(currentMousePos);
                    objectToDrag.transform.position = currentMousePos;
                    // Recomputed every frame of the drag, tinting pitch names by how well the
                    // dragged player suits each slot.
                    showBestPositions(objectToDrag.GetComponent<DragDropElement>().playerID);
                }
            }
        }
    }

    /// <summary>
    /// Allows a swap when both players are keepers, both are outfield players, or both are off the
    /// pitch. Bit 0 of the position mask is treated as the keeper flag. For example, a keeper on
    /// bench slot 12 dropped on pitch slot 9, which holds an outfielder, is refused. The same
    /// keeper dropped on a squad-list outfielder (-1) is allowed, because both are off the pitch.
    /// </summary>
    private bool PositionsCanSwap(int playerID1, int playerID2, int lineupIx1, int lineupIx2)
    {
        bool bothKeepers = false;
        bool bothOutfield = false;
        bool bothOffPitch = false;

        bool player1IsKeeper = (Player.GetPosition(playerID1) & 1) != 0;
        bool player2IsKeeper = (Player.GetPosition(playerID2) & 1) != 0;

        if (player1IsKeeper && player2IsKeeper)
        {
            bothKeepers = true;
        }
        else if (!player1IsKeeper && !player2IsKeeper)
        {
            bothOutfield = true;
        }

        if ((lineupIx1 > 10 || lineupIx1 == -1) && (lineupIx2 > 10 || lineupIx2 == -1)) // both on the bench or in the squad list
        {
            bothOffPitch = true;
        }

        return bothKeepers || bothOutfield || bothOffPitch;
    }

    /// <summary>
    /// Exchanges two dropped cards. A squad-to-squad drop does nothing. When both cards have lineup
    /// slots, set-piece roles are adjusted and the two lineup entries are swapped. When one card
    /// comes from the squad list, that player takes the other's slot, and the displaced player
    /// takes their place in the squad list.
    /// </summary>
    private void SwapPlayers(GameObject dragObject, GameObject hitObject)
    {
        DragDropElement dragComponent = dragObject.GetComponent<DragDropElement>();
        DragDropElement hitComponent = hitObject.GetComponent<DragDropElement>();

        int dragPlayerID = dragComponent.playerID;
        int hitPlayerID = hitComponent.playerID;

        int lineupIx1 = dragComponent.lineupIndex;
        int lineupIx2 = hitComponent.lineupIndex;
        // This is evaluated before the early return, even though the squad-to-squad case never
        // uses it.
        bool dragPlayerInstructions = ShouldSwapDragPlayerInstruction(dragPlayerID, hitPlayerID);

        if(lineupIx1 == -1 && lineupIx2 == -1)
        {
            return;
        }

        // The swapped flags make DrawSubs and PopulateSquadList rewrite these two cards even
        // without a full redraw. The draw methods clear the flags again.
        dragComponent.swapped = true;
        hitComponent.swapped = true;

        if(lineupIx1 != -1 && lineupIx2 != -1) // Both players are on the pitch or subs bench
        {
            // PlayerOffPitch returns the pitch slot when one player is on the pitch and the other
            // on the bench. For example, dragging slot 4 onto bench slot 13 gives 4, so the
            // dragged player's roles pass to the bench player who takes slot 4.
            int offPitchIx = PlayerOffPitch(lineupIx1, lineupIx2);

            if(offPitchIx == lineupIx1)
            {
                PlayerInstructionSwap(dragPlayerID, hitPlayerID, lineupIx1);
            }
            else if (offPitchIx == lineupIx2)
            {
                PlayerInstructionSwap(hitPlayerID, dragPlayerID, lineupIx2);
            }
            else if (dragPlayerInstructions)
            {
                // With no pitch/bench crossing, roles keep their holders by ID, and only the
                // stored slot indices are moved to follow them.
                CorrectInstructionIndex(dragPlayerID, lineupIx2, lineupIx1);
            }
            else
            {
                CorrectInstructionIndex(hitPlayerID, lineupIx1, lineupIx2);
            }

            SwapPositions(lineupIx1, lineupIx2, dragPlayerID, hitPlayerID);
        }
        else // One of the players is in the squad list
        {
            // The index that is not -1 is the lineup slot. The player from the squad list is added
            // and the other is removed. For example, dropping a squad card onto slot 7 holding ID
            // 42 gives lineupIx 7, adds the squad player, and swaps out 42.
            int lineupIx = (lineupIx1 != -1) ? lineupIx1 : lineupIx2;
            int playerIdToBeAdded = (lineupIx == lineupIx1) ? hitPlayerID : dragPlayerID;
            int playerIdToBeSwapped = (playerIdToBeAdded == dragPlayerID) ? hitPlayerID : dragPlayerID;

            // Overwrites the squad-list entry in place with the outgoing player, so the list keeps
            // its length and order.
            if (playersNotInLineup.Contains(playerIdToBeAdded))
            {
                int ix = playersNotInLineup.IndexOf(playerIdToBeAdded);
                playersNotInLineup[ix] = playerIdToBeSwapped;
            }

            PlayerInstructionSwap(playerIdToBeSwapped, playerIdToBeAdded, lineupIx);
            // ChangePlayerInLineup also refreshes the squad list, so the outgoing player's card
            // appears there.
            ChangePlayerInLineup(lineupIx, playerIdToBeAdded);
        }
        
    }

    /// <summary>
    /// For each of the five roles, if the moved player holds it by ID, its slot index becomes
    /// AddedIx. Otherwise, if the role's index was AddedIx, it moves to playerSwappedIX, following
    /// the player displaced from that slot. Only the index fields change. For example, with Captain
    /// at 3, a non-captain moving into 3 from 8 sets Captain to 8.
    /// </summary>
    void CorrectInstructionIndex(int playerIdSwapped, int AddedIx, int playerSwappedIX)
    {
        // Check Captain
        if(playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].Captain = AddedIx;
        }
        else if(AddedIx == Game.instance.ManagedClub[Game.instance.g_currUser].Captain)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].Captain = playerSwappedIX;
        }

        // Check PenaltyTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker = AddedIx;
        }
        else if (AddedIx == Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker = playerSwappedIX;
        }

        // Check DeadBallTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker = AddedIx;
        }
        else if (AddedIx == Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker = playerSwappedIX;
        }

        // Check CornerTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker = AddedIx;
        }
        else if (AddedIx == Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker = playerSwappedIX;
        }

        // Check Playmaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker = AddedIx;
        }
        else if (AddedIx == Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker = playerSwappedIX;
        }
    }

    /// <summary>
    /// Returns true when the dragged ID equals any of the Captain, PenaltyTaker, DeadballTaker,
    /// CornerTaker or Playmaker fields. SwapPlayers uses this to decide whose slot
    /// CorrectInstructionIndex adjusts.
    /// </summary>
    bool ShouldSwapDragPlayerInstruction(int dragPlayerId, int hitPlayerId)
    {
        bool result = false;
        ManagedClub club = Game.instance.ManagedClub[Game.instance.g_currUser];

        if (dragPlayerId == club.Captain
            || dragPlayerId == club.PenaltyTaker
            || dragPlayerId == club.DeadballTaker
            || dragPlayerId == club.CornerTaker
            || dragPlayerId == club.Playmaker)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Returns the pitch index when exactly one argument is a pitch slot (10 or less) and the other
    /// is on the bench. In every other case it returns 0. For example, (3, 14) and (14, 3) both
    /// give 3, while (3, 5) and (12, 15) give 0.
    /// </summary>
    int PlayerOffPitch(int lineupIxPlayer1, int lineupPlayerIx2)
    {
        int offPitchIx = 0;

        if (lineupIxPlayer1 > 10 && lineupPlayerIx2 <= 10)
        {
            offPitchIx = lineupPlayerIx2;
        } else if(lineupPlayerIx2 > 10 && lineupIxPlayer1 <= 10)
        {
            offPitchIx = lineupIxPlayer1;
        }

        return offPitchIx;
    }

    /// <summary>
    /// Every role held by playerIdSwapped (matched by ID) passes to playerIdAdded at slot AddedIx,
    /// and that role's label in the Player Instructions panel shows the new name. Roles are checked
    /// independently, so a player holding several passes them all. A player holding none changes
    /// nothing.
    /// </summary>
    void PlayerInstructionSwap(int playerIdSwapped, int playerIdAdded, int AddedIx)
    {
        GameObject instructionsContent = tacticsScreen.transform.Find("PlayerInstructions/Content").gameObject;
        // Check Captain
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID = playerIdAdded;
            Game.instance.ManagedClub[Game.instance.g_currUser].Captain = AddedIx;
            instructionsContent.transform.Find("Captain/Options/OptionsText").GetComponent<Text>().text = Player.GetName(playerIdAdded);
        }

        // Check PenaltyTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID)
        {
            instructionsContent.transform.Find("PenaltyTaker/Options/OptionsText").GetComponent<Text>().text = Player.GetName(playerIdAdded);
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID = playerIdAdded;
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker = AddedIx;
        }

        // Check DeadBallTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID = playerIdAdded;
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker = AddedIx;
            instructionsContent.transform.Find("FreeKicks/Options/OptionsText").GetComponent<Text>().text = Player.GetName(playerIdAdded);
        }

        // Check CornerTaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID = playerIdAdded;
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker = AddedIx;
            instructionsContent.transform.Find("CornerTaker/Options/OptionsText").GetComponent<Text>().text = Player.GetName(playerIdAdded);
        }

        // Check Playmaker
        if (playerIdSwapped == Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID)
        {
            Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID = playerIdAdded;
            Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker = AddedIx;
            instructionsContent.transform.Find("playmaker/Options/OptionsText").GetComponent<Text>().text = Player.GetName(playerIdAdded);
        }
    }
    
    /// <summary>
    /// Exchanges the two IDs in the lineup. The pitch is always redrawn, and the bench is redrawn
    /// only when one of the indices is above 10.
    /// </summary>
    void SwapPositions(int lineupIndexP1, int lineupIndexP2, int playerID1, int playerID2)
    {
        lineup[lineupIndexP1] = playerID2;
        lineup[lineupIndexP2] = playerID1;
        DrawFormation(Game.instance.ManagedClub[Game.instance.g_currUser].FormationID);
        if(lineupIndexP1 > 10 || lineupIndexP2 > 10)
        {
            DrawSubs();
        }
	}

    /// <summary>
    /// Puts the squad player into the slot and redraws only the region that slot belongs to. The
    /// squad list is then refreshed so the swapped cards show their new players.
    /// </summary>
    void ChangePlayerInLineup(int lineUpIndex, int playerIdToAdd)
    {
        lineup[lineUpIndex] = playerIdToAdd;
        if (lineUpIndex > 10)
        {
            DrawSubs();
        }else
        {
            DrawFormation(Game.instance.ManagedClub[Game.instance.g_currUser].FormationID);
        }

        PopulateSquadList();
    }

    /// <summary>
    /// For each of the 11 pitch slots whose grid cell shares no bit with the player's position
    /// mask, tints the name by the player's lowest out-of-position cost there. A cost of 0 gives
    /// green, under 15 the intermediate colour, and anything higher red. Slots whose cell matches
    /// the mask keep their current colour.
    /// </summary>
    void showBestPositions(int playerID)
    {
        int playerPos = Player.GetPosition(playerID);
        GameObject tacticPitch = tacticsScreen.transform.Find("TacticPitch").gameObject;
        GameObject formation = tacticPitch.transform.Find("Formation").gameObject;

        for (int i = 0; i < 11; i++)
        {
            int x = currentPositions[i][0];
            int y = currentPositions[i][1];
            // Starts at 100, so a player with none of the 16 bits set stays at 100 and is shown
            // red.
            int lowestSum = 100;
            int flag = 1;

            if ((playerPos & FormationData.g_black_gridpos[y, x]) == 0)
            {
                if (formation.transform.GetChild(i).Find("PlayerShirt/PlayerNameBox/Text") != null)
                {
                    GameObject plyerName = formation.transform.GetChild(i).Find("PlayerShirt/PlayerNameBox/Text").gameObject;

                    // flag walks 1, 2, 4 … 32768 while j indexes the matching layer of the cost
                    // table. For example, a mask of 4 only matches at j = 2, so the cost is
                    // Grid_outtapos_multi[2, y, x].
                    for (int j = 0; j < 16; j++)
                    {
                        if (j > 0)
                        {
                            flag <<= 1;
                        }

                        if ((playerPos & flag) != 0)
                        {
                            int sum = FormationData.Grid_outtapos_multi[j, y, x];
                            if (sum < lowestSum)
                            {
                                lowestSum = sum;
                            }
                        }
                    }

                    if (lowestSum == 0)
                    {
                        plyerName.GetComponent<Text>().color = Color.green;
                    }
                    else if (lowestSum < 15)
                    {
                        plyerName.GetComponent<Text>().color = Helpers.HexToColour("FF6200FF");
                    }
                    else
                    {
                        plyerName.GetComponent<Text>().color = Color.red;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Child i receives colour entry Count-1-i, because DrawFormation stored colours from slot 10
    /// down to 0. With 11 entries, child 0 gets entry 10 and child 10 gets entry 0. An empty colour
    /// list restores nothing.
    /// </summary>
    void ResetBestPosition()
    {
        int colourIndex = currentPositionColours.Count - 1;

        for (int i = 0; colourIndex >= 0; i++)
        {
            GameObject tacticPitch = tacticsScreen.transform.Find("TacticPitch").gameObject;
            GameObject formation = tacticPitch.transform.Find("Formation").gameObject;

            if (formation.transform.GetChild(i).Find("PlayerShirt/PlayerNameBox/Text") != null) {
                GameObject plyerName = formation.transform.GetChild(i).Find("PlayerShirt/PlayerNameBox/Text").gameObject;           
                plyerName.GetComponent<Text>().color = currentPositionColours[colourIndex];
            }

            colourIndex--;
        }
    }

    /// <summary>
    /// Flips the rating badges on the pitch, bench and squad list. It then switches the button
    /// label between the translated "overall" text and "attacking / defending", deciding by
    /// comparing the current label with the translated "overall".
    /// </summary>
    public void ChangeRatingView()
    {
        GameObject tactics = tacticsScreen.transform.Find("TacticPitch/Formation").gameObject;
        ToggleRating(tactics, SquadView.LineUp);

        GameObject subsGO = Game.isDesktop ? tacticsScreen.transform.Find("TacticsBG/SubBench").gameObject : tacticsScreen.transform.Find("SquadContainer/SubBench").gameObject;
        ToggleRating(subsGO, SquadView.Subs);

        GameObject squad = tacticsScreen.transform.Find("SquadContainer/SquadPanel").gameObject;
        ToggleRating(squad, SquadView.Squad);

        if (tacticsScreen.transform.Find("ChooseRatingViewButton/Text").GetComponent<Text>().text == Translation.GetText("overall"))
        {
            tacticsScreen.transform.Find("ChooseRatingViewButton/Text").GetComponent<Text>().text = Translation.GetText("attacking") + " / " + Translation.GetText("defending");
        }
        else {
            tacticsScreen.transform.Find("ChooseRatingViewButton/Text").GetComponent<Text>().text = Translation.GetText("overall");
        }
    }

    /// <summary>
    /// Each card is flipped on its own state: if its overall badge is active, it switches to the
    /// attack and defence badges, otherwise to the overall badge with a refreshed number. Pitch
    /// cards use child i for slots 0–10. Bench cards use child j for slots 11–17. Squad cards use
    /// child j for list entries 0–6, and i only counts.
    /// </summary>
    public void ToggleRating(GameObject container, SquadView type){
        int limit;
        int startPos;

        if (type == SquadView.LineUp) 
        {
            limit = 11;
            startPos = 0;
        } 
        else if (type == SquadView.Subs) 
        {
            limit = 18;
            startPos = 11;
        } 
        else 
        {
            limit = 24;
            startPos = 17;
        }

        for (int i = startPos, j=0; i < limit; i++, j++) 
        {
            // Squad entries past the end of the list have no player, so their cards are skipped.
            if(type == SquadView.Squad && j >= playersNotInLineup.Count)
            {
                continue;
            }

            GameObject playerGO = (type == SquadView.LineUp) ? container.transform.GetChild(i).gameObject : container.transform.GetChild(j).gameObject;
            // Pitch and bench read the player from lineup by slot, while the squad list reads its
            // own list by position.
            int playerID = (type != SquadView.Squad) ? lineup[i] : playersNotInLineup[j];
            int playerPos = PlayerData.GetPreferredPosition(playerID);
            bool inPos = (playerPos & 1) != 0;
            PlayerAttributes attrs = Attributes.GetAttributesForDisplay(playerID);

            if (playerGO.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.activeInHierarchy)
            {
                playerGO.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.SetActive(false);
                playerGO.transform.Find("PlayerShirt/PlayerRatingAttack").gameObject.SetActive(true);
                playerGO.transform.Find("PlayerShirt/PlayerRatingDefence").gameObject.SetActive(true);
                overallStats = false;
            }
            else
            {
                playerGO.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.SetActive(true);
                playerGO.transform.Find("PlayerShirt/PlayerRatingAttack").gameObject.SetActive(false);
                playerGO.transform.Find("PlayerShirt/PlayerRatingDefence").gameObject.SetActive(false);
                overallStats = true;

                // groupedAttrs entry 0 feeds the overall badge; the draw methods use entry 1 for
                // defence and entry 2 for attack.
                playerGO.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
            }
        }
    }

    /// <summary>
    /// Runs the club's squad health check, then has Team.PickTeam choose a side for the current
    /// formation and date. If there is a next fixture, its competition is passed, otherwise -1. The
    /// first 18 picked slots are copied into lineup, and the whole screen is redrawn with autoPick
    /// set so every card is refreshed.
    /// </summary>
    public void AutoPickTeam(){

        int mataptid =  Game.GetCurrentUserClubID();
        Game.instance.MatchClubsSquadHealthCheck(new int[]{mataptid},Club.GetAssociationID(mataptid),-1,-1);
        autoPick = true;
        Team player_team = new Team();
		player_team.clubid = mataptid;

		int matComp=-1,matType=-1;
		
		// Without a next fixture, the competition ID and type stay at -1.
		if(Game.instance.g_matchday_nextfix != null) {
			matComp = Game.instance.g_matchday_nextfix.competitionid;
			matType = Game.instance.g_matchday_nextfix.competitiontype;
		}

		Team.PickTeam(player_team, Game.instance.ManagedClub[Game.instance.g_currUser].FormationID, Game.instance.CurrentDate, 0, matType, matComp, true);


		for (int b = 0; 18 > b; b++)
        {
			if (b < 11)
            {
				// Roles pass from each pitch slot's old occupant to the new one before the slot is
				// overwritten, because PlayerInstructionSwap matches holders by the current ID.
				// Bench slots 11–17 carry no role transfer.
				PlayerInstructionSwap(lineup[b], player_team.lineup [b], b);
			}
			lineup [b] = player_team.lineup [b];
		}

        DrawTacticsScreen();
        autoPick = false;
	}

    /// <summary>
    /// Must run before DrawTacticsScreen and before Update, since both dereference tacticsScreen
    /// and lineup.
    /// </summary>
    public void InitTacticsScreen()
    {
        lineup = Game.instance.ManagedClub[Game.instance.g_currUser].Lineup;
        tacticsScreen = UI.screens[(int)UI.Screens.TACTICSSCREEN];
    }

    /// <summary>
    /// Translates the screen, rebinds its buttons, and makes sure enough players are flagged for
    /// the first team. It auto-picks when any lineup slot is empty, draws every panel, and finally
    /// clears firstDraw and redraw.
    /// </summary>
    public void DrawTacticsScreen(){
        Translation.TranslateTacticsScreen(gameObject);

        // Listeners are removed before adding, so repeated draws do not stack several handlers on
        // one button.
        tacticsScreen.transform.Find("AutoPickButton").GetComponent<Button>().onClick.RemoveAllListeners();
        tacticsScreen.transform.Find("AutoPickButton").GetComponent<Button>().onClick.AddListener(()=>{ AutoPickTeam(); });

        // The rating-view button is only shown and wired when IsChinaBuild is off. Its label
        // follows overallStats.
        if (!Game.instance.IsChinaBuild)
        {
            GameObject ratingButton = tacticsScreen.transform.Find("ChooseRatingViewButton").GetComponent<Button>().gameObject;
            ratingButton.SetActive(true);
            ratingButton.GetComponent<Button>().onClick.RemoveAllListeners();
            ratingButton.GetComponent<Button>().onClick.AddListener(() => { ChangeRatingView(); });

            if (overallStats)
            {
                tacticsScreen.transform.Find("ChooseRatingViewButton/Text").GetComponent<Text>().text = Translation.GetText("overall");
            }
            else
            {
                tacticsScreen.transform.Find("ChooseRatingViewButton/Text").GetComponent<Text>().text = Translation.GetText("attacking") + " / " + Translation.GetText("defending");
            }
        }

        bool hasEmptyPos = false;

        // Flags players for the first team in club order, skipping those already flagged, until
        // checkMinFirstTeam passes or the club list runs out.
        if (!Player.checkMinFirstTeam(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)){
			
            List<int> clubPlayers = ClubPlayer.GetPlayers(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);
			
            for (int b = 0; b < clubPlayers.Count; b++){
				
                if (Player.GetFirstTeam(clubPlayers[b])){
					
                    continue;
                }

                Player.SetFirstTeam(clubPlayers[b], true);
				
                if (Player.checkMinFirstTeam(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID)){
					
                    break;
                }
            }
        }

        // Any slot holding ID 0 counts as empty, and a single empty slot is enough to trigger
        // AutoPickTeam.
        for (int i = 0; i < lineup.Length; i++)
        {
            if (lineup[i] == 0)
            {
                hasEmptyPos = true;
                break;
            }
        }

        if (hasEmptyPos)
        {
            AutoPickTeam();
        }

        DrawSquadList();
        DrawFormation(Game.instance.ManagedClub[Game.instance.g_currUser].FormationID);
        DrawSubs();
        DrawFormationOptions();
        DrawPlayerInstructions();
        DrawTeamInstructions();

        // From here on, bench and squad cards are only rewritten when swapped, or when redraw or
        // autoPick is set.
        firstDraw = false;
        redraw = false;
    }

    void DrawSquadList(){
        PopulateSquadList();
    }

    /// <summary>
    /// Fills bench cards for slots 11 onward, using child i-11. A card is rewritten only when it
    /// was swapped or a full redraw is in progress. Each card's lineupIndex is set to its slot, so
    /// a drop onto it knows where to swap.
    /// </summary>
    void DrawSubs()
    {
        GameObject bench = Game.isDesktop ? tacticsScreen.transform.Find("TacticsBG/SubBench").gameObject : tacticsScreen.transform.Find("SquadContainer/SubBench").gameObject;

        for (int i = 11; i < lineup.Length; i++){

            GameObject player = bench.transform.GetChild(i - 11).gameObject;

            if(player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().swapped || firstDraw || autoPick || redraw){
                int playerID = lineup[i];
                bool injured = Player.IsInjured(playerID, Game.instance.CurrentDate);
                bool suspended = IsPlayerSuspended(playerID);
                int playerPos = PlayerData.GetPreferredPosition(playerID);
                bool inPos = (playerPos & 1) != 0;
                PlayerAttributes attrs = Attributes.GetAttributesForDisplay(playerID);
                int nationality = PlayerData.GetCountryDataID(playerID);

                player.name = "Player" + playerID;
                
			    player.transform.Find("Injured").gameObject.SetActive(injured);
                player.transform.Find("Suspended").gameObject.SetActive(suspended);

                // The fitness bar turns red for injured players and green otherwise. Fitness is
                // read with DateTime.MinValue as its date.
                player.transform.Find("PlayerShirt/progbar/Image").GetComponent<Image>().color = injured ? Color.red : Helpers.HexToColour("4CB439FF");
                player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().currentAmount = Player.GetFitness(playerID, DateTime.MinValue);
                player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().maxAmount = 100;
                player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().playerID = playerID;
                player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().lineupIndex = i;
                player.transform.Find("PlayerShirt/progbar/pointstext").GetComponent<Text>().text = Player.GetFitness(playerID, DateTime.MinValue).ToString() + "%";
                player.transform.Find("PlayerShirt/PlayerNameBox/Text").GetComponent<Text>().text = Player.GetShortName(playerID);

                player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[2].ToString() : attrs.groupedAttrs[2].ToString();
                player.transform.Find("PlayerShirt/PlayerRatingDefence/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[1].ToString() : attrs.groupedAttrs[1].ToString();
                player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                player.transform.Find("PlayerShirt/PlayerMoral/Moral").GetComponent<Image>().sprite = GetMoralSprite(Player.GetMorale(playerID, Game.instance.CurrentDate));
                player.transform.Find("PlayerShirt/Pos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(playerPos);
                // The shirt is green when bit 0 of the preferred position is set, and the club's
                // first home colour otherwise.
                player.transform.Find("PlayerShirt").GetComponent<Image>().color = inPos ? Color.green : Helpers.HexToColour(Game.instance.g_ClubData[Game.instance.ManagedClub[Game.instance.g_currUser].ClubID].HomeColour1);
                player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().swapped = false;

                // With IsChinaBuild, the attack badge carries the overall value and is the only
                // badge shown, along with the nationality flag.
                if (Game.instance.IsChinaBuild && player.transform.Find("PlayerShirt/PlayerRatingOverall"))
                {
                    player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                    player.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.SetActive(false);
                    player.transform.Find("PlayerShirt/PlayerRatingAttack").gameObject.SetActive(true);
                    player.transform.Find("PlayerShirt/PlayerRatingDefence").gameObject.SetActive(false);
                    player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                    player.transform.Find("PlayerShirt/PlayerNationality").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(nationality));
                    player.transform.Find("PlayerShirt/PlayerNationality").gameObject.SetActive(true);
                }
            }
        }
	}

    /// <summary>
    /// On a full redraw, rebuilds the list as the club's players who are not in lineup and are
    /// marked first team, sorted by CustomSort.SortByRatingDesc. Otherwise it keeps the list, which
    /// SwapPlayers edits in place. Only the first 7 entries have cards, each with lineupIndex -1 to
    /// mark it as a squad-list card.
    /// </summary>
    void PopulateSquadList()
    {
        GameObject squadListContainer = tacticsScreen.transform.Find("SquadContainer/SquadPanel").gameObject;

        if(firstDraw || autoPick || redraw)
        {
            playersNotInLineup = ClubPlayer.GetPlayers(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID).Except(lineup).ToList();
            playersNotInLineup = playersNotInLineup.Where(i => Player.GetStatus(i).firstTeam == true).ToList();
            playersNotInLineup.Sort(CustomSort.SortByRatingDesc);
        }

        // First team players not in the lineup
        for (int i = 0; i < playersNotInLineup.Count;i++ ){
            // Player data is looked up for every entry, including those past the 7 cards, although
            // only the first 7 are drawn.
            int playerID = playersNotInLineup[i];
            bool injured = Player.IsInjured(playerID, Game.instance.CurrentDate);
            int playerPos = PlayerData.GetPreferredPosition(playerID);
            bool inPos = (playerPos & 1) != 0;
            PlayerAttributes attrs = Attributes.GetAttributesForDisplay(playerID);
            bool suspended = IsPlayerSuspended(playerID);
            int nationality = PlayerData.GetCountryDataID(playerID);

            if (i < 7)
            {
                GameObject player = squadListContainer.transform.GetChild(i).gameObject;

                if (player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().swapped || firstDraw || autoPick || redraw)
                {
                    player.name = "Player" + playerID;
                    player.transform.Find("Injured").gameObject.SetActive(injured);
                    player.transform.Find("Suspended").gameObject.SetActive(suspended);
                    player.transform.Find("PlayerShirt/progbar/Image").GetComponent<Image>().color = injured ? Color.red : Helpers.HexToColour("4CB439FF");
                    player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().currentAmount = Player.GetFitness(playerID, DateTime.MinValue);
                    player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().maxAmount = 100;
                    player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().playerID = playerID;
                    player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().lineupIndex = -1;
                    player.transform.Find("PlayerShirt/progbar/pointstext").GetComponent<Text>().text = Player.GetFitness(playerID, DateTime.MinValue).ToString() + "%";
                    player.transform.Find("PlayerShirt/PlayerNameBox/Text").GetComponent<Text>().text = Player.GetShortName(playerID);
                    player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[2].ToString() : attrs.groupedAttrs[2].ToString();
                    player.transform.Find("PlayerShirt/PlayerRatingDefence/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[1].ToString() : attrs.groupedAttrs[1].ToString();
                    player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                    player.transform.Find("PlayerShirt").GetComponent<Image>().color = inPos ? Color.green : Helpers.HexToColour(Game.instance.g_ClubData[Game.instance.ManagedClub[Game.instance.g_currUser].ClubID].HomeColour1);
                    player.transform.Find("PlayerShirt/PlayerMoral/Moral").GetComponent<Image>().sprite = GetMoralSprite(Player.GetMorale(playerID, Game.instance.CurrentDate));
                    player.transform.Find("PlayerShirt/Pos").GetComponent<Text>().text = Helpers.GetPlayerPositionString(playerPos);
                    player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().swapped = false;
                    player.SetActive(true);

                    if (Game.instance.IsChinaBuild && player.transform.Find("PlayerShirt/PlayerRatingOverall"))
                    {
                        player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                        player.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.SetActive(false);
                        player.transform.Find("PlayerShirt/PlayerRatingAttack").gameObject.SetActive(true);
                        player.transform.Find("PlayerShirt/PlayerRatingDefence").gameObject.SetActive(false);
                        player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                        player.transform.Find("PlayerShirt/PlayerNationality").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(nationality));
                        player.transform.Find("PlayerShirt/PlayerNationality").gameObject.SetActive(true);
                    }
                }
            }
        }

        // Hides the spare cards when the list has fewer than 7 players. With 7 or more, nothing is
        // hidden.
        for(int j = playersNotInLineup.Count; j < 7; j++)
        {
            squadListContainer.transform.GetChild(j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Wraps the formation ID into 0–27, stores it on the club, clears the per-slot lists, and
    /// places all 11 pitch cards at their grid cells with fresh stats. Because slots are visited
    /// from 10 down to 0, every per-slot list ends up in reverse slot order.
    /// </summary>
    void DrawFormation(int formationID)
    {
        if (formationID > formationCount)
        {
            formationID = 0;
        }
        else if (formationID < 0)
        {
            formationID = formationCount;
        }

        playerRatings.Clear();
        playersMorale.Clear();
        playersFitness.Clear();
        currentPositionColours.Clear();

        Game.instance.ManagedClub[Game.instance.g_currUser].FormationID = formationID;

        GameObject tacticPitch = tacticsScreen.transform.Find("TacticPitch").gameObject;
        GameObject formation = tacticPitch.transform.Find("Formation").gameObject;
        Vector2 formationSize = formation.GetComponent<RectTransform>().sizeDelta;
        // Half a cell in each direction. For example, a 700×900 formation area gives 100×100
        // cells, so stepX = stepY = 50.
        float stepX = (formationSize.x / numCols) / 2;
        float stepY = (formationSize.y / numRows) / 2;

		for (int i = 10; i >= 0 ; i--) {
			int[] plrData = FormationData.g_formations[formationID][i];
            // Kept for showBestPositions, which reads the same coordinate pairs by slot.
            currentPositions = FormationData.g_formations[formationID];
            var posX = currentPositions[i][0];
            var posY = currentPositions[i][1];
			// The stored column is mirrored before placing. For example, stored column 6 becomes
			// 0, giving x = 50·2·0 + 50 = 50, the centre of the first cell. Row 2 gives y = 250.
			var switchPosX = SwitchPosXFormationData(plrData[0]);
			int playerID = lineup[i];
			bool injured = Player.IsInjured(playerID, Game.instance.CurrentDate);
            bool suspended = IsPlayerSuspended(playerID);
            int playerPos = Player.GetPosition(playerID);
            string posName = getFormationPositionName(plrData);
            bool inPos = (playerPos & 1) != 0;
            PlayerAttributes attrs = Attributes.GetAttributesForDisplay(playerID);
            int nationality = PlayerData.GetCountryDataID(playerID);

            playersFitness.Add(Player.GetFitness(playerID, DateTime.MinValue));
            playersMorale.Add(Player.GetMorale(playerID, Game.instance.CurrentDate));

            GameObject player = formation.transform.GetChild(i).gameObject;

            player.name = "Player" + playerID;
            player.GetComponent<RectTransform>().anchoredPosition = new Vector2(stepX * 2 * switchPosX + stepX, stepY * 2 * plrData[1] + stepY);
            player.transform.Find("Injured").gameObject.SetActive(injured);
            player.transform.Find("Suspended").gameObject.SetActive(suspended);
            player.transform.Find("PlayerShirt/progbar/Image").GetComponent<Image>().color = injured ? Color.red : Helpers.HexToColour("4CB439FF");
            player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().currentAmount = Player.GetFitness(playerID, DateTime.MinValue);
            player.transform.Find("PlayerShirt/progbar").GetComponent<ProgressBar>().maxAmount = 100;
            player.transform.Find("PlayerShirt/progbar/pointstext").GetComponent<Text>().text = Player.GetFitness(playerID, DateTime.MinValue).ToString() + "%";
            // GetOutOfPosition also appends this slot's rating, and the colour it returns is read
            // back into currentPositionColours below.
            player.transform.Find("PlayerShirt/PlayerNameBox/Text").GetComponent<Text>().color = GetOutOfPosition(playerPos, posX, posY);
            player.transform.Find("PlayerShirt/PlayerNameBox/Text").GetComponent<Text>().text = Player.GetShortName(playerID);
            player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[2].ToString() : attrs.groupedAttrs[2].ToString();
            player.transform.Find("PlayerShirt/PlayerRatingDefence/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[1].ToString() : attrs.groupedAttrs[1].ToString();
            player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();            
            player.transform.Find("PlayerShirt/PlayerMoral/Moral").GetComponent<Image>().sprite = GetMoralSprite(Player.GetMorale(playerID, Game.instance.CurrentDate));
            player.transform.Find("PlayerShirt/Pos").GetComponent<Text>().text = posName;
            player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().playerID = playerID;
            player.transform.Find("PlayerShirt").GetComponent<DragDropElement>().lineupIndex = i;
            // The card for slot 0 gets a green shirt, and every other slot the club's first home
            // colour.
            player.transform.Find("PlayerShirt").GetComponent<Image>().color = (i == 0) ? Color.green : Helpers.HexToColour(Game.instance.g_ClubData[Game.instance.ManagedClub[Game.instance.g_currUser].ClubID].HomeColour1);
            // Captured after the name colour is set, so ResetBestPosition restores exactly this
            // colour after a drag.
            currentPositionColours.Add(player.transform.Find("PlayerShirt/PlayerNameBox/Text").GetComponent<Text>().color);

            if (Game.instance.IsChinaBuild && player.transform.Find("PlayerShirt/PlayerRatingOverall"))
            {
                player.transform.Find("PlayerShirt/PlayerRatingAttack/PlayerRating").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                player.transform.Find("PlayerShirt/PlayerRatingOverall").gameObject.SetActive(false);
                player.transform.Find("PlayerShirt/PlayerRatingAttack").gameObject.SetActive(true);
                player.transform.Find("PlayerShirt/PlayerRatingDefence").gameObject.SetActive(false);
                player.transform.Find("PlayerShirt/PlayerRatingOverall/Image/Num").GetComponent<Text>().text = (inPos) ? attrs.groupedAttrs[0].ToString() : attrs.groupedAttrs[0].ToString();
                player.transform.Find("PlayerShirt/PlayerNationality").GetComponent<Image>().sprite = ImageController.GetCountryFlag(CountryData.GetCode(nationality));
                player.transform.Find("PlayerShirt/PlayerNationality").gameObject.SetActive(true);
            }
		}

        formation.SetActive(true);
    }

    /// <summary>
    /// The formation entry's second value indexes the row and its first the column. The column is
    /// used unmirrored here, unlike the card placement.
    /// </summary>
    string getFormationPositionName(int[] formationValues)
    {
        string positionName = string.Empty;
        positionName = Tactics.formationPositionNames[formationValues[1], formationValues[0]];
        return positionName;
    }

    /// <summary>
    /// Runs the same 16-bit cost scan as showBestPositions for one slot, records 100 minus the
    /// lowest cost in playerRatings, and returns the name colour. A cost of 0 gives white and
    /// rating 100. A cost of 10 gives the intermediate colour and rating 90. A player with no
    /// matching bits keeps cost 100, giving red and rating 0.
    /// </summary>
    Color GetOutOfPosition(int playerPos, int x, int y)
    {
        int flag = 1;
        int lowestSum = 100;

        for (int i = 0; i < 16; i++)
        {
            if (i > 0)
            {
                flag <<= 1;
            }

            if ((playerPos & flag) != 0)
            {
                int sum = FormationData.Grid_outtapos_multi[i, y, x];
                if (sum < lowestSum)
                {
                    lowestSum = sum;
                }
            }
        }

        int my_rating = 100 - lowestSum;
        playerRatings.Add(my_rating);

        if (lowestSum == 0)
        {
            return Color.white;
        }
        else if (lowestSum < 15)
        {
            return Helpers.HexToColour("FF6200FF");
        }
        else
        {
            return Color.red;
        }
    }

    /// <summary>
    /// Mirrors columns 0–6 to 6–0; for example, 1 becomes 5. Any value outside that range maps to
    /// 0.
    /// </summary>
    int SwitchPosXFormationData(int posX)
    {
        switch (posX)
        {
            case 6:
                return 0;
            case 5:
                return 1;
            case 4:
                return 2;
            case 3:
                return 3;
            case 2:
                return 4;
            case 1:
                return 5;
            case 0:
                return 6;
        }
        return 0;
    }

    /// <summary>
    /// Builds the formation picker once: clones are only created while the template is its parent's
    /// only child. Each formation with at least one entry gets a toggle box whose listener
    /// recolours the box, redraws that formation, and completes a waiting tutorial action. The
    /// template itself is hidden afterwards.
    /// </summary>
    void DrawFormationOptions()
    {
        GameObject formationsPanel = tacticsScreen.transform.Find("FormationOptions").gameObject;
        GameObject formationContent = formationsPanel.transform.Find("FormationContent/ScrollView/FormationPanel/FormationBox").gameObject;
        int formationID = Game.instance.ManagedClub[Game.instance.g_currUser].FormationID;

        if (formationContent.transform.parent.childCount == 1)
        {
            for (int i = 0; i < FormationData.g_formations.Length; i++)
            {
                if (FormationData.g_formations[i].Length > 0)
                {
                    // A per-iteration copy, because a for loop shares one variable across
                    // iterations and the listener would otherwise see its final value.
                    int formationId = i;
                    GameObject boxClone = Instantiate(formationContent);
                    boxClone.transform.SetParent(formationContent.transform.parent);
                    boxClone.transform.localScale = formationContent.transform.localScale;
                    boxClone.name = "Formation " + i;
                    boxClone.transform.Find("FormationTitle").GetComponentInChildren<Text>().text = FormationData.GetName(i);

                    // The listener fires on both on and off changes, and calls DrawFormation with
                    // this box's formation each time.
                    boxClone.GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool value)
                    {
                        if (value)
                        {
                            boxClone.GetComponent<Image>().color = Helpers.HexToColour("4CB439FF");
                        }
                        else
                        {
                            boxClone.GetComponent<Image>().color = Helpers.HexToColour("323232FF");
                        }

                        DrawFormation(formationId);

                        if (Game.instance.tutorial.IsWaitingForAction())
                        {
                            Game.instance.tutorial.CompleteAction();
                        }
                    });

                    if (formationId == formationID)
                    {
                        // A Toggle raises onValueChanged when isOn changes, so switching on the
                        // current formation's box here also runs its listener.
                        boxClone.GetComponent<Toggle>().isOn = true;
                    }
                    boxClone.SetActive(true);
                }
            }
        }

        formationContent.SetActive(false);
    }

    /// <summary>
    /// Each call flips between showing and hiding the direction toggles on pitch cards, and blocks
    /// dragging while they are shown. Each toggle gets a fresh listener bound to its slot and to
    /// instruction number child index + 1. When hiding, only unselected toggles disappear, so
    /// chosen directions stay visible.
    /// </summary>
    void ShowPlayerInstructions()
    {
        plyInstShown = !plyInstShown;
        canDrag = !plyInstShown;

        GameObject tacticPitch = tacticsScreen.transform.Find("TacticPitch/Formation").gameObject;
        for (int i = 0; i < tacticPitch.transform.childCount; i++)
        {
            Transform directions = tacticPitch.transform.GetChild(i).transform.Find("Directions");
            if (directions != null)
            {
                // Copies keep each listener tied to its own slot and instruction rather than the
                // loop variables.
                int lineupIx = i;

                for (int j = 0; j < directions.transform.childCount; j++)
                {
                    Transform child = directions.transform.GetChild(j);
                    int instruction = j + 1;

                    child.GetComponent<Toggle>().onValueChanged.RemoveAllListeners();

                    child.GetComponent<Toggle>().onValueChanged.AddListener((value) =>
                    {
                        SetInstructions(value, child.gameObject, instruction, lineupIx);
                    });

                    child.GetComponent<Toggle>().enabled = plyInstShown;

                    if (!child.GetComponent<Toggle>().isOn)
                    {
                        child.gameObject.SetActive(plyInstShown);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stores the instruction number for the slot in PlyrInst when the toggle turns on, and 0 when
    /// it turns off, tinting the toggle to match.
    /// </summary>
    void SetInstructions(bool value, GameObject playerInstrGO, int instruction, int lineupIx)
    {
        if (value)
        {
            playerInstrGO.transform.GetComponent<Image>().color = instrColour;
            Game.instance.ManagedClub[Game.instance.g_currUser].PlyrInst[lineupIx] = instruction;
        }
        else
        {
            playerInstrGO.transform.GetComponent<Image>().color = noInstrColour;
            Game.instance.ManagedClub[Game.instance.g_currUser].PlyrInst[lineupIx] = 0;
        }
    }

    /// <summary>
    /// Instruction 1 shows and selects Up and hides Down; 2 does the opposite. Any other value
    /// leaves both toggles unchanged.
    /// </summary>
    void FillDirectionIndicators(int instruction, GameObject playerDirections)
    {
        if (instruction == 1)
        {
            playerDirections.transform.Find("Up").gameObject.SetActive(true);
            playerDirections.transform.Find("Down").gameObject.SetActive(false);
            playerDirections.transform.Find("Up").GetComponent<Toggle>().isOn = true;

        }else if(instruction == 2)
        {
            playerDirections.transform.Find("Up").gameObject.SetActive(false);
            playerDirections.transform.Find("Down").gameObject.SetActive(true);
            playerDirections.transform.Find("Down").GetComponent<Toggle>().isOn = true;
        }
    }

    /// <summary>
    /// Copies the club's six team-instruction keys, shows their translated names, and wires left
    /// and right buttons that cycle each key and write it back. Left wraps on reaching 0 to the
    /// last key, and right wraps past Count to the first key. For example, with keys 1–3, left from
    /// 1 gives 3, and right from 3 gives 1.
    /// </summary>
    void DrawTeamInstructions()
    {
        GameObject content = tacticsScreen.transform.Find("TeamInstructions/Content/TeamInstrPanel").gameObject;
        GameObject tacklingOption = content.transform.Find("TacklingStyle").gameObject;
        GameObject passingOption = content.transform.Find("PassingStyle").gameObject;
        GameObject tempoOption = content.transform.Find("Tempo").gameObject;
        GameObject mentalityOption = content.transform.Find("Mentality").gameObject;
        GameObject attackingOption = content.transform.Find("Attacking Style").gameObject;
        GameObject pressingOption = content.transform.Find("Pressing").gameObject;

        currTacklingStyle = Game.instance.ManagedClub[Game.instance.g_currUser].TacklingStyle;
        currPassingStyle = Game.instance.ManagedClub[Game.instance.g_currUser].PassingStyleID;
        currTempoStyle = Game.instance.ManagedClub[Game.instance.g_currUser].TempoID;
        currMentalityStyle = Game.instance.ManagedClub[Game.instance.g_currUser].Mentality;
        currAttStyle = Game.instance.ManagedClub[Game.instance.g_currUser].AttackingStyle;
        currPressingStyle = Game.instance.ManagedClub[Game.instance.g_currUser].PressingID;

        tacklingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tacklingStyles[currTacklingStyle]);
        passingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.passingStyles[currPassingStyle]);
        tempoOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tempoStyle[currTempoStyle]);
        mentalityOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.mentalityStyle[currMentalityStyle]);
        attackingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.attackingStyle[currAttStyle]);
        pressingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.pressingStyle[currPressingStyle]);

        #region tacklingStyle
        // Each button's listeners are cleared before adding, so redrawing the screen keeps one
        // handler per button.
        tacklingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        tacklingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currTacklingStyle--;

            if (currTacklingStyle == 0)
            {
                currTacklingStyle = Tactics.tacklingStyles.Last().Key;
            }

            tacklingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tacklingStyles[currTacklingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].TacklingStyle = currTacklingStyle;
        });

        tacklingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        tacklingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currTacklingStyle++;

            if (currTacklingStyle > Tactics.tacklingStyles.Count)
            {
                currTacklingStyle = Tactics.tacklingStyles.First().Key;
            }

            tacklingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tacklingStyles[currTacklingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].TacklingStyle = currTacklingStyle;
        });
        #endregion

        #region PassingStyle
        passingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        passingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currPassingStyle--;

            if (currPassingStyle == 0)
            {
                currPassingStyle = Tactics.passingStyles.Last().Key;
            }

            passingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.passingStyles[currPassingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].PassingStyleID = currPassingStyle;
        });

        passingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        passingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currPassingStyle++;

            if (currPassingStyle > Tactics.passingStyles.Count)
            {
                currPassingStyle = Tactics.passingStyles.First().Key;
            }

            passingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.passingStyles[currPassingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].PassingStyleID = currPassingStyle;
        });
        #endregion

        #region TempoStyle
        tempoOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        tempoOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currTempoStyle--;

            if (currTempoStyle == 0)
            {
                currTempoStyle = Tactics.tempoStyle.Last().Key;
            }

            tempoOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tempoStyle[currTempoStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].TempoID = currTempoStyle;
        });

        tempoOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        tempoOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currTempoStyle++;

            if (currTempoStyle > Tactics.tempoStyle.Count)
            {
                currTempoStyle = Tactics.tempoStyle.First().Key;
            }

            tempoOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.tempoStyle[currTempoStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].TempoID = currTempoStyle;
        });
        #endregion

        #region MentalityStyle
        mentalityOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        mentalityOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currMentalityStyle--;

            if (currMentalityStyle == 0)
            {
                currMentalityStyle = Tactics.mentalityStyle.Last().Key;
            }

            mentalityOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.mentalityStyle[currMentalityStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].Mentality = currMentalityStyle;
        });

        mentalityOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        mentalityOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currMentalityStyle++;

            if (currMentalityStyle > Tactics.mentalityStyle.Count)
            {
                currMentalityStyle = Tactics.mentalityStyle.First().Key;
            }

            mentalityOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.mentalityStyle[currMentalityStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].Mentality = currMentalityStyle;
        });
        #endregion

        #region AttackingStyle
        attackingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        attackingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currAttStyle--;

            if (currAttStyle == 0)
            {
                currAttStyle = Tactics.attackingStyle.Last().Key;
            }

            attackingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.attackingStyle[currAttStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].AttackingStyle = currAttStyle;
        });

        attackingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        attackingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currAttStyle++;

            if (currAttStyle > Tactics.attackingStyle.Count)
            {
                currAttStyle = Tactics.attackingStyle.First().Key;
            }

            attackingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.attackingStyle[currAttStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].AttackingStyle = currAttStyle;
        });
        #endregion

        #region Pressing
        pressingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        pressingOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currPressingStyle--;

            if (currPressingStyle == 0)
            {
                currPressingStyle = Tactics.pressingStyle.Last().Key;
            }

            pressingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.pressingStyle[currPressingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].PressingID = currPressingStyle;
        });

        pressingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.RemoveAllListeners();
        pressingOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            currPressingStyle++;

            if (currPressingStyle > Tactics.pressingStyle.Count)
            {
                currPressingStyle = Tactics.pressingStyle.First().Key;
            }

            pressingOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Translation.GetText(Tactics.pressingStyle[currPressingStyle]);

            Game.instance.ManagedClub[Game.instance.g_currUser].PressingID = currPressingStyle;
        });
        #endregion
    }

    /// <summary>
    /// Clears every button listener under the panel and finds each role holder's slot in lineup.
    /// When a holder is not in lineup, it falls back to slot 0 for captain, the last lineup slot
    /// for penalties, and slot 6 for free kicks, corners and playmaker. It then shows the names and
    /// wires buttons that step the slot and store both ID and index on the club.
    /// </summary>
    void DrawPlayerInstructions()
    {
        GameObject content = tacticsScreen.transform.Find("PlayerInstructions/Content").gameObject;
        GameObject captainOption = content.transform.Find("Captain").gameObject;
        GameObject penatlyOption = content.transform.Find("PenaltyTaker").gameObject;
        GameObject freeKickOption = content.transform.Find("FreeKicks").gameObject;
        GameObject cornerOption = content.transform.Find("CornerTaker").gameObject;
        GameObject playMakerOption = content.transform.Find("playmaker").gameObject;

        foreach (Transform child in content.transform)
        {
            List<Button> buttons = child.GetComponentsInChildren<Button>().ToList();
            buttons.ForEach(i => i.onClick.RemoveAllListeners());
        }

        int captain = Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID;
        int penaltyTaker = Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID;
        int freeKickTaker = Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID;
        int cornerTaker = Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID;
        int playMaker = Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID;
        List<int> currentLinep = lineup.ToList();

        // IndexOf searches the whole lineup, bench included, so a holder on the bench gets an
        // index above 10.
        capIndex = currentLinep.IndexOf(captain);
        penaltyIndex = currentLinep.IndexOf(penaltyTaker);
        freeKickIndex = currentLinep.IndexOf(freeKickTaker);
        cornerTakerIndex = currentLinep.IndexOf(cornerTaker);
        playMakerIndex = currentLinep.IndexOf(playMaker);

        if (capIndex == -1)
        {
            capIndex = 0;
            captain = currentLinep[capIndex];
        }

        if (penaltyIndex == -1)
        {
            penaltyIndex = currentLinep.Count - 1;
            penaltyTaker = currentLinep[penaltyIndex];
        }

        if (freeKickIndex == -1)
        {
            freeKickIndex = 6;
            freeKickTaker = currentLinep[freeKickIndex];
        }

        if (cornerTakerIndex == -1)
        {
            cornerTakerIndex = 6;
            cornerTaker = currentLinep[cornerTakerIndex];
        }

        if (playMakerIndex == -1)
        {
            playMakerIndex = 6;
            playMaker = currentLinep[playMakerIndex];
        }

        captainOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Player.GetName(captain);
        penatlyOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Player.GetName(penaltyTaker);
        freeKickOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Player.GetName(freeKickTaker);
        cornerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Player.GetName(cornerTaker);
        playMakerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = Player.GetName(playMaker);

        #region Captain
        // Captain steps through slots 0–10. The other roles pass startIndex 1, so slot 0 is never
        // offered to them.
        captainOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            capIndex--;

            captainOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref capIndex);
            Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID = lineup[capIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].Captain = capIndex;
        });

        captainOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            capIndex++;

            captainOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref capIndex);
            Game.instance.ManagedClub[Game.instance.g_currUser].CaptainID = lineup[capIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].Captain = capIndex;
        });
        #endregion

        #region PenaltyTaker
        penatlyOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            penaltyIndex--;

            penatlyOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref penaltyIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID = lineup[penaltyIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker = penaltyIndex;
        });

        penatlyOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            penaltyIndex++;

            penatlyOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref penaltyIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTakerID = lineup[penaltyIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].PenaltyTaker = penaltyIndex;
        });
        #endregion

        #region FreeKicks
        freeKickOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            freeKickIndex--;

            freeKickOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref freeKickIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID = lineup[freeKickIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker = freeKickIndex;
        });

        freeKickOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            freeKickIndex++;

            freeKickOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref freeKickIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTakerID = lineup[freeKickIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].DeadballTaker = freeKickIndex;
        });
        #endregion

        #region CornerTaker
        cornerOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            cornerTakerIndex--;

            cornerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref cornerTakerIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID = lineup[cornerTakerIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker = cornerTakerIndex;
        });

        cornerOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            cornerTakerIndex++;

            cornerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref cornerTakerIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTakerID = lineup[cornerTakerIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].CornerTaker = cornerTakerIndex;
        });
        #endregion

        #region Playmaker
        playMakerOption.transform.Find("LeftBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            playMakerIndex--;

            playMakerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref playMakerIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID = lineup[playMakerIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker = playMakerIndex;
        });

        playMakerOption.transform.Find("RightBtn").GetComponent<Button>().onClick.AddListener(() =>
        {
            playMakerIndex++;

            playMakerOption.transform.Find("Options/OptionsText").GetComponent<Text>().text = ChangePlayerInstruction(ref playMakerIndex, 1);
            Game.instance.ManagedClub[Game.instance.g_currUser].PlaymakerID = lineup[playMakerIndex];
            Game.instance.ManagedClub[Game.instance.g_currUser].Playmaker = playMakerIndex;
        });
        #endregion
    }

    /// <summary>
    /// Wraps an index below startIndex to 10, and one above 10 back to startIndex, then returns
    /// that slot's player name. For example, with startIndex 1, index 0 becomes 10 and index 11
    /// becomes 1. For the captain, -1 becomes 10.
    /// </summary>
    string ChangePlayerInstruction(ref int playerIndex, int startIndex = 0)
    {

        if (playerIndex < startIndex)
        {
            playerIndex = 10;
        }
        else if (playerIndex > 10)
        {
            playerIndex = startIndex;
        }

        return Player.GetName(lineup[playerIndex]);
    }

    /// <summary>
    /// Morale of 2 or less (negative values included) gives very low; 3–4 low; 5–6 average; 7–8
    /// good; anything above 8 very good.
    /// </summary>
    Sprite GetMoralSprite(int morale)
    {
        if(morale <= 2)
        {
            return veryLowMorale;
        }
        else if (morale > 2 && morale <= 4)
        {
            return lowMorale;
        }
        else if (morale > 4 && morale <= 6)
        {
            return averageMorale;
        }
        else if (morale > 6 && morale <= 8)
        {
            return goodMorale;
        }

        return veryGoodMorale;
    }

    /// <summary>
    /// Checks suspension against the competition of the club's next fixture. Without a next
    /// fixture, no one counts as suspended. The fixture is looked up again for every card drawn.
    /// </summary>
    bool IsPlayerSuspended(int playerID)
    {
        Game.NextFixtureInfo fixtureInfo = Game.instance.GetNextFixture(Game.instance.ManagedClub[Game.instance.g_currUser].ClubID);
        if (fixtureInfo != null)
        {
            Fixture nextFixture = fixtureInfo.fixture;
            return Player.IsSuspended(playerID, Player.GetAssociationID(playerID), nextFixture.competitiontype, nextFixture.competitionid);
        }
        else
        {
            return false;
        }

    }
}
