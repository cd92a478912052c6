/*
 * Holds hard-coded fixture data in the shapes of the XML load and save types nested below.
 * testAttributes maps integer ids to attribute sets, and testAttrPlayers lists those ids per side
 * under the keys "home" and "away". Each list starts with a 0, which has no testAttributes entry,
 * followed by ids 101–111, 3 and 1. fixtureInfo holds one complete fixture: pitch data, an
 * entrance point, and two teams, each with its own SePlayerInfo array. Every field has an instance
 * initializer and there are no methods, so each new SeFixtureInfo builds its own dictionaries and
 * objects.
 */
using System.Collections.Generic;


// types of data used for the xml load and save
public class SeFixtureInfo
{
    // fast-access saved participant attributes
    public Dictionary<int, SePlayerInfo> testAttributes = new Dictionary<int, SePlayerInfo>()
    {
        {
            1, new SePlayerInfo {
                aerialAbility = 0.7155418f,
                aggression = 0.585662f,
                commandOfArea = 0.7155418f,
                composure = 0.649519f,
                concentration = 0.7155418f,
                distribution = 0.7155418f,
                fitness = 100f,
                foot = "r",
                handling = 0.7155418f,
                height = 1.91f,
                leadership = 0.585662f,
                oneOnOnes = 0.7155418f,
                pace = 0.464758f,
                positioning = 0.7155418f,
                rating = 89,
                savingPenalties = 0.7155418f,
                shotStopping = 0.85381496f,
                strength = 0.585662f,
                weight = 84f
            }
        },
        {
            2, new SePlayerInfo {
                aerialAbility = 0.92594546f,
                aggression = 0.92594546f,
                composure = 1f,
                concentration = 0.92594546f,
                control = 0.85381496f,
                corners = 0.30186918f,
                creativity = 0.30186918f,
                crossing = 0.40789092f,
                dribbling = 0.30186918f,
                finishing = 0.30186918f,
                fitness = 100f,
                flair = 0.30186918f,
                foot = "r",
                freekicks = 0.35355338f,
                height = 1.91f,
                leadership = 0.7155418f,
                longPassing = 0.585662f,
                longshots = 0.40789092f,
                marking = 1f,
                movement = 0.30186918f,
                pace = 0.7836613f,
                passing = 0.7155418f,
                penalties = 0.35355338f,
                positioning = 1f,
                rating = 92,
                stamina = 0.7836613f,
                strength = 0.7836613f,
                tackling = 0.92594546f,
                weight = 85f,
                workrate = 0.7836613f
            }
        },
        {
            3, new SePlayerInfo {
                aerialAbility = 0.35355338f,
                aggression = 0.7836613f,
                composure = 0.7836613f,
                concentration = 0.7836613f,
                control = 1f,
                corners = 0.40789092f,
                creativity = 0.7836613f,
                crossing = 0.7155418f,
                dribbling = 1f,
                finishing = 0.40789092f,
                fitness = 100f,
                flair = 0.30186918f,
                foot = "l",
                freekicks = 0.464758f,
                height = 1.72f,
                leadership = 0.7155418f,
                longPassing = 0.649519f,
                longshots = 0.5240468f,
                marking = 0.85381496f,
                movement = 1f,
                pace = 0.7836613f,
                passing = 0.7836613f,
                penalties = 0.464758f,
                positioning = 0.85381496f,
                rating = 93,
                stamina = 0.7836613f,
                strength = 0.7836613f,
                tackling = 1f,
                weight = 73f,
                workrate = 0.92594546f
            }
        },
        {
            4, new SePlayerInfo {
                aerialAbility = 1f,
                aggression = 1f,
                composure = 0.92594546f,
                concentration = 1f,
                control = 0.92594546f,
                corners = 0.35355338f,
                creativity = 0.30186918f,
                crossing = 0.464758f,
                dribbling = 0.35355338f,
                finishing = 0.35355338f,
                fitness = 100f,
                flair = 0.30186918f,
                foot = "r",
                freekicks = 0.40789092f,
                height = 1.83f,
                leadership = 0.85381496f,
                longPassing = 0.7155418f,
                longshots = 0.464758f,
                marking = 1f,
                movement = 0.35355338f,
                pace = 0.85381496f,
                passing = 0.92594546f,
                penalties = 0.40789092f,
                positioning = 1f,
                rating = 96,
                stamina = 1f,
                strength = 0.85381496f,
                tackling = 1f,
                weight = 81f,
                workrate = 0.85381496f
            }
        },
        {
            5, new SePlayerInfo {
                aerialAbility = 0.92594546f,
                aggression = 0.92594546f,
                composure = 0.7836613f,
                concentration = 0.92594546f,
                control = 0.7836613f,
                corners = 0.30186918f,
                creativity = 0.30186918f,
                crossing = 0.40789092f,
                dribbling = 0.30186918f,
                finishing = 0.30186918f,
                fitness = 95f,
                flair = 0.30186918f,
                foot = "r",
                freekicks = 0.35355338f,
                height = 1.87f,
                leadership = 0.7836613f,
                longPassing = 0.585662f,
                longshots = 0.40789092f,
                marking = 1f,
                movement = 0.30186918f,
                pace = 0.7155418f,
                passing = 0.7155418f,
                penalties = 0.35355338f,
                positioning = 0.85381496f,
                rating = 92,
                stamina = 0.7836613f,
                strength = 0.7836613f,
                tackling = 1f,
                weight = 81f,
                workrate = 0.85381496f
            }
        },
        {
            6, new SePlayerInfo {
                aerialAbility = 0.5240468f,
                aggression = 0.5240468f,
                composure = 1f,
                concentration = 0.585662f,
                control = 1f,
                corners = 0.7155418f,
                creativity = 1f,
                crossing = 0.85381496f,
                dribbling = 0.92594546f,
                finishing = 0.85381496f,
                fitness = 100f,
                flair = 0.85381496f,
                foot = "b",
                freekicks = 0.7155418f,
                height = 1.75f,
                leadership = 0.7836613f,
                longPassing = 1f,
                longshots = 1f,
                marking = 0.7155418f,
                movement = 1f,
                pace = 0.464758f,
                passing = 1f,
                penalties = 0.585662f,
                positioning = 1f,
                rating = 96,
                stamina = 0.85381496f,
                strength = 0.5240468f,
                tackling = 0.7155418f,
                weight = 67f,
                workrate = 0.85381496f
            }
        },
        {
            7, new SePlayerInfo {
                aerialAbility = 0.35355338f,
                aggression = 0.35355338f,
                composure = 0.85381496f,
                concentration = 0.35355338f,
                control = 0.92594546f,
                corners = 0.85381496f,
                creativity = 0.7836613f,
                crossing = 1f,
                dribbling = 1f,
                finishing = 0.85381496f,
                fitness = 94f,
                flair = 0.7836613f,
                foot = "l",
                freekicks = 0.7836613f,
                height = 1.83f,
                leadership = 0.7155418f,
                longPassing = 0.7836613f,
                longshots = 1f,
                marking = 0.464758f,
                movement = 0.92594546f,
                pace = 0.92594546f,
                passing = 0.7836613f,
                penalties = 0.585662f,
                positioning = 0.464758f,
                rating = 94,
                stamina = 0.92594546f,
                strength = 0.7836613f,
                tackling = 0.464758f,
                weight = 74f,
                workrate = 0.649519f
            }
        },
        {
            8, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.464758f,
                composure = 1f,
                concentration = 0.585662f,
                control = 1f,
                corners = 0.649519f,
                creativity = 0.92594546f,
                crossing = 0.85381496f,
                dribbling = 0.7836613f,
                finishing = 0.85381496f,
                fitness = 100f,
                flair = 0.585662f,
                foot = "b",
                freekicks = 0.7836613f,
                height = 1.82f,
                leadership = 0.7155418f,
                longPassing = 1f,
                longshots = 1f,
                marking = 0.649519f,
                movement = 0.92594546f,
                pace = 0.464758f,
                passing = 1f,
                penalties = 0.585662f,
                positioning = 0.92594546f,
                rating = 94,
                stamina = 0.7836613f,
                strength = 0.7836613f,
                tackling = 0.649519f,
                weight = 78f,
                workrate = 0.7836613f
            }
        },
        {
            9, new SePlayerInfo {
                aerialAbility = 1f,
                aggression = 0.40789092f,
                composure = 1f,
                concentration = 0.40789092f,
                control = 1f,
                corners = 0.7836613f,
                creativity = 0.92594546f,
                crossing = 0.92594546f,
                dribbling = 1f,
                finishing = 1f,
                fitness = 99f,
                flair = 1f,
                foot = "b",
                freekicks = 1f,
                height = 1.85f,
                leadership = 0.92594546f,
                longPassing = 0.649519f,
                longshots = 1f,
                marking = 0.2070628f,
                movement = 1f,
                pace = 1f,
                passing = 0.92594546f,
                penalties = 1f,
                positioning = 0.2070628f,
                rating = 99,
                stamina = 0.92594546f,
                strength = 0.92594546f,
                tackling = 0.2070628f,
                weight = 80f,
                workrate = 0.7836613f
            }
        },
        {
            10, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.35355338f,
                composure = 1f,
                concentration = 0.464758f,
                control = 1f,
                corners = 0.649519f,
                creativity = 0.92594546f,
                crossing = 0.85381496f,
                dribbling = 1f,
                finishing = 0.85381496f,
                fitness = 96f,
                flair = 0.92594546f,
                foot = "r",
                freekicks = 0.7836613f,
                height = 1.76f,
                leadership = 0.7155418f,
                longPassing = 1f,
                longshots = 1f,
                marking = 0.464758f,
                movement = 1f,
                pace = 0.7836613f,
                passing = 1f,
                penalties = 0.585662f,
                positioning = 0.7836613f,
                rating = 94,
                stamina = 0.585662f,
                strength = 0.464758f,
                tackling = 0.464758f,
                weight = 74f,
                workrate = 0.585662f
            }
        },
        {
            11, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.35355338f,
                composure = 0.85381496f,
                concentration = 0.464758f,
                control = 1f,
                corners = 0.649519f,
                creativity = 0.92594546f,
                crossing = 1f,
                dribbling = 1f,
                finishing = 0.7836613f,
                fitness = 100f,
                flair = 0.92594546f,
                foot = "l",
                freekicks = 0.92594546f,
                height = 1.8f,
                leadership = 0.7155418f,
                longPassing = 0.85381496f,
                longshots = 0.92594546f,
                marking = 0.40789092f,
                movement = 0.92594546f,
                pace = 0.7836613f,
                passing = 0.92594546f,
                penalties = 0.585662f,
                positioning = 0.7155418f,
                rating = 93,
                stamina = 0.585662f,
                strength = 0.464758f,
                tackling = 0.40789092f,
                weight = 75f,
                workrate = 0.585662f
            }
        },
        {
            101, new SePlayerInfo {
                aerialAbility = 0.649519f,
                aggression = 0.5240468f,
                commandOfArea = 0.585662f,
                composure = 0.464758f,
                concentration = 0.649519f,
                distribution = 0.585662f,
                fitness = 100f,
                foot = "r",
                handling = 0.585662f,
                height = 1.83f,
                leadership = 0.5240468f,
                oneOnOnes = 0.585662f,
                pace = 0.35355338f,
                positioning = 0.585662f,
                rating = 84,
                savingPenalties = 0.585662f,
                shotStopping = 0.585662f,
                strength = 0.5240468f,
                weight = 75f
            }
        },
        {
            102, new SePlayerInfo {
                aerialAbility = 0.7155418f,
                aggression = 0.585662f,
                composure = 0.464758f,
                concentration = 0.5240468f,
                control = 0.464758f,
                corners = 0.40789092f,
                creativity = 0.40789092f,
                crossing = 0.40789092f,
                dribbling = 0.40789092f,
                finishing = 0.464758f,
                fitness = 100f,
                flair = 0.40789092f,
                foot = "r",
                freekicks = 0.464758f,
                height = 1.75f,
                leadership = 0.5240468f,
                longPassing = 0.464758f,
                longshots = 0.464758f,
                marking = 0.40789092f,
                movement = 0.464758f,
                pace = 0.464758f,
                passing = 0.5240468f,
                penalties = 0.40789092f,
                positioning = 0.464758f,
                rating = 83,
                stamina = 0.7155418f,
                strength = 0.40789092f,
                tackling = 0.649519f,
                weight = 77f,
                workrate = 0.649519f
            }
        },
        {
            103, new SePlayerInfo {
                aerialAbility = 0.585662f,
                aggression = 0.7155418f,
                composure = 0.464758f,
                concentration = 0.7155418f,
                control = 0.464758f,
                corners = 0.2070628f,
                creativity = 0.125f,
                crossing = 0.2529822f,
                dribbling = 0.2070628f,
                finishing = 0.2070628f,
                fitness = 97f,
                flair = 0.125f,
                foot = "l",
                freekicks = 0.16431677f,
                height = 1.85f,
                leadership = 0.7155418f,
                longPassing = 0.35355338f,
                longshots = 0.2529822f,
                marking = 0.5240468f,
                movement = 0.2070628f,
                pace = 0.30186918f,
                passing = 0.40789092f,
                penalties = 0.16431677f,
                positioning = 0.5240468f,
                rating = 82,
                stamina = 0.464758f,
                strength = 0.5240468f,
                tackling = 0.5240468f,
                weight = 76f,
                workrate = 0.40789092f
            }
        },
        {
            104, new SePlayerInfo {
                aerialAbility = 0.585662f,
                aggression = 0.649519f,
                composure = 0.464758f,
                concentration = 0.7155418f,
                control = 0.464758f,
                corners = 0.2070628f,
                creativity = 0.2070628f,
                crossing = 0.2529822f,
                dribbling = 0.2070628f,
                finishing = 0.2070628f,
                fitness = 99f,
                flair = 0.16431677f,
                foot = "r",
                freekicks = 0.2070628f,
                height = 1.93f,
                leadership = 0.5240468f,
                longPassing = 0.40789092f,
                longshots = 0.2529822f,
                marking = 0.5240468f,
                movement = 0.2529822f,
                pace = 0.35355338f,
                passing = 0.464758f,
                penalties = 0.2070628f,
                positioning = 0.5240468f,
                rating = 83,
                stamina = 0.5240468f,
                strength = 0.5240468f,
                tackling = 0.5240468f,
                weight = 81f,
                workrate = 0.464758f
            }
        },
        {
            105, new SePlayerInfo {
                aerialAbility = 0.585662f,
                aggression = 0.649519f,
                composure = 0.464758f,
                concentration = 0.7155418f,
                control = 0.464758f,
                corners = 0.2070628f,
                creativity = 0.2070628f,
                crossing = 0.2529822f,
                dribbling = 0.2070628f,
                finishing = 0.2070628f,
                fitness = 100f,
                flair = 0.16431677f,
                foot = "r",
                freekicks = 0.2070628f,
                height = 1.91f,
                leadership = 0.5240468f,
                longPassing = 0.40789092f,
                longshots = 0.2529822f,
                marking = 0.5240468f,
                movement = 0.2529822f,
                pace = 0.35355338f,
                passing = 0.464758f,
                penalties = 0.2070628f,
                positioning = 0.5240468f,
                rating = 83,
                stamina = 0.5240468f,
                strength = 0.5240468f,
                tackling = 0.5240468f,
                weight = 89f,
                workrate = 0.464758f
            }
        },
        {
            106, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.649519f,
                composure = 0.649519f,
                concentration = 0.5240468f,
                control = 0.585662f,
                corners = 0.464758f,
                creativity = 0.5240468f,
                crossing = 0.585662f,
                dribbling = 0.7836613f,
                finishing = 0.649519f,
                fitness = 97f,
                flair = 0.464758f,
                foot = "r",
                freekicks = 0.649519f,
                height = 1.83f,
                leadership = 0.5240468f,
                longPassing = 0.585662f,
                longshots = 0.7836613f,
                marking = 0.464758f,
                movement = 0.649519f,
                pace = 0.5240468f,
                passing = 0.649519f,
                penalties = 0.464758f,
                positioning = 0.585662f,
                rating = 87,
                stamina = 0.85381496f,
                strength = 0.7155418f,
                tackling = 0.585662f,
                weight = 80f,
                workrate = 0.7155418f
            }
        },
        {
            107, new SePlayerInfo {
                aerialAbility = 0.2070628f,
                aggression = 0.585662f,
                composure = 0.464758f,
                concentration = 0.585662f,
                control = 0.464758f,
                corners = 0.2529822f,
                creativity = 0.35355338f,
                crossing = 0.5240468f,
                dribbling = 0.40789092f,
                finishing = 0.30186918f,
                fitness = 100f,
                flair = 0.16431677f,
                foot = "r",
                freekicks = 0.35355338f,
                height = 1.8f,
                leadership = 0.5240468f,
                longPassing = 0.40789092f,
                longshots = 0.35355338f,
                marking = 0.40789092f,
                movement = 0.40789092f,
                pace = 0.464758f,
                passing = 0.40789092f,
                penalties = 0.35355338f,
                positioning = 0.40789092f,
                rating = 82,
                stamina = 0.649519f,
                strength = 0.40789092f,
                tackling = 0.40789092f,
                weight = 83f,
                workrate = 0.649519f
            }
        },
        {
            108, new SePlayerInfo {
                aerialAbility = 0.40789092f,
                aggression = 0.649519f,
                composure = 0.464758f,
                concentration = 0.5240468f,
                control = 0.464758f,
                corners = 0.40789092f,
                creativity = 0.464758f,
                crossing = 0.464758f,
                dribbling = 0.464758f,
                finishing = 0.464758f,
                fitness = 95f,
                flair = 0.40789092f,
                foot = "r",
                freekicks = 0.464758f,
                height = 1.79f,
                leadership = 0.585662f,
                longPassing = 0.464758f,
                longshots = 0.5240468f,
                marking = 0.40789092f,
                movement = 0.5240468f,
                pace = 0.464758f,
                passing = 0.5240468f,
                penalties = 0.40789092f,
                positioning = 0.464758f,
                rating = 83,
                stamina = 0.7155418f,
                strength = 0.5240468f,
                tackling = 0.464758f,
                weight = 76f,
                workrate = 0.649519f
            }
        },
        {
            109, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.585662f,
                composure = 0.5240468f,
                concentration = 0.5240468f,
                control = 0.5240468f,
                corners = 0.40789092f,
                creativity = 0.2529822f,
                crossing = 0.30186918f,
                dribbling = 0.35355338f,
                finishing = 0.5240468f,
                fitness = 100f,
                flair = 0.35355338f,
                foot = "r",
                freekicks = 0.35355338f,
                height = 1.85f,
                leadership = 0.40789092f,
                longPassing = 0.2529822f,
                longshots = 0.40789092f,
                marking = 0.08944272f,
                movement = 0.5240468f,
                pace = 0.5240468f,
                passing = 0.35355338f,
                penalties = 0.5240468f,
                positioning = 0.08944272f,
                rating = 82,
                stamina = 0.5240468f,
                strength = 0.40789092f,
                tackling = 0.08944272f,
                weight = 72f,
                workrate = 0.5240468f
            }
        },
        {
            110, new SePlayerInfo {
                aerialAbility = 0.464758f,
                aggression = 0.585662f,
                composure = 0.464758f,
                concentration = 0.40789092f,
                control = 0.464758f,
                corners = 0.35355338f,
                creativity = 0.35355338f,
                crossing = 0.40789092f,
                dribbling = 0.40789092f,
                finishing = 0.5240468f,
                fitness = 100f,
                flair = 0.35355338f,
                foot = "r",
                freekicks = 0.40789092f,
                height = 1.7f,
                leadership = 0.40789092f,
                longPassing = 0.35355338f,
                longshots = 0.40789092f,
                marking = 0.08944272f,
                movement = 0.5240468f,
                pace = 0.5240468f,
                passing = 0.40789092f,
                penalties = 0.40789092f,
                positioning = 0.08944272f,
                rating = 82,
                stamina = 0.5240468f,
                strength = 0.5240468f,
                tackling = 0.08944272f,
                weight = 65f,
                workrate = 0.7155418f
            }
        },
        {
            111, new SePlayerInfo {
                aerialAbility = 0.2070628f,
                aggression = 0.585662f,
                composure = 0.464758f,
                concentration = 0.585662f,
                control = 0.464758f,
                corners = 0.2529822f,
                creativity = 0.35355338f,
                crossing = 0.5240468f,
                dribbling = 0.40789092f,
                finishing = 0.30186918f,
                fitness = 98f,
                flair = 0.16431677f,
                foot = "l",
                freekicks = 0.35355338f,
                height = 1.81f,
                leadership = 0.40789092f,
                longPassing = 0.40789092f,
                longshots = 0.35355338f,
                marking = 0.40789092f,
                movement = 0.40789092f,
                pace = 0.585662f,
                passing = 0.40789092f,
                penalties = 0.35355338f,
                positioning = 0.40789092f,
                rating = 82,
                stamina = 0.7155418f,
                strength = 0.40789092f,
                tackling = 0.40789092f,
                weight = 78f,
                workrate = 0.7155418f
            }
        },
        { 201, new SePlayerInfo {
            aggression = 0.40789092f,
            composure = 0.16431677f,
            concentration = 0.464758f,
            pace = 0.2070628f,
            strength = 0.40789092f,
            aerialAbility = 0.40789092f,
            leadership = 0.2529822f,
            commandOfArea = 0.16431677f,
            distribution = 0.30186918f,
            handling = 0.16431677f,
            oneOnOnes = 0.16431677f,
            shotStopping = 0.16431677f,
            positioning = 0.16431677f,
            savingPenalties = 0.16431677f,
            height = 1.82f,
            weight = 69f,
            foot = "r",
            rating = 69,
            fitness = 100f
        } },

        { 202, new SePlayerInfo {
            aggression = 0.585662f,
            composure = 0.2070628f,
            concentration = 0.585662f,
            pace = 0.40789092f,
            strength = 0.2529822f,
            aerialAbility = 0.08944272f,
            flair = 0.031622775f,
            leadership = 0.2529822f,
            marking = 0.2070628f,
            tackling = 0.2070628f,
            positioning = 0.2070628f,
            creativity = 0.05809475f,
            movement = 0.16431677f,
            finishing = 0.125f,
            dribbling = 0.125f,
            longshots = 0.125f,
            crossing = 0.16431677f,
            control = 0.2070628f,
            longPassing = 0.16431677f,
            passing = 0.16431677f,
            corners = 0.125f,
            freekicks = 0.125f,
            penalties = 0.125f,
            stamina = 0.464758f,
            workrate = 0.585662f,
            height = 1.73f,
            weight = 65f,
            foot = "r",
            rating = 71,
            fitness = 100f
        } },
        { 203, new SePlayerInfo {
            aggression = 0.585662f,
            composure = 0.16431677f,
            concentration = 0.585662f,
            pace = 0.40789092f,
            strength = 0.30186918f,
            aerialAbility = 0.08944272f,
            flair = 0.01118034f,
            leadership = 0.16431677f,
            marking = 0.2070628f,
            tackling = 0.2070628f,
            positioning = 0.2070628f,
            creativity = 0.031622775f,
            movement = 0.125f,
            finishing = 0.08944272f,
            dribbling = 0.125f,
            longshots = 0.125f,
            crossing = 0.16431677f,
            control = 0.16431677f,
            longPassing = 0.125f,
            passing = 0.16431677f,
            corners = 0.08944272f,
            freekicks = 0.08944272f,
            penalties = 0.08944272f,
            stamina = 0.464758f,
            workrate = 0.585662f,
            height = 1.88f,
            weight = 83f,
            foot = "l",
            rating = 70,
            fitness = 100f
        } },
        { 204, new SePlayerInfo {
            aggression = 0.649519f,
            composure = 0.2070628f,
            concentration = 0.649519f,
            pace = 0.2529822f,
            strength = 0.464758f,
            aerialAbility = 0.464758f,
            flair = 0.031622775f,
            leadership = 0.35355338f,
            marking = 0.2529822f,
            tackling = 0.2529822f,
            positioning = 0.2529822f,
            creativity = 0.05809475f,
            movement = 0.125f,
            finishing = 0.08944272f,
            dribbling = 0.08944272f,
            longshots = 0.125f,
            crossing = 0.125f,
            control = 0.2070628f,
            longPassing = 0.16431677f,
            passing = 0.2070628f,
            corners = 0.08944272f,
            freekicks = 0.05809475f,
            penalties = 0.05809475f,
            stamina = 0.40789092f,
            workrate = 0.35355338f,
            height = 1.83f,
            weight = 79f,
            foot = "r",
            rating = 72,
            fitness = 100f
        } },
        { 205, new SePlayerInfo {
            aggression = 0.7836613f,
            composure = 0.16431677f,
            concentration = 0.585662f,
            pace = 0.2070628f,
            strength = 0.464758f,
            aerialAbility = 0.40789092f,
            flair = 0.01118034f,
            leadership = 0.30186918f,
            marking = 0.2070628f,
            tackling = 0.2070628f,
            positioning = 0.2070628f,
            creativity = 0.01118034f,
            movement = 0.08944272f,
            finishing = 0.08944272f,
            dribbling = 0.08944272f,
            longshots = 0.08944272f,
            crossing = 0.08944272f,
            control = 0.16431677f,
            longPassing = 0.125f,
            passing = 0.16431677f,
            corners = 0.08944272f,
            freekicks = 0.031622775f,
            penalties = 0.031622775f,
            stamina = 0.35355338f,
            workrate = 0.35355338f,
            height = 1.87f,
            weight = 78f,
            foot = "r",
            rating = 70,
            fitness = 97f
        } },
        { 206, new SePlayerInfo {
            aggression = 0.7836613f,
            composure = 0.30186918f,
            concentration = 0.649519f,
            pace = 0.464758f,
            strength = 0.464758f,
            aerialAbility = 0.125f,
            flair = 0.05809475f,
            leadership = 0.2529822f,
            marking = 0.30186918f,
            tackling = 0.30186918f,
            positioning = 0.30186918f,
            creativity = 0.16431677f,
            movement = 0.2070628f,
            finishing = 0.2070628f,
            dribbling = 0.2070628f,
            longshots = 0.2070628f,
            crossing = 0.2070628f,
            control = 0.30186918f,
            longPassing = 0.2070628f,
            passing = 0.2529822f,
            corners = 0.16431677f,
            freekicks = 0.2529822f,
            penalties = 0.16431677f,
            stamina = 0.649519f,
            workrate = 0.649519f,
            height = 1.76f,
            weight = 76f,
            foot = "b",
            rating = 75,
            fitness = 100f
        } },
        { 207, new SePlayerInfo {
            aggression = 0.585662f,
            composure = 0.2070628f,
            concentration = 0.5240468f,
            pace = 0.5240468f,
            strength = 0.35355338f,
            aerialAbility = 0.125f,
            flair = 0.05809475f,
            leadership = 0.16431677f,
            marking = 0.2070628f,
            tackling = 0.2070628f,
            positioning = 0.2070628f,
            creativity = 0.2070628f,
            movement = 0.2070628f,
            finishing = 0.16431677f,
            dribbling = 0.2070628f,
            longshots = 0.16431677f,
            crossing = 0.2529822f,
            control = 0.2070628f,
            longPassing = 0.2070628f,
            passing = 0.2070628f,
            corners = 0.125f,
            freekicks = 0.2070628f,
            penalties = 0.2070628f,
            stamina = 0.649519f,
            workrate = 0.649519f,
            height = 1.78f,
            weight = 62f,
            foot = "r",
            rating = 72,
            fitness = 100f
        } },
        { 208, new SePlayerInfo {
            aggression = 0.585662f,
            composure = 0.2070628f,
            concentration = 0.40789092f,
            pace = 0.40789092f,
            strength = 0.30186918f,
            aerialAbility = 0.2529822f,
            flair = 0.2070628f,
            leadership = 0.2070628f,
            marking = 0.16431677f,
            tackling = 0.16431677f,
            positioning = 0.16431677f,
            creativity = 0.2070628f,
            movement = 0.16431677f,
            finishing = 0.16431677f,
            dribbling = 0.16431677f,
            longshots = 0.16431677f,
            crossing = 0.16431677f,
            control = 0.2070628f,
            longPassing = 0.16431677f,
            passing = 0.2070628f,
            corners = 0.16431677f,
            freekicks = 0.2529822f,
            penalties = 0.2070628f,
            stamina = 0.585662f,
            workrate = 0.585662f,
            height = 1.75f,
            weight = 70f,
            foot = "l",
            rating = 71,
            fitness = 99f
        } },
        { 209, new SePlayerInfo {
            aggression = 0.649519f,
            composure = 0.2070628f,
            concentration = 0.464758f,
            pace = 0.35355338f,
            strength = 0.5240468f,
            aerialAbility = 0.464758f,
            flair = 0.2070628f,
            leadership = 0.2070628f,
            marking = 0.08944272f,
            tackling = 0.08944272f,
            positioning = 0.08944272f,
            creativity = 0.125f,
            movement = 0.2070628f,
            finishing = 0.2529822f,
            dribbling = 0.16431677f,
            longshots = 0.2070628f,
            crossing = 0.16431677f,
            control = 0.2070628f,
            longPassing = 0.125f,
            passing = 0.16431677f,
            corners = 0.16431677f,
            freekicks = 0.2070628f,
            penalties = 0.2529822f,
            stamina = 0.5240468f,
            workrate = 0.649519f,
            height = 1.76f,
            weight = 70f,
            foot = "r",
            rating = 72,
            fitness = 100f
        } },
        { 210, new SePlayerInfo {
            aggression = 0.649519f,
            composure = 0.2070628f,
            concentration = 0.40789092f,
            pace = 0.30186918f,
            strength = 0.464758f,
            aerialAbility = 0.40789092f,
            flair = 0.2070628f,
            leadership = 0.2070628f,
            marking = 0.05809475f,
            tackling = 0.05809475f,
            positioning = 0.05809475f,
            creativity = 0.125f,
            movement = 0.16431677f,
            finishing = 0.2070628f,
            dribbling = 0.16431677f,
            longshots = 0.16431677f,
            crossing = 0.125f,
            control = 0.2070628f,
            longPassing = 0.125f,
            passing = 0.16431677f,
            corners = 0.16431677f,
            freekicks = 0.2070628f,
            penalties = 0.2529822f,
            stamina = 0.464758f,
            workrate = 0.585662f,
            height = 1.87f,
            weight = 76f,
            foot = "r",
            rating = 71,
            fitness = 97f
        } },
        { 211, new SePlayerInfo {
            aggression = 0.585662f,
            composure = 0.01118034f,
            concentration = 0.35355338f,
            pace = 0.35355338f,
            strength = 0.2070628f,
            aerialAbility = 0.16431677f,
            flair = 0.08944272f,
            leadership = 0.031622775f,
            marking = 0.01118034f,
            tackling = 0.01118034f,
            positioning = 0.01118034f,
            creativity = 0.08944272f,
            movement = 0.01118034f,
            finishing = 0.01118034f,
            dribbling = 0.01118034f,
            longshots = 0.01118034f,
            crossing = 0.01118034f,
            control = 0.01118034f,
            longPassing = 0.01118034f,
            passing = 0.031622775f,
            corners = 0.01118034f,
            freekicks = 0.125f,
            penalties = 0.08944272f,
            stamina = 0.5240468f,
            workrate = 0.5240468f,
            height = 1.75f,
            weight = 70f,
            foot = "r",
            rating = 60,
            fitness = 97f
        } },
    };
    // fast-access saved participant lists
    public Dictionary<string, int[]> testAttrPlayers = new Dictionary<string, int[]> {
        { "home", new int[] {
            // home
            0,
            101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111,
            3, 3, 3, 3, 3,
            1, // sweeper keeper
            3, 3,

        } },
        { "away", new int[] {
            // away
            0,
            101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111,
            3, 3, 3, 3, 3,
            1, // sweeper keeper
            3, 3,
        } }
    };


    // fixture participant info loaded from the XML
    public class SePlayerInfo
    {
        /// <summary>
        /// Position number. Among the objects built in this class, only the home keeper in
        /// fixtureInfo sets it (to 1). Every other participant keeps the int default 0, including
        /// the away keeper at the same array slot and every testAttributes entry.
        /// </summary>
        public int pos;
        /// <summary>
        /// No initializer in this class assigns it, so it is 0 everywhere. The integer keys of
        /// testAttributes (1–11, 101–111, 201–211) live only in the dictionary and are not copied
        /// into this field.
        /// </summary>
        public int id;
        /// <summary>
        /// Left at its default of 0 in every object built here. Nothing shown gives any other value
        /// a meaning.
        /// </summary>
        public int injType;
        /// <summary>
        /// Default given name. No initializer here overrides it, so every participant in
        /// fixtureInfo carries this same value and only surName tells them apart.
        /// </summary>
        public string foreName = "Bob";
        /// <summary>
        /// Default family name. Each player in fixtureInfo replaces it with a side label and a slot
        /// number. For example, index 7 of the home array holds "red 7", so the number in the text
        /// equals the array index for slots 2 to 18, and slot 1 is labelled as the keeper.
        /// </summary>
        public string surName = "Charlton";
        /// <summary>
        /// One-letter code. The testAttributes entries use "r", "l" and "b". Because "b" is the
        /// default, any object that does not set it reads as "b", and that includes every player in
        /// fixtureInfo.
        /// </summary>
        public string foot = "b";
        /// <summary>
        /// Whole-number rating, set explicitly in every testAttributes entry. Ids 1–11 span 89–99,
        /// ids 101–111 span 82–87, and ids 201–211 span 60–75. The fixtureInfo players do not set
        /// it, so they all keep the default of 85.
        /// </summary>
        public int rating = 85;
        /// <summary>
        /// Every testAttributes entry overrides this default. Values run from 1.70 (id 110) to 1.93
        /// (id 104), and ids 201–211 stay within 1.73–1.88.
        /// </summary>
        public float height = 1.7f;
        /// <summary>
        /// The literal 90 is an int that converts implicitly to 90f. Entries here range from 62 (id
        /// 207) to 89 (id 105). The fixtureInfo players do not set it, so each of them weighs 90.
        /// </summary>
        public float weight = 90;
        /// <summary>
        /// This and the other skill fields hold fractions. Every explicit value in testAttributes
        /// lies between 0.01118034 and 1, and every default in this class also lies in 0..1. Fields
        /// are case-sensitive, so an initializer that misspells a name fails to compile rather than
        /// silently using the default.
        /// </summary>
        public float aerialAbility = 0.6f;
        /// <summary>
        /// Set in every testAttributes entry, for keepers and outfield sets alike. The highest
        /// value is 1 (id 9) and the lowest is 0.2070628 (id 201 and id 205).
        /// </summary>
        public float pace = 0.6f;
        /// <summary>
        /// Set in every testAttributes entry. Objects that leave it unset, such as all fixtureInfo
        /// players, read 0.7.
        /// </summary>
        public float strength = 0.7f;
        /// <summary>
        /// Set in every testAttributes entry, from 0.35355338 (ids 7, 10, 11) up to 1 (id 4). The
        /// default of 0.7 applies only to objects that omit it.
        /// </summary>
        public float aggression = 0.7f;
        /// <summary>
        /// Set in every testAttributes entry. Among the 201–211 sets it stays low, with the
        /// smallest value 0.01118034 at id 211.
        /// </summary>
        public float composure = 0.5f;
        /// <summary>
        /// Set in every testAttributes entry, including the keeper sets (ids 1, 101, 201), which
        /// share the general fields with outfield sets.
        /// </summary>
        public float concentration = 0.7f;
        /// <summary>
        /// The keeper sets and the outfield sets both assign this field. In several outfield sets
        /// it carries the same value as marking and tackling; for example, ids 109 and 110 have
        /// 0.08944272 for all three.
        /// </summary>
        public float positioning = 0.6f;
        /// <summary>
        /// This and the five fields that follow are set only by the keeper sets (ids 1, 101 and
        /// 201). Every outfield entry keeps the defaults: 0.5 here, 0.2 for distribution, 0.8 for
        /// handling, 0.5 for oneOnOnes, 0.6 for shotStopping and 0 for savingPenalties.
        /// </summary>
        public float commandOfArea = 0.5f;
        /// <summary>
        /// Keeper-only field. Id 1 sets 0.7155418, id 101 sets 0.585662 and id 201 sets 0.30186918.
        /// Outfield entries read the default of 0.2.
        /// </summary>
        public float distribution = 0.2f;
        /// <summary>
        /// Keeper-only field. Outfield entries carry the default of 0.8, which is higher than the
        /// value set by keeper sets 101 and 201.
        /// </summary>
        public float handling = 0.8f;
        /// <summary>
        /// Keeper-only field. Outfield entries keep the default of 0.5.
        /// </summary>
        public float oneOnOnes = 0.5f;
        /// <summary>
        /// Keeper-only field. Id 1 holds the highest value among the keeper sets, 0.85381496;
        /// outfield entries read 0.6.
        /// </summary>
        public float shotStopping = 0.6f;
        /// <summary>
        /// This and the outfield skills below are left unset by the keeper sets. Ids 1, 101 and 201
        /// therefore read 0.7 here, even though no value was chosen for them.
        /// </summary>
        public float marking = 0.7f;
        /// <summary>
        /// The keeper sets do not assign it, so they read the default of 0.7. The outfield sets
        /// assign it explicitly, often matching marking and positioning.
        /// </summary>
        public float tackling = 0.7f;
        /// <summary>
        /// The default of 0.1 is far below the other outfield defaults. Keeper sets, which never
        /// set it, therefore read 0.1, while outfield entries range from 0.01118034 (id 211) to 1
        /// (id 9).
        /// </summary>
        public float finishing = 0.1f;
        /// <summary>
        /// The keeper sets do not assign it and so read 0.7. The outfield entries set it
        /// explicitly.
        /// </summary>
        public float dribbling = 0.7f;
        /// <summary>
        /// The keeper sets inherit the default of 0.7. The highest outfield value is 1, reached by
        /// several of ids 1–11.
        /// </summary>
        public float longshots = 0.7f;
        /// <summary>
        /// The keeper sets inherit the default of 0.7. Id 7, id 11 and some others reach 1.
        /// </summary>
        public float crossing = 0.7f;
        /// <summary>
        /// The keeper sets inherit the default of 0.7. Among the outfield entries, ids 3, 6, 8, 9,
        /// 10 and 11 set 1.
        /// </summary>
        public float control = 0.7f;
        /// <summary>
        /// Has no initializer, so any object that omits it reads 0f. That applies to the keeper
        /// sets and to every fixtureInfo player.
        /// </summary>
        public float creativity;
        /// <summary>
        /// Has no initializer, so it is 0f unless set. Every testAttributes entry sets it, while
        /// the fixtureInfo players leave it at 0.
        /// </summary>
        public float leadership;
        /// <summary>
        /// The keeper sets inherit the default of 0.7. The outfield entries set values from
        /// 0.01118034 (id 211) up to 1.
        /// </summary>
        public float longPassing = 0.7f;
        /// <summary>
        /// The keeper sets inherit the default of 0.7. The outfield entries set it explicitly.
        /// </summary>
        public float passing = 0.7f;
        /// <summary>
        /// Has no initializer, so it is 0f for the keeper sets and for the fixtureInfo players. The
        /// outfield entries set it explicitly.
        /// </summary>
        public float movement;
        /// <summary>
        /// Separate from workrate further down, because C# names are case-sensitive. No initializer
        /// in this class assigns this spelling, so it stays 0f in every object built here, whereas
        /// the outfield entries fill workrate.
        /// </summary>
        public float workRate;
        /// <summary>
        /// Has no initializer. The keeper sets and the fixtureInfo players read 0f; the outfield
        /// entries range from 0.01118034 to 1.
        /// </summary>
        public float flair;
        /// <summary>
        /// Has no initializer, so it is 0f unless set. Only the outfield entries assign it.
        /// </summary>
        public float corners;
        /// <summary>
        /// Has no initializer, so it is 0f unless set. Only the outfield entries assign it, with id
        /// 9 at 1.
        /// </summary>
        public float freekicks;
        /// <summary>
        /// This float is distinct from the bool penalties in SeFixtureInfoData. Only the outfield
        /// entries set it, and the keeper sets read 0f.
        /// </summary>
        public float penalties;
        /// <summary>
        /// The literal 100 converts to 100f. Every testAttributes entry sets this field explicitly,
        /// from 94 (id 7) to 100, so it sits on a 0–100 scale rather than the 0..1 range used by
        /// the skill fields.
        /// </summary>
        public float fitness = 100;
        /// <summary>
        /// Has no initializer. The keeper sets never set it, so they read 0f, while the outfield
        /// entries set values between 0.35355338 and 1.
        /// </summary>
        public float stamina;
        /// <summary>
        /// No initializer in this class assigns it, so it is 0f in every testAttributes entry and
        /// every fixtureInfo player.
        /// </summary>
        public float volleying;
        /// <summary>
        /// This lowercase spelling is the one the outfield entries in testAttributes assign, with
        /// values from 0.35355338 to 0.92594546. The keeper sets leave it at 0f.
        /// </summary>
        public float workrate;
        /// <summary>
        /// Has no initializer. Only the keeper sets assign it, so every outfield entry reads 0f.
        /// </summary>
        public float savingPenalties;
    }

    // fixture pitch dimensions loaded from the XML
    public class SePitchData
    {
        /// <summary>
        /// Holds a reference to a separate size object. An SePitchData built without one has null
        /// here, so a reader must check it before using x or y. fixtureInfo supplies a size of 104
        /// by 78.
        /// </summary>
        public SePitchSizeData size;
        /// <summary>
        /// Set to 0.06 in fixtureInfo. A new SePitchData that omits it reads 0f.
        /// </summary>
        public float friction;
    }

    // fixture pitch dimensions loaded from the XML
    public class SePitchSizeData
    {
        /// <summary>
        /// Set to 104 in fixtureInfo. Combined with the y of 78, this gives a ratio of 104 / 78 ≈
        /// 1.33.
        /// </summary>
        public float x;
        /// <summary>
        /// Set to 78 in fixtureInfo. The shown code does not check that it is smaller or larger
        /// than x.
        /// </summary>
        public float y;
    }

    // fixture pitch entrance position loaded from the XML
    public class SePitchPosData
    {
        /// <summary>
        /// Set to 52 in fixtureInfo, which is half of the pitch x size (104 / 2 = 52). This type
        /// has the same fields as SePitchSizeData but is a distinct type, so one cannot be assigned
        /// where the other is expected.
        /// </summary>
        public float x;
        /// <summary>
        /// Set to -6 in fixtureInfo. That value is negative, whereas the pitch y size is the
        /// positive value 78.
        /// </summary>
        public float y;
    }

    // fixture team info loaded from the XML
    public class SeFixtureInfoTeamData
    {
        /// <summary>
        /// Whole-number club identifier. fixtureInfo sets 61 for home and 31 for away.
        /// </summary>
        public int clubDataID;
        /// <summary>
        /// Free text. No check in this class ties it to clubDataID.
        /// </summary>
        public string name;
        /// <summary>
        /// Free text. Nothing shown reads it.
        /// </summary>
        public string manager;
        /// <summary>
        /// Both teams in fixtureInfo set this to true. A new team object that omits it reads false.
        /// </summary>
        public bool isAI;
        /// <summary>
        /// The kit identifier is kept as a string of digits, for example "326", rather than an int.
        /// Any numeric use needs a parse by whoever reads it.
        /// </summary>
        public string kitID;
        /// <summary>
        /// The away kit identifier is also a digit string. The two sides in fixtureInfo use
        /// different values from each other.
        /// </summary>
        public string kitIDAway;
        /// <summary>
        /// Six hexadecimal digits with no leading '#'. Both teams in fixtureInfo set the same value
        /// here.
        /// </summary>
        public string colour;
        /// <summary>
        /// Six hexadecimal digits. The two sides differ here, unlike colour.
        /// </summary>
        public string colourAway;
        /// <summary>
        /// Six hexadecimal digits. Both teams in fixtureInfo set "FFFFFF".
        /// </summary>
        public string numberColour;
        /// <summary>
        /// Six hexadecimal digits. The two sides in fixtureInfo use different values.
        /// </summary>
        public string numberColourAway;
        /// <summary>
        /// Each team in fixtureInfo gets its own new cInstructions(). The two sides therefore hold
        /// separate objects, and changing one does not change the other.
        /// </summary>
        public cInstructions inst;
        /// <summary>
        /// A formation kept as text, "442" for both sides here. Nothing in this class ties it to
        /// formationID.
        /// </summary>
        public string formations;
        /// <summary>
        /// Both sides in fixtureInfo set 1. This is a separate field from the formations text, with
        /// no link enforced here.
        /// </summary>
        public int formationID;
        /// <summary>
        /// Both teams in fixtureInfo set 1, so the shown data does not give the two sides different
        /// values.
        /// </summary>
        public int direction;
        /// <summary>
        /// In fixtureInfo, index 0 is null and indices 1–18 hold objects, 19 entries in total. A
        /// reader that starts at index 0 must handle the null. Slot 1 is the keeper, but only on
        /// the home side does that object set pos.
        /// </summary>
        public SePlayerInfo[] players;
    }

    // fixture info loaded from the XML
    public class SeFixtureInfoData
    {
        /// <summary>
        /// Whole number, set to 3 in fixtureInfo. Nothing in this class reads it.
        /// </summary>
        public int seed;
        /// <summary>
        /// Set to false in fixtureInfo.
        /// </summary>
        public bool extraTime;
        /// <summary>
        /// Set to 10 in fixtureInfo. A new SeFixtureInfoData that omits it reads 0.
        /// </summary>
        public int historyLength;
        /// <summary>
        /// Free text for the competition name.
        /// </summary>
        public string tournName;
        /// <summary>
        /// Free text. It is stored as a single string, so there is no separate field for given and
        /// family name.
        /// </summary>
        public string referee;
        /// <summary>
        /// Free text for the ground name. It is held apart from capacity and attendance.
        /// </summary>
        public string stadium;
        /// <summary>
        /// Free text, not a DateTime. Nothing here parses or validates it, so any format is
        /// accepted.
        /// </summary>
        public string date;
        /// <summary>
        /// Whole number, set to 22000 in fixtureInfo.
        /// </summary>
        public int capacity;
        /// <summary>
        /// Set to 16200 in fixtureInfo, which is 16200 / 22000 ≈ 74% of capacity. No code here
        /// keeps attendance at or below capacity.
        /// </summary>
        public int attendance;
        /// <summary>
        /// Holds a reference to the pitch data. It is null when not set, and fixtureInfo fills it
        /// with the nested size and the friction value.
        /// </summary>
        public SePitchData pitch;
        /// <summary>
        /// Holds a reference to the entrance point. fixtureInfo sets it to (52, -6).
        /// </summary>
        public SePitchPosData pitchEntrance;
        /// <summary>
        /// The home and away fields share one type, so the same fields describe both sides. Each
        /// holds its own object.
        /// </summary>
        public SeFixtureInfoTeamData home;
        /// <summary>
        /// A separate object from home, with its own 19-entry players array that has a null at
        /// index 0.
        /// </summary>
        public SeFixtureInfoTeamData away;
        // used in cups for two-legged distinction
        public bool isLeg2;
        /// <summary>
        /// fixtureInfo does not set this, so it stays 0, alongside an isLeg2 value of false.
        /// </summary>
        public int leg1HomeScore;
        /// <summary>
        /// fixtureInfo does not set this either, so it stays 0.
        /// </summary>
        public int leg1AwayScore;
        /// <summary>
        /// This bool is unrelated to the float penalties in SePlayerInfo. fixtureInfo leaves it
        /// false.
        /// </summary>
        public bool penalties;
    }

    // current fixture info to save
    public SeFixtureInfoData fixtureInfo = new SeFixtureInfoData
    {
        seed = 3,
        extraTime = false,
        historyLength = 10,
        tournName = "Division 1",
        referee = "JohnSmith",
        stadium = "Deepdale",
        date = "Monday 7 Jan 2013",
        capacity = 22000,
        attendance = 16200,
        pitch = new SePitchData {
            size = new SePitchSizeData {
                x = 104f,
                y = 78f
            },
            friction = 0.06f
        },
        pitchEntrance = new SePitchPosData {
            x = 52f,
            y = -6f
        },
        home = new SeFixtureInfoTeamData
        {
            clubDataID = 61,
            name = "Preston North End",
            manager = "Joe Bloggs",
            isAI = true,
            kitID = "326",
            kitIDAway = "356",
            colour = "E90202",
            colourAway = "9505f0",
            numberColour = "FFFFFF",
            numberColourAway = "63D0FD",
            inst = new cInstructions(),
            formations = "442",
            formationID = 1,
            direction = 1,
            players = new SePlayerInfo[]
            {
                null,
                new SePlayerInfo {
                    surName = "redKeeper",
                    pos = 1,
                },
                new SePlayerInfo {
                    surName = "red 2",
                },
                new SePlayerInfo {
                    surName = "red 3",
                },
                new SePlayerInfo {
                    surName = "red 4",
                },
                new SePlayerInfo {
                    surName = "red 5",
                },
                new SePlayerInfo {
                    surName = "red 6",
                },
                new SePlayerInfo {
                    surName = "red 7",
                },
                new SePlayerInfo {
                    surName = "red 8",
                },
                new SePlayerInfo {
                    surName = "red 9",
                },
                new SePlayerInfo {
                    surName = "red 10",
                },
                new SePlayerInfo {
                    surName = "red 11",
                },

                new SePlayerInfo {
                    surName = "red 12",
                },
                new SePlayerInfo {
                    surName = "red 13",
                },
                new SePlayerInfo {
                    surName = "red 14",
                },
                new SePlayerInfo {
                    surName = "red 15",
                },
                new SePlayerInfo {
                    surName = "red 16",
                },
                new SePlayerInfo {
                    surName = "red 17",
                },
                new SePlayerInfo {
                    surName = "red 18",
                },
            }
        },
        away = new SeFixtureInfoTeamData
        {
            clubDataID = 31,
            name = "Everton",
            manager = "David Moyes",
            isAI = true,
            kitID = "278",
            kitIDAway = "13",
            colour = "E90202",
            colourAway = "FEEC25",
            numberColour = "FFFFFF",
            numberColourAway = "2551B2",
            inst = new cInstructions(),
            formations = "442",
            formationID = 1,
            direction = 1,
            players = new SePlayerInfo[]
            {
                null,
                new SePlayerInfo {
                    surName = "blueKeeper",
                },
                new SePlayerInfo {
                    surName = "blue 2",
                },
                new SePlayerInfo {
                    surName = "blue 3",
                },
                new SePlayerInfo {
                    surName = "blue 4",
                },
                new SePlayerInfo {
                    surName = "blue 5",
                },
                new SePlayerInfo {
                    surName = "blue 6",
                },
                new SePlayerInfo {
                    surName = "blue 7",
                },
                new SePlayerInfo {
                    surName = "blue 8",
                },
                new SePlayerInfo {
                    surName = "blue 9",
                },
                new SePlayerInfo {
                    surName = "blue 10",
                },
                new SePlayerInfo {
                    surName = "blue 11",
                },

                new SePlayerInfo {
                    surName = "blue 12",
                },
                new SePlayerInfo {
                    surName = "blue 13",
                },
                new SePlayerInfo {
                    surName = "blue 14",
                },
                new SePlayerInfo {
                    surName = "blue 15",
                },
                new SePlayerInfo {
                    surName = "blue 16",
                },
                new SePlayerInfo {
                    surName = "blue 17",
                },
                new SePlayerInfo {
                    surName = "blue 18",
                },
            }
        },
    };
}
