/*
 * Holds a fixed catalogue of injury kinds keyed by int id, each with a day range, a severity and
 * int codes for cause, body height and direction. The name-to-code dictionaries give the meaning
 * of those codes. Methods select ids by duration or by a callback filter, and draw a random id of
 * a given severity or a random duration through soccerEngine.rand. Other methods turn severity
 * into physio, medics and match-ending flags, and map a challenge height onto a body-area code.
 * soccerEngine is not set by the constructor, so a caller must assign it before getTestInjury or
 * getDuration run.
 */
using System.Collections.Generic;

public class cInjuries{

	/// <summary>
	/// One injury kind; cause, height and direction hold codes from the causes, height and
	/// direction dictionaries, and the constructor defaults give cause ANY, height FOOT and
	/// direction ANY.
	/// </summary>
	public class cInjuredPart{
		public string id;
		public int    minDays;
		public int    maxDays;
		public int    severity;
		public int    cause;
		public int    height;
		public int    direction;

		public cInjuredPart(string id, int minDays, int maxDays, int severity, int cause=0, int height=1, int direction=0){
			this.id        = id;
			this.minDays   = minDays;
			this.maxDays   = maxDays;
			this.severity  = severity;
			this.cause     = cause;
			this.height    = height;
			this.direction = direction;
		}
	}

	/// <summary>
	/// Null until a caller assigns it; getTestInjury and getDuration dereference its rand.
	/// </summary>
	public cSoccerEngine soccerEngine;

	/// <summary>
	/// The int values are what cInjuredPart stores, so changing a mapping changes how every table
	/// entry reads; heightToBodyArea returns values from height.
	/// </summary>
	public Dictionary<string, int> causes = new Dictionary<string, int>(){{"ANY",0},        {"CHALLENGE",1},   {"RUN",2}};
	public Dictionary<string, int> height = new Dictionary<string, int>(){{"NONE",0},       {"FOOT",1},        {"LOWLEG",2},      {"HIGHLEG",3},      {"BODY",4},      {"HEAD",5}};
	public Dictionary<string, int> direction = new Dictionary<string, int>(){{"ANY",0},       {"FRONT",1},       {"BACK",2}};

