/*
 * Builds fixed weather tables once in the static constructor and exposes them as public static
 * fields: six DEFAULT arrays and WEATHER_PER_COUNTRY, a dictionary from three-letter keys to
 * WeatherPattern objects. Every table holds 12 integers, each between 0 and 5 in the shown data.
 * The class only stores the tables; nothing here reads an entry back.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeatherStaticData : MonoBehaviour
{
	/// <summary>
	/// Keeps the array it is given by reference, so a change made through the caller's array shows
	/// in pattern, and the other way round.
	/// </summary>
	public class WeatherPattern
	{
		public int[] pattern;

		public WeatherPattern(int[] p)
		{
			this.pattern = p;
		}
	}

	/// <summary>
	/// Each DEFAULT array is a separate 12-entry table; the COLD pair spans 1 to 4, the MEDIUM pair
	/// 2 to 5 and the HOT pair 3 to 5.
	/// </summary>
	public static int[] DEFAULT_COLD_N;

	public static int[] DEFAULT_MEDIUM_N;

	public static int[] DEFAULT_HOT_N;

	public static int[] DEFAULT_COLD_S;

	public static int[] DEFAULT_MEDIUM_S;

	public static int[] DEFAULT_HOT_S;

	/// <summary>
	/// Keys use the default case-sensitive ordinal comparison, so "eng" does not find "ENG"; the
	/// indexer throws KeyNotFoundException for an absent key, while TryGetValue returns false.
	/// </summary>
	public static Dictionary<string, WeatherStaticData.WeatherPattern> WEATHER_PER_COUNTRY;

	/// <summary>
	/// Runs once, before the first access to any static member; if it threw, for example on a
	/// duplicate key passed to Add, the type would stay unusable and every later access would throw
	/// TypeInitializationException.
	/// </summary>
	static WeatherStaticData()
	{
		WeatherStaticData.DEFAULT_COLD_N = new int[]
		{
			1,
			2,
			2,
			3,
			3,
			4,
			4,
			3,
			3,
			3,
			2,
			1
		};
		WeatherStaticData.DEFAULT_MEDIUM_N = new int[]
		{
			3,
			3,
			3,
			4,
			4,
			5,
			4,
			4,
			4,
			3,
			2,
			2
		};
		WeatherStaticData.DEFAULT_HOT_N = new int[]
		{
			4,
			4,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			4,
			4,
			3
		};
		// Each _S array equals its _N array rotated by six places: DEFAULT_COLD_S[0] is
		// DEFAULT_COLD_N[6], which is 4, and DEFAULT_COLD_S[6] is DEFAULT_COLD_N[0], which is 1.
		// The MEDIUM and HOT pairs follow the same rule.
		WeatherStaticData.DEFAULT_COLD_S = new int[]
		{
			4,
			3,
			3,
			3,
			2,
			1,
			1,
			2,
			2,
			3,
			3,
			4
		};
		WeatherStaticData.DEFAULT_MEDIUM_S = new int[]
		{
			4,
			4,
			4,
			3,
			2,
			2,
			3,
			3,
			3,
			4,
			4,
			5
		};
		WeatherStaticData.DEFAULT_HOT_S = new int[]
		{
			5,
			5,
			5,
			4,
			4,
			3,
			4,
			4,
			5,
			5,
			5,
			5
		};
		// Keys must be unique, because Add throws ArgumentException on a repeat. Every entry gets
		// its own new array, so entries with equal contents never share storage and editing one
		// leaves the others unchanged.
		Dictionary<string, WeatherStaticData.WeatherPattern> dictionary = new Dictionary<string, WeatherStaticData.WeatherPattern>();
		string key = "ENG";
		WeatherStaticData.WeatherPattern value = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			3,
			3,
			4,
			4,
			3,
			3,
			2,
			2
		});
		dictionary.Add(key, value);
		string key2 = "FRA";
		WeatherStaticData.WeatherPattern value2 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			4,
			4,
			4,
			4,
			3,
			3,
			3,
			2
		});
		dictionary.Add(key2, value2);
		string key3 = "ESP";
		WeatherStaticData.WeatherPattern value3 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			3,
			3,
			3,
			4,
			4,
			5,
			5,
			4,
			3,
			3,
			3
		});
		dictionary.Add(key3, value3);
		string key4 = "ITA";
		// ITA repeats ESP's values exactly.
		WeatherStaticData.WeatherPattern value4 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			3,
			3,
			3,
			4,
			4,
			5,
			5,
			4,
			3,
			3,
			3
		});
		dictionary.Add(key4, value4);
		string key5 = "GER";
		// GER, POL and CZE hold identical values, starting at 0 and never going above 4.
		WeatherStaticData.WeatherPattern value5 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			4,
			3,
			3,
			2,
			1
		});
		dictionary.Add(key5, value5);
		string key6 = "NED";
		WeatherStaticData.WeatherPattern value6 = new WeatherStaticData.WeatherPattern(new int[]
		{
			1,
			1,
			2,
			3,
			3,
			4,
			4,
			4,
			4,
			3,
			2,
			2
		});
		dictionary.Add(key6, value6);
		string key7 = "POR";
		WeatherStaticData.WeatherPattern value7 = new WeatherStaticData.WeatherPattern(new int[]
		{
			3,
			3,
			4,
			4,
			5,
			5,
			5,
			5,
			5,
			4,
			3,
			3
		});
		dictionary.Add(key7, value7);
		string key8 = "RUS";
		// RUS has five zero entries, the most in this table, at indexes 0, 1, 2, 10 and 11.
		WeatherStaticData.WeatherPattern value8 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			0,
			2,
			3,
			4,
			4,
			4,
			3,
			2,
			0,
			0
		});
		dictionary.Add(key8, value8);
		string key9 = "SCO";
		// SCO has the same 12 values as ENG, in a separate array.
		WeatherStaticData.WeatherPattern value9 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			3,
			3,
			4,
			4,
			3,
			3,
			2,
			2
		});
		dictionary.Add(key9, value9);
		string key10 = "TUR";
		WeatherStaticData.WeatherPattern value10 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			4,
			5,
			5,
			5,
			4,
			4,
			3,
			3
		});
		dictionary.Add(key10, value10);
		string key11 = "GRE";
		// GRE differs from POR only at index 2, where it has 3 against 4.
		WeatherStaticData.WeatherPattern value11 = new WeatherStaticData.WeatherPattern(new int[]
		{
			3,
			3,
			3,
			4,
			5,
			5,
			5,
			5,
			5,
			4,
			3,
			3
		});
		dictionary.Add(key11, value11);
		string key12 = "BEL";
		// BEL repeats NED's values exactly.
		WeatherStaticData.WeatherPattern value12 = new WeatherStaticData.WeatherPattern(new int[]
		{
			1,
			1,
			2,
			3,
			3,
			4,
			4,
			4,
			4,
			3,
			2,
			2
		});
		dictionary.Add(key12, value12);
		string key13 = "SUI";
		WeatherStaticData.WeatherPattern value13 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			2,
			3,
			4,
			5,
			5,
			5,
			4,
			3,
			2,
			0
		});
		dictionary.Add(key13, value13);
		string key14 = "AUT";
		WeatherStaticData.WeatherPattern value14 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			4,
			4,
			5,
			4,
			4,
			3,
			2,
			1
		});
		dictionary.Add(key14, value14);
		string key15 = "UKR";
		WeatherStaticData.WeatherPattern value15 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			0,
			2,
			4,
			4,
			4,
			4,
			3,
			2,
			1,
			0
		});
		dictionary.Add(key15, value15);
		string key16 = "ROM";
		WeatherStaticData.WeatherPattern value16 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			2,
			3,
			4,
			4,
			5,
			5,
			4,
			3,
			2,
			1
		});
		dictionary.Add(key16, value16);
		string key17 = "CRO";
		WeatherStaticData.WeatherPattern value17 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			4,
			4,
			5,
			5,
			4,
			3,
			2,
			1
		});
		dictionary.Add(key17, value17);
		string key18 = "SRB";
		// SRB repeats CRO's values; AUT differs from both only at index 7, where it has 4 instead
		// of 5.
		WeatherStaticData.WeatherPattern value18 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			4,
			4,
			5,
			5,
			4,
			3,
			2,
			1
		});
		dictionary.Add(key18, value18);
		string key19 = "POL";
		WeatherStaticData.WeatherPattern value19 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			4,
			3,
			3,
			2,
			1
		});
		dictionary.Add(key19, value19);
		string key20 = "CZE";
		WeatherStaticData.WeatherPattern value20 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			4,
			3,
			3,
			2,
			1
		});
		dictionary.Add(key20, value20);
		string key21 = "DEN";
		WeatherStaticData.WeatherPattern value21 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			3,
			3,
			2,
			1
		});
		dictionary.Add(key21, value21);
		string key22 = "SWE";
		WeatherStaticData.WeatherPattern value22 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			3,
			2,
			1,
			0
		});
		dictionary.Add(key22, value22);
		string key23 = "NOR";
		// NOR repeats SWE's values exactly.
		WeatherStaticData.WeatherPattern value23 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			1,
			2,
			3,
			3,
			4,
			4,
			3,
			2,
			1,
			0
		});
		dictionary.Add(key23, value23);
		string key24 = "USA";
		// USA repeats FRA's values exactly.
		WeatherStaticData.WeatherPattern value24 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			4,
			4,
			4,
			4,
			3,
			3,
			3,
			2
		});
		dictionary.Add(key24, value24);
		string key25 = "MEX";
		WeatherStaticData.WeatherPattern value25 = new WeatherStaticData.WeatherPattern(new int[]
		{
			3,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			4,
			3
		});
		dictionary.Add(key25, value25);
		string key26 = "BRA";
		WeatherStaticData.WeatherPattern value26 = new WeatherStaticData.WeatherPattern(new int[]
		{
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5
		});
		dictionary.Add(key26, value26);
		string key27 = "ARG";
		WeatherStaticData.WeatherPattern value27 = new WeatherStaticData.WeatherPattern(new int[]
		{
			5,
			5,
			5,
			4,
			4,
			3,
			3,
			3,
			3,
			4,
			5,
			5
		});
		dictionary.Add(key27, value27);
		string key28 = "COL";
		// COL, like BRA, has 5 in all 12 places.
		WeatherStaticData.WeatherPattern value28 = new WeatherStaticData.WeatherPattern(new int[]
		{
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			5
		});
		dictionary.Add(key28, value28);
		string key29 = "CHI";
		WeatherStaticData.WeatherPattern value29 = new WeatherStaticData.WeatherPattern(new int[]
		{
			4,
			4,
			3,
			3,
			3,
			3,
			3,
			3,
			3,
			3,
			3,
			4
		});
		dictionary.Add(key29, value29);
		string key30 = "URU";
		// URU differs from ARG only at index 4, where it has 3 against 4.
		WeatherStaticData.WeatherPattern value30 = new WeatherStaticData.WeatherPattern(new int[]
		{
			5,
			5,
			5,
			4,
			3,
			3,
			3,
			3,
			3,
			4,
			5,
			5
		});
		dictionary.Add(key30, value30);
		string key31 = "JPN";
		// JPN differs from TUR only at index 8, where it has 5 against 4.
		WeatherStaticData.WeatherPattern value31 = new WeatherStaticData.WeatherPattern(new int[]
		{
			2,
			2,
			3,
			3,
			4,
			5,
			5,
			5,
			5,
			4,
			3,
			3
		});
		dictionary.Add(key31, value31);
		string key32 = "KOR";
		WeatherStaticData.WeatherPattern value32 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			2,
			3,
			4,
			5,
			5,
			5,
			5,
			3,
			2,
			0
		});
		dictionary.Add(key32, value32);
		string key33 = "CHN";
		// CHN repeats SUI's values; KOR differs from both only at index 8, where it has 5 against
		// 4.
		WeatherStaticData.WeatherPattern value33 = new WeatherStaticData.WeatherPattern(new int[]
		{
			0,
			0,
			2,
			3,
			4,
			5,
			5,
			5,
			4,
			3,
			2,
			0
		});
		dictionary.Add(key33, value33);
		string key34 = "AUS";
		// AUS never drops below 4, and neither does EGY below.
		WeatherStaticData.WeatherPattern value34 = new WeatherStaticData.WeatherPattern(new int[]
		{
			5,
			5,
			5,
			5,
			4,
			4,
			4,
			4,
			5,
			5,
			5,
			5
		});
		dictionary.Add(key34, value34);
		string key35 = "EGY";
		WeatherStaticData.WeatherPattern value35 = new WeatherStaticData.WeatherPattern(new int[]
		{
			4,
			4,
			4,
			5,
			5,
			5,
			5,
			5,
			5,
			5,
			4,
			4
		});
		dictionary.Add(key35, value35);
		// Published only after all 35 entries are in place.
		WeatherStaticData.WEATHER_PER_COUNTRY = dictionary;
	}
}
