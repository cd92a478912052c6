using System;
using System.Collections.Generic;

/// <summary>
/// Builds a player's attributes from what the game keeps for him: his rating, his preferred
/// position, a fixed per-player spread, and the training and youth academy gains in
/// Game.instance.g_TrainingPlayer.
/// </summary>
public class Attributes
{
	// The drills that train each basic position's key attributes (GK, D, M, A).
	static int[][] positionDrills = new int[][]{
		new int[]{TrainingDrills.BASIC_GOALKEEPING, TrainingDrills.ADVANCED_GOALKEEPING},
		new int[]{TrainingDrills.BASIC_DEFENDING, TrainingDrills.POSITIONING, TrainingDrills.TACKLING, TrainingDrills.ART_OF_DEFENDING, TrainingDrills.DEFENDING_CHARACTERISTICS},
		new int[]{TrainingDrills.TECHNICAL_TRAINING, TrainingDrills.PASSING, TrainingDrills.SET_PIECES},
		new int[]{TrainingDrills.SHOOTING, TrainingDrills.DRIBBLING}
	};

	// Offsets from the rating: key attributes of the position, the general physical and mental
	// ones, and the skills of other positions. A spread of up to 6 either way is added per player.
	const int KEY_OFFSET = 3;
	const int GENERAL_OFFSET = -10;
	const int OTHER_OFFSET = -35;
	const int SPREAD = 6;

	public static PlayerAttributes GetAttributesForDisplay(int playerID, PlayerData data = null)
	{
		PlayerData player = data ?? Game.instance.g_PlayerData[playerID];
		int rating = data == null ? Player.GetRating(playerID) : data.Rating;
		bool isKeeper = player.Position == 1;
		int position = isKeeper ? 0 : GetBasicPosition(player.PreferredPosition != 0 ? player.PreferredPosition : player.Position);

		HashSet<int> keyAttributes = GetDrillAttributes(positionDrills[position]);
		HashSet<int> physical = new HashSet<int>(TrainingDrills.drillAttributes[TrainingDrills.BASIC_PHYSICAL]);
		keyAttributes.ExceptWith(physical);

		TrainingPlayer training;
		Game.instance.g_TrainingPlayer.TryGetValue(playerID, out training);

		int[] display = new int[AttributesFunctions.NUM_ATTRIBUTES];
		int oldSeed = Game.instance.Random.GetSeed();
		Game.instance.Random.SetSeed(Game.instance.Seed + playerID);
		for (int i = 0; i < display.Length; i++)
		{
			// Slots 10 to 24 are skills; the rest are physical and mental.
			int offset = keyAttributes.Contains(i) ? KEY_OFFSET : ((i < 10 || i > 24 || physical.Contains(i)) ? GENERAL_OFFSET : OTHER_OFFSET);
			int value = rating + offset + Game.instance.Random.GetRand(-SPREAD, SPREAD);
			if (training != null)
			{
				if (training.attributeAlterations != null)
					value += training.attributeAlterations[i];
				if (training.youthAcademyBoosts != null)
					value += training.youthAcademyBoosts[i];
			}
			display[i] = Math.Max(1, Math.Min(Constants.CONST_PLAYER_MAX_RATING, value));
		}
		Game.instance.Random.SetSeed(oldSeed);

		PlayerAttributes attributes = new PlayerAttributes();
		attributes.isKeeper = isKeeper;
		attributes.attrsDisplay = display;
		// The engine reads 0 to 1: (value / 100) ^ 1.5, so 95 gives 0.926 and 45 gives 0.302.
		attributes.attrs = new double[display.Length];
		for (int i = 0; i < display.Length; i++)
			attributes.attrs[i] = Math.Pow(display[i] / 100.0, 1.5);

		HashSet<int> defence = GetDrillAttributes(positionDrills[isKeeper ? 0 : 1]);
		HashSet<int> attack = GetDrillAttributes(positionDrills[2]);
		attack.UnionWith(GetDrillAttributes(positionDrills[3]));
		if (isKeeper)
			attack.RemoveWhere(i => i >= 10 && i <= 16);
		attributes.groupedAttrs = new int[]{rating, Average(display, defence), Average(display, attack)};
		return attributes;
	}

	public static PlayerAttributes GetAttributesForMatchEngine(int playerID, PlayerData data)
	{
		return GetAttributesForDisplay(playerID, data);
	}

	// 0 keeper, 1 defender, 2 midfielder, 3 forward, from the masks in Constants.outfieldPos.
	static int GetBasicPosition(int position)
	{
		if ((position & 1) != 0)
			return 0;
		for (int i = 0; i < Constants.outfieldPos.Length; i++)
		{
			if ((position & Constants.outfieldPos[i]) != 0)
				return i + 1;
		}
		return 2;
	}

	static HashSet<int> GetDrillAttributes(int[] drills)
	{
		HashSet<int> ids = new HashSet<int>();
		foreach (int drill in drills)
			ids.UnionWith(TrainingDrills.drillAttributes[drill]);
		return ids;
	}

	static int Average(int[] values, HashSet<int> ids)
	{
		int total = 0;
		foreach (int id in ids)
			total += values[id];
		return ids.Count == 0 ? 0 : (int)Math.Round(total / (double)ids.Count);
	}
}