	/// <summary>
	/// Shared by every instance; ids are not contiguous (151–199 and 513–522 are absent), and names
	/// repeat across ids, for example torn-hamstring at 117, 131, 401 and 501, so only the key
	/// identifies an entry.
	/// </summary>
	public static Dictionary<int, cInjuredPart> dataStatic = new Dictionary<int, cInjuredPart>(){

	   {100, new cInjuredPart("bruised-heel", 1, 5, 1, 1, 1, 2)},
	   {101, new cInjuredPart("bruised-foot", 1, 5, 1, 1, 1, 0)},
	   {102, new cInjuredPart("bruised-shin", 1, 5, 1, 1, 2, 1)},
	   {103, new cInjuredPart("bruised-thigh", 1, 5, 1, 1, 3, 1)},
	   {104, new cInjuredPart("foot-injury", 1, 5, 1, 0, 1, 0)},
	   {105, new cInjuredPart("shin-injury", 1, 5, 1, 1, 2, 1)},
	   {106, new cInjuredPart("ankle-injury", 1, 6, 1, 1, 1, 0)},
	   {107, new cInjuredPart("swollen-ankle", 1, 5, 1, 1, 1, 0)},
	   {108, new cInjuredPart("bruised-ribs", 1, 5, 1, 1, 4, 1)},
	   {109, new cInjuredPart("arm-injury", 1, 5, 1, 1, 4, 1)},
	   {110, new cInjuredPart("dead-leg", 1, 5, 1, 1, 3, 1)},
	   {111, new cInjuredPart("head-injury", 1, 5, 1, 1, 5, 0)},

	   {112, new cInjuredPart("tight-hamstring", 2, 3, 1, 2, 3, 2)},
	   {113, new cInjuredPart("strained-hamstring", 15, 28, 3, 0, 1, 0)},
	   {114, new cInjuredPart("thigh-strain", 15, 28, 3, 0, 1, 0)},
	   {115, new cInjuredPart("groin-strain", 15, 28, 3, 0, 1, 0)},
	   {116, new cInjuredPart("shoulder-injury", 15, 21, 3, 0, 1, 0)},

	   {117, new cInjuredPart("torn-hamstring", 29, 56, 4, 0, 1, 0)},
	   {118, new cInjuredPart("torn-calf-muscle", 29, 56, 4, 0, 1, 0)},
	   {119, new cInjuredPart("torn-groin", 29, 56, 4, 0, 1, 0)},
	   {120, new cInjuredPart("torn-ankle-ligament", 29, 56, 4, 0, 1, 0)},
	   {121, new cInjuredPart("back-injury", 29, 56, 4, 0, 1, 0)},
	   {122, new cInjuredPart("fractured-collarbone", 29, 56, 4, 0, 1, 0)},
	   {123, new cInjuredPart("broken-toe", 29, 56, 4, 0, 1, 0)},
	   {124, new cInjuredPart("broken-metatarsal", 29, 56, 4, 0, 1, 0)},
	   {125, new cInjuredPart("knee-injury", 29, 48, 4, 0, 1, 0)},
	   {126, new cInjuredPart("knee-fracture", 29, 48, 4, 0, 1, 0)},
	   {127, new cInjuredPart("broken-arm", 29, 56, 4, 0, 1, 0)},
	   {128, new cInjuredPart("achilles-tendonitis", 29, 56, 4, 0, 1, 0)},
	   {129, new cInjuredPart("damaged-knee-cartilage", 29, 56, 4, 0, 1, 0)},

	   {130, new cInjuredPart("torn-achilles-tendon", 57, 84, 5, 0, 1, 0)},
	   {131, new cInjuredPart("torn-hamstring", 57, 84, 5, 0, 1, 0)},
	   {132, new cInjuredPart("torn-calf-muscle", 57, 84, 5, 0, 1, 0)},
	   {133, new cInjuredPart("torn-tendon", 57, 84, 5, 0, 1, 0)},
	   {134, new cInjuredPart("torn-knee-ligament", 57, 84, 5, 0, 1, 0)},
	   {135, new cInjuredPart("torn-cruciate-ligament", 57, 84, 5, 0, 1, 0)},
	   {136, new cInjuredPart("broken-foot", 57, 84, 5, 0, 1, 0)},
	   {137, new cInjuredPart("broken-shin-bone", 57, 84, 5, 0, 1, 0)},
	   {138, new cInjuredPart("broken-metatarsal", 57, 84, 5, 0, 1, 0)},
	   {139, new cInjuredPart("broken-ankle", 57, 84, 5, 0, 1, 0)},
	   {140, new cInjuredPart("broken-leg", 57, 84, 5, 0, 1, 0)},
	   {141, new cInjuredPart("damaged-cartilage-in-knee", 57, 84, 5, 0, 1, 0)},
	   {142, new cInjuredPart("slipped-disc", 57, 84, 5, 0, 1, 0)},
	   {143, new cInjuredPart("damaged-cruciate-ligament", 57, 84, 5, 0, 1, 0)},
	   {144, new cInjuredPart("hernia", 57, 84, 5, 0, 1, 0)},

	   {145, new cInjuredPart("concussion", 2, 3, 1, 0, 1, 0)},
	   {146, new cInjuredPart("head-injury", 3, 3, 1, 0, 1, 0)},
	   {147, new cInjuredPart("head-injury", 9, 10, 2, 0, 1, 0)},
	   {148, new cInjuredPart("fractured-cheekbone", 25, 32, 4, 0, 1, 0)},
	   {149, new cInjuredPart("tight-hamstring", 2, 3, 1, 0, 1, 0)},
	   {150, new cInjuredPart("ankle-injury", 4, 6, 2, 0, 1, 0)},

	   {200, new cInjuredPart("foot-injury", 6, 14, 2, 0, 1, 0)},
	   {201, new cInjuredPart("shin-injury", 6, 14, 2, 1, 2, 1)},
	   {202, new cInjuredPart("ankle-injury", 4, 6, 2, 1, 1, 0)},
	   {203, new cInjuredPart("twisted-ankle", 6, 14, 2, 0, 1, 0)},
	   {204, new cInjuredPart("sprained-ankle", 6, 14, 2, 0, 1, 0)},
	   {205, new cInjuredPart("head-injury", 6, 15, 2, 1, 5, 0)},
	   {206, new cInjuredPart("tight-hamstring", 2, 3, 1, 2, 3, 2)},

	   {300, new cInjuredPart("pulled-calf-muscle", 15, 28, 3, 2, 3, 1)},
	   {301, new cInjuredPart("strained-hamstring", 15, 28, 3, 2, 3, 2)},
	   {302, new cInjuredPart("thigh-strain", 15, 28, 3, 2, 3, 1)},
	   {303, new cInjuredPart("groin-strain", 15, 28, 3, 2, 3, 0)},
	   {304, new cInjuredPart("shoulder-injury", 15, 21, 3, 1, 4, 0)},
	   {305, new cInjuredPart("foot-injury", 5, 15, 3, 0, 1, 0)},
	   {306, new cInjuredPart("shin-injury", 5, 15, 3, 1, 2, 1)},
	   {307, new cInjuredPart("ankle-injury", 5, 15, 3, 1, 1, 0)},
	   {308, new cInjuredPart("leg-muscle-injury", 5, 15, 3, 1, 3, 0)},

	   {400, new cInjuredPart("fractured-cheekbone", 25, 32, 4, 1, 5, 1)},
	   {401, new cInjuredPart("torn-hamstring", 29, 56, 4, 2, 3, 2)},
	   {402, new cInjuredPart("torn-calf-muscle", 29, 56, 4, 2, 3, 1)},
	   {403, new cInjuredPart("torn-groin", 29, 56, 4, 2, 3, 0)},
	   {404, new cInjuredPart("torn-ankle-ligament", 29, 56, 4, 2, 1, 2)},
	   {405, new cInjuredPart("back-injury", 29, 56, 4, 1, 4, 2)},
	   {406, new cInjuredPart("fractured-collarbone", 29, 56, 4, 1, 5, 0)},
	   {407, new cInjuredPart("broken-toe", 29, 56, 4, 1, 1, 1)},
	   {408, new cInjuredPart("broken-metatarsal", 29, 56, 4, 1, 1, 0)},
	   {409, new cInjuredPart("knee-injury", 29, 48, 4, 1, 2, 1)},
	   {410, new cInjuredPart("knee-fracture", 29, 48, 4, 1, 2, 1)},
	   {411, new cInjuredPart("broken-arm", 29, 56, 4, 1, 4, 0)},
	   {412, new cInjuredPart("achilles-tendonitis", 29, 56, 4, 2, 1, 2)},
	   {413, new cInjuredPart("damaged-knee-cartilage", 29, 56, 4, 1, 2, 0)},

	   {500, new cInjuredPart("torn-achilles-tendon", 57, 84, 5, 2, 1, 2)},
	   {501, new cInjuredPart("torn-hamstring", 57, 84, 5, 2, 3, 2)},
	   {502, new cInjuredPart("torn-calf-muscle", 57, 84, 5, 2, 3, 1)},
	   {503, new cInjuredPart("torn-tendon", 57, 84, 5, 2, 1, 2)},
	   {504, new cInjuredPart("torn-knee-ligament", 57, 84, 5, 2, 2, 0)},
	   {505, new cInjuredPart("torn-cruciate-ligament", 57, 84, 5, 2, 1, 0)},
	   {506, new cInjuredPart("broken-foot", 57, 84, 5, 1, 1, 0)},
	   {507, new cInjuredPart("broken-shin-bone", 57, 84, 5, 1, 2, 1)},
	   {508, new cInjuredPart("broken-metatarsal", 57, 84, 5, 1, 1, 0)},
	   {509, new cInjuredPart("broken-ankle", 57, 84, 5, 1, 1, 0)},
	   {510, new cInjuredPart("broken-leg", 57, 84, 5, 1, 2, 0)},
	   {511, new cInjuredPart("damaged-cartilage-in-knee", 57, 84, 5, 0, 3, 0)},
	   {512, new cInjuredPart("slipped-disc", 57, 84, 5, 1, 4, 2)},
	   {523, new cInjuredPart("damaged-cruciate-ligament", 57, 84, 5, 1, 1, 0)}
	};

	public Dictionary<int, cInjuredPart> data;

	public cInjuries () {
		// Assigns a reference to the static table, so an edit made through any instance's data is
		// seen by all instances.
		this.data = dataStatic;
	}

	/// <summary>
	/// Bounds are inclusive: length 3 matches 100 (1–5), 112 (2–3) and 146 (3–3) but not 113
	/// (15–28); since minDays is never below 1 and maxDays never above 84, length 0 or 85 gives an
	/// empty list.
	/// </summary>
	public List<int> getInjuryIDsFromLength(int length){
		List<int> ret = new List<int>();
		foreach( KeyValuePair<int, cInjuredPart> kvp in this.data ) {
			cInjuredPart val = kvp.Value;
			if(length >=val.minDays && length <=val.maxDays){
				ret.Add(kvp.Key);
			}
		}
		return ret;
	}

	/// <summary>
	/// Passes obj unchanged to the callback for every entry and keeps the keys it accepts, in the
	/// dictionary's enumeration order.
	/// </summary>
	public List<int> filter(injuryFilterCallback callback, object obj){
		List<int> ret = new List<int>();
		foreach( KeyValuePair<int, cInjuredPart> kvp in this.data ) {
			cInjuredPart val = kvp.Value;
			if(callback(val, obj)){
				ret.Add(kvp.Key);
			}
		}
		return ret;
	}

	/// <summary>
	/// obj carries caller context into the test, such as the boxed severity used by testInj.
	/// </summary>
	public delegate bool injuryFilterCallback(cInjuredPart inf, object obj);

	/// <summary>
	/// obj must be a boxed int: unboxing null throws NullReferenceException and any other type
	/// throws InvalidCastException.
	/// </summary>
	public bool testInj(cInjuredPart inf, object obj){
		var disObj = (int)obj;
		return inf.severity == disObj ? true : false;
	}

	/// <summary>
	/// Collects every id whose severity matches and lets rand.list pick one; severity 2 gives eight
	/// candidates (147, 150 and 200–205), while severities with no entries, such as 0 or 6, leave
	/// the list empty.
	/// </summary>
	public int getTestInjury(int severity){
		var list = this.filter(testInj, severity);
		var id = this.soccerEngine.rand.list(list);
		return id;
	}

	public int getDuration(cInjuredPart injData){
		// Draws between the entry's minDays and maxDays and truncates the float result to whole
		// days.
		return (int)soccerEngine.rand.minMax(injData.minDays, injData.maxDays);
	}

	/// <summary>
	/// Severity 2 or more needs physio, so only severity-1 knocks are excluded.
	/// </summary>
	public bool needsPhysio(cInjuredPart injData){
		return injData.severity > 1;
	}

	/// <summary>
	/// Uses the same threshold of 4 as isMatchEnding, so severity 4 and 5 injuries set both flags
	/// while 2 and 3 need physio only.
	/// </summary>
	public bool needsMedics(cInjuredPart injData){
		return injData.severity >= 4;
	}

	public bool isMatchEnding(cInjuredPart injuryData){
		return injuryData.severity >= 4;
	}

	/// <summary>
	/// True for exactly three engine state values, 404, 405 and 406; any other state returns false.
	/// </summary>
	public bool isInjuryRecordState(int engineState){
		return (engineState == 405) ||
				(engineState == 406) ||
				(engineState == 404) ;
	}

	/// <summary>
	/// The humanDims values are fractions of playerHeight, and the checks run from low to high, so
	/// the first strict bound that the challenge height falls under wins; this relies on the
	/// fractions rising in the order ankle, knee, leg, headHeight, and every key must be present or
	/// the lookup throws KeyNotFoundException. Example: with playerHeight 1.8 and ankle 0.05 the
	/// first cutoff is 0.09, so a challenge at 0.05 returns FOOT.
	/// </summary>
	public int heightToBodyArea(float challengeHeight, float playerHeight, Dictionary<string, float> humanDims){
		int ret = this.height["NONE"];
		if(challengeHeight < (playerHeight * humanDims["ankle"])){
			ret = this.height["FOOT"];
		}
		else if(challengeHeight < (playerHeight * humanDims["knee"])){
			ret = this.height["LOWLEG"];
		}
		else if(challengeHeight < (playerHeight * humanDims["leg"])){
			ret = this.height["HIGHLEG"];
		}
		else if(challengeHeight < (playerHeight * humanDims["headHeight"])){
			ret = this.height["BODY"];
		}
		else if(challengeHeight < (playerHeight)){
			ret = this.height["HEAD"];
		}
		return ret;
	}
}
