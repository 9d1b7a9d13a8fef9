/*
 * Defines flat, serializable data rows that Unity fills from stored data, one class per kind of
 * record, such as soldier levels and types, building levels, taxation, talents, tasks, vitality,
 * world map areas and text, and eras. Each class keeps private fields tagged for serialization and
 * exposes them through read-only expression-bodied properties, so other code can read a loaded row
 * but cannot reassign its values through these members. The serialized keys are the field names,
 * not the property names, so renaming a field stops existing data from reaching it even when the
 * property keeps its name. Only two members write values after creation: the SystemBroadCastInfo
 * constructor and the UnlockChunkInfo.Opend setter.
 */
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// One row per soldier level entry; every numeric stat is stored exactly as loaded, with no
	/// clamping, defaults or combining done in this class, so a Level above LvLimit, for example,
	/// is kept as it is.
	/// </summary>
	[System.Serializable]
	public class SoldierLvTypeInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int soldierLvType;
		[UnityEngine.SerializeField]
		private int subType;
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private int lvLimit;
		[UnityEngine.SerializeField]
		private float subCost;
		[UnityEngine.SerializeField]
		private float subAttack;
		[UnityEngine.SerializeField]
		private float subDef;
		[UnityEngine.SerializeField]
		private int subMeleeAtkSpeed;
		[UnityEngine.SerializeField]
		private float subMeleeAtkDis;
		[UnityEngine.SerializeField]
		private int subMeleeAtk;
		[UnityEngine.SerializeField]
		private int subRemoteAtkSpeed;
		[UnityEngine.SerializeField]
		private float subRemoteAtkDis;
		[UnityEngine.SerializeField]
		private int subRemoteAtk;
		[UnityEngine.SerializeField]
		private int subAmmoAmount;
		[UnityEngine.SerializeField]
		private float mSubHitInit;
		[UnityEngine.SerializeField]
		private float mSubHitAdd;
		[UnityEngine.SerializeField]
		private float mSubHitMul;
		[UnityEngine.SerializeField]
		private float mSubDodgeInit;
		[UnityEngine.SerializeField]
		private float mSubDodgeAdd;
		[UnityEngine.SerializeField]
		private float mSubDodgeMul;
		[UnityEngine.SerializeField]
		private float mSubCritInit;
		[UnityEngine.SerializeField]
		private float mSubCritAdd;
		[UnityEngine.SerializeField]
		private float mSubCritMul;
		[UnityEngine.SerializeField]
		private float subSpeed;
		[UnityEngine.SerializeField]
		private float siegeRatio;
		[UnityEngine.SerializeField]
		private float carryRes;
		[UnityEngine.SerializeField]
		private string model;
		[UnityEngine.SerializeField]
		private string icon;
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<II_ItemInfo> soldierConsume;
		[UnityEngine.SerializeField]
		private SI_ItemInfo typeSkill;
		[UnityEngine.SerializeField]
		private string consumeItem;
		/// <summary>
		/// The field is named mUnlockLimit while its property is UnlockLimit, so the serialized key
		/// keeps the m prefix.
		/// </summary>
		[UnityEngine.SerializeField]
		private string mUnlockLimit;
		private string mConditions;
		[UnityEngine.SerializeField]
		private string unlockConsume;
		[UnityEngine.SerializeField]
		private int consumeValue;
		[UnityEngine.SerializeField]
		private int unlockConsumeValue;
		[UnityEngine.SerializeField]
		private int consumeMoney;
		[UnityEngine.SerializeField]
		private int color;
		/// <summary>
		/// Each property below only returns its field, and none has a setter, so a row can be
		/// changed only by writing its fields directly, as the serializer does.
		/// </summary>
		public int ID => id;
		public int SoldierLvType => soldierLvType;
		public int SubType => subType;
		public int Level => level;
		public int LvLimit => lvLimit;
		public float SubCost => subCost;
		public float SubAttack => subAttack;
		public float SubDef => subDef;
		public int SubMeleeAtkSpeed => subMeleeAtkSpeed;
		public float SubMeleeAtkDis => subMeleeAtkDis;
		public int SubMeleeAtk => subMeleeAtk;
		public int SubRemoteAtkSpeed => subRemoteAtkSpeed;
		public float SubRemoteAtkDis => subRemoteAtkDis;
		public int SubRemoteAtk => subRemoteAtk;
		public int SubAmmoAmount => subAmmoAmount;
		public float SubHitInit => mSubHitInit;
		public float SubHitAdd => mSubHitAdd;
		public float SubHitMul => mSubHitMul;
		public float SubDodgeInit => mSubDodgeInit;
		public float SubDodgeAdd => mSubDodgeAdd;
		public float SubDodgeMul => mSubDodgeMul;
		public float SubCritInit => mSubCritInit;
		public float SubCritAdd => mSubCritAdd;
		public float SubCritMul => mSubCritMul;
		public float SubSpeed => subSpeed;
		public float SiegeRatio => siegeRatio;
		public float CarryRes => carryRes;
		public string Model => model;
		public string Icon => icon;
		public System.Collections.Generic.List<II_ItemInfo> SoldierConsume => soldierConsume;
		public SI_ItemInfo TypeSkill => typeSkill;
		public string ConsumeItem => consumeItem;
		public string UnlockLimit => mUnlockLimit;
		public string UnlockConsume => unlockConsume;
		public int ConsumeValue => consumeValue;
		public int UnlockConsumeValue => unlockConsumeValue;
		public int ConsumeMoney => consumeMoney;
		public int Color => color;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Row keyed by ID that carries a SoldierSubType together with a SoldierType and an ActorType,
	/// plus battle model and icon names held as strings.
	/// </summary>
	[System.Serializable]
	public class SoldierSubTypeInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int soldierSubType;
		[UnityEngine.SerializeField]
		private int soldierType;
		[UnityEngine.SerializeField]
		private int actorType;
		[UnityEngine.SerializeField]
		private string battleModel;
		[UnityEngine.SerializeField]
		private string icon;
		public int ID => id;
		public int SoldierSubType => soldierSubType;
		public int SoldierType => soldierType;
		public int ActorType => actorType;
		public string BattleModel => battleModel;
		public string Icon => icon;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Per-soldier-type tuning values; apart from the two ints and the model name every value is a
	/// float and is returned unchanged.
	/// </summary>
	[System.Serializable]
	public class SoldierTypeDataInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		/// <summary>
		/// The key is spelled soliderType, and the property SoliderType keeps that spelling, so
		/// correcting either breaks loading or callers.
		/// </summary>
		[UnityEngine.SerializeField]
		private int soliderType;
		[UnityEngine.SerializeField]
		private float radius;
		[UnityEngine.SerializeField]
		private float intervalDisX;
		[UnityEngine.SerializeField]
		private float intervalDisZ;
		[UnityEngine.SerializeField]
		private float actorNumsMul;
		[UnityEngine.SerializeField]
		private float height;
		[UnityEngine.SerializeField]
		private float maxAcceleration;
		[UnityEngine.SerializeField]
		private float collisionQueryRange;
		[UnityEngine.SerializeField]
		private float pathOptimizationRange;
		[UnityEngine.SerializeField]
		private float freeDistance;
		[UnityEngine.SerializeField]
		private float marchTime;
		[UnityEngine.SerializeField]
		private string battleModel;
		public int ID => id;
		public int SoliderType => soliderType;
		public float Radius => radius;
		public float IntervalDisX => intervalDisX;
		public float IntervalDisZ => intervalDisZ;
		public float ActorNumsMul => actorNumsMul;
		public float Height => height;
		public float MaxAcceleration => maxAcceleration;
		public float CollisionQueryRange => collisionQueryRange;
		public float PathOptimizationRange => pathOptimizationRange;
		public float FreeDistance => freeDistance;
		public float MarchTime => marchTime;
		public string BattleModel => battleModel;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Pairs a SoldierType with a SoldierSubType under an ID; it holds the same two numbers as
	/// SoldierSubTypeInfo but none of its model or icon data, and the two types are not
	/// interchangeable.
	/// </summary>
	[System.Serializable]
	public class SoldiertypeInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int soldierType;
		[UnityEngine.SerializeField]
		private int soldierSubType;
		public int ID => id;
		public int SoldierType => soldierType;
		public int SoldierSubType => soldierSubType;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// All three values are strings, ID included, so comparing IDs means comparing text rather than
	/// numbers.
	/// </summary>
	[System.Serializable]
	public class SoundsInfo
	{
		[UnityEngine.SerializeField]
		private string id;
		/// <summary>
		/// The fields are capitalized (Clip, Bank) while their properties are lower-case (clip,
		/// bank), so the serialized keys are Clip and Bank.
		/// </summary>
		[UnityEngine.SerializeField]
		private string Clip;
		[UnityEngine.SerializeField]
		private string Bank;
		public string ID => id;
		public string clip => Clip;
		public string bank => Bank;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Per-level row whose Output stays as raw text; nothing in this class parses or checks it.
	/// </summary>
	[System.Serializable]
	public class StoneDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string output;
		public int Level => level;
		public string Output => output;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same two fields as StoneDetailInfo but a separate type, so a list of one cannot hold rows of
	/// the other.
	/// </summary>
	[System.Serializable]
	public class StoneDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string output;
		public int Level => level;
		public string Output => output;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// StoneSpeedAdd is a string, not a number, so it has to be converted before any arithmetic.
	/// </summary>
	[System.Serializable]
	public class StoneFacDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string stoneSpeedAdd;
		public int Level => level;
		public string StoneSpeedAdd => stoneSpeedAdd;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Per-level caps for four resources, each held as a string and returned exactly as loaded.
	/// </summary>
	[System.Serializable]
	public class StorageDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string maxCrop;
		[UnityEngine.SerializeField]
		private string maxWood;
		[UnityEngine.SerializeField]
		private string maxMetal;
		[UnityEngine.SerializeField]
		private string maxStone;
		public int Level => level;
		public string MaxCrop => maxCrop;
		public string MaxWood => maxWood;
		public string MaxMetal => maxMetal;
		public string MaxStone => maxStone;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same fields as StorageDetailInfo in a separate, unrelated type, so neither can be passed
	/// where the other is expected.
	/// </summary>
	[System.Serializable]
	public class StorageDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string maxCrop;
		[UnityEngine.SerializeField]
		private string maxWood;
		[UnityEngine.SerializeField]
		private string maxMetal;
		[UnityEngine.SerializeField]
		private string maxStone;
		public int Level => level;
		public string MaxCrop => maxCrop;
		public string MaxWood => maxWood;
		public string MaxMetal => maxMetal;
		public string MaxStone => maxStone;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Sub-type row that nests a UnityEngine.Vector2, which Unity serializes as its x and y
	/// components under the actorUIOffset key.
	/// </summary>
	[System.Serializable]
	public class SubSoldierTypeDataInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int subSoldierType;
		[UnityEngine.SerializeField]
		private int soldierType;
		[UnityEngine.SerializeField]
		private float actorNumsMul;
		[UnityEngine.SerializeField]
		private UnityEngine.Vector2 actorUIOffset;
		[UnityEngine.SerializeField]
		private string battleModel;
		[UnityEngine.SerializeField]
		private int maxRangeTargets;
		/// <summary>
		/// DamageRange is text while MaxRangeTargets is an int, so only the latter can be used in
		/// arithmetic directly.
		/// </summary>
		[UnityEngine.SerializeField]
		private string damageRange;
		[UnityEngine.SerializeField]
		private float uiSoldierScale;
		public int ID => id;
		public int SubSoldierType => subSoldierType;
		public int SoldierType => soldierType;
		public float ActorNumsMul => actorNumsMul;
		public UnityEngine.Vector2 ActorUIOffset => actorUIOffset;
		public string BattleModel => battleModel;
		public int MaxRangeTargets => maxRangeTargets;
		public string DamageRange => damageRange;
		public float UISoldierScale => uiSoldierScale;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Unlike the other rows, this one can be built in code through its constructor as well as
	/// filled by deserialization.
	/// </summary>
	[System.Serializable]
	public class SystemBroadCastInfo
	{
		[UnityEngine.SerializeField]
		private string id;
		[UnityEngine.SerializeField]
		private PriorityEnum priority;
		[UnityEngine.SerializeField]
		private int count;
		[UnityEngine.SerializeField]
		private int ti;
		/// <summary>
		/// Takes priority as an int and casts it to PriorityEnum; C# enum casts do not check range,
		/// so passing 3 stores Normal while passing 9 stores 9, which matches no named member. The
		/// ti argument is read back through Timer.
		/// </summary>
		public SystemBroadCastInfo(string id, int priority, int count, int ti)
		{
			this.id = id;
			this.priority = (PriorityEnum)priority;
			this.count = count;
			this.ti = ti;
		}
		public string ID => id;
		public PriorityEnum Priority => priority;
		public int Count => count;
		/// <summary>
		/// Timer reads the field ti, so the serialized key stays ti.
		/// </summary>
		public int Timer => ti;
		/// <summary>
		/// 优先级
		/// </summary>
		public enum PriorityEnum
		{
			/// <summary>
			/// Numbering runs opposite to the names: Highest is 0 and Lowest is 6, so sorting by
			/// numeric value in ascending order puts Highest first.
			/// </summary>
			Highest = 0,
			Higher = 1,
			High = 2,
			Normal = 3,
			Low = 4,
			Lower = 5,
			Lowest = 6,
		}
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Holds a TreeID and a PointID as ints and the PointName as text.
	/// </summary>
	[System.Serializable]
	public class TalentPointInfo
	{
		[UnityEngine.SerializeField]
		private int treeID;
		[UnityEngine.SerializeField]
		private string pointName;
		[UnityEngine.SerializeField]
		private int pointID;
		public int TreeID => treeID;
		public string PointName => pointName;
		public int PointID => pointID;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Row keyed by ID with a TreeID, a PointID and an int named Either.
	/// </summary>
	[System.Serializable]
	public class TalentTreeInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int treeID;
		[UnityEngine.SerializeField]
		private int pointID;
		[UnityEngine.SerializeField]
		private int either;
		/// <summary>
		/// The name is spelled ConditonPointID in both field and property, and it holds a list of
		/// II_ItemInfo rather than plain ints; the property returns the same list instance, not a
		/// copy.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<II_ItemInfo> conditonPointID;
		public int ID => id;
		public int TreeID => treeID;
		public int PointID => pointID;
		public int Either => either;
		public System.Collections.Generic.List<II_ItemInfo> ConditonPointID => conditonPointID;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Task row keyed by TaskID; the three bool flags and the int codes are stored as loaded, while
	/// CriteriaInfo and AwardID remain unparsed strings.
	/// </summary>
	[System.Serializable]
	public class TaskMainInfo
	{
		[UnityEngine.SerializeField]
		private int taskID;
		[UnityEngine.SerializeField]
		private int type;
		[UnityEngine.SerializeField]
		private int criteriaType;
		[UnityEngine.SerializeField]
		private string criteriaInfo;
		[UnityEngine.SerializeField]
		private int totalCount;
		[UnityEngine.SerializeField]
		private string awardID;
		[UnityEngine.SerializeField]
		private bool autoSubmit;
		[UnityEngine.SerializeField]
		private bool needLoc;
		[UnityEngine.SerializeField]
		private int position;
		[UnityEngine.SerializeField]
		private bool show;
		[UnityEngine.SerializeField]
		private string panelName;
		[UnityEngine.SerializeField]
		private int clientGuideID;
		public int TaskID => taskID;
		public int Type => type;
		public int CriteriaType => criteriaType;
		public string CriteriaInfo => criteriaInfo;
		public int TotalCount => totalCount;
		public string AwardID => awardID;
		public bool AutoSubmit => autoSubmit;
		public bool NeedLoc => needLoc;
		public int Position => position;
		public bool Show => show;
		public string PanelName => panelName;
		public int ClientGuideID => clientGuideID;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// The tavern pair differs from the other Detail and DetailSub pairs: this row carries
	/// WorldRecruitCD, while TavernDetailSubInfo carries RegionRecruitCD instead.
	/// </summary>
	[System.Serializable]
	public class TavernDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string worldRecruitCD;
		public int Level => level;
		public string WorldRecruitCD => worldRecruitCD;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same shape as TavernDetailInfo except for the name of its string value.
	/// </summary>
	[System.Serializable]
	public class TavernDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string regionRecruitCD;
		public int Level => level;
		public string RegionRecruitCD => regionRecruitCD;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// All three values are ints, so TaxationAdd is a whole number; the row has a CityType and a
	/// BuildLevel and no ID field.
	/// </summary>
	[System.Serializable]
	public class TaxationCastleInfo
	{
		[UnityEngine.SerializeField]
		private int cityType;
		[UnityEngine.SerializeField]
		private int buildLevel;
		[UnityEngine.SerializeField]
		private int taxationAdd;
		public int CityType => cityType;
		public int BuildLevel => buildLevel;
		public int TaxationAdd => taxationAdd;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// The key is spelled taxtionRatio and the property TaxtionRatio keeps that spelling; renaming
	/// the field stops it from loading, and renaming the property breaks callers.
	/// </summary>
	[System.Serializable]
	public class TaxationDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string taxtionRatio;
		public int Level => level;
		public string TaxtionRatio => taxtionRatio;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same fields as TaxationDetailInfo in a separate type.
	/// </summary>
	[System.Serializable]
	public class TaxationDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string taxtionRatio;
		public int Level => level;
		public string TaxtionRatio => taxtionRatio;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Combines integer BuildLevel and TaxationCount with a nested FF_ItemInfo for TaxationRatio.
	/// </summary>
	[System.Serializable]
	public class TaxationInfo
	{
		[UnityEngine.SerializeField]
		private int buildLevel;
		[UnityEngine.SerializeField]
		private int taxationCount;
		[UnityEngine.SerializeField]
		private FF_ItemInfo taxationRatio;
		public int BuildLevel => buildLevel;
		public int TaxationCount => taxationCount;
		public FF_ItemInfo TaxationRatio => taxationRatio;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// The type name is spelled Detial; both values are strings returned as loaded.
	/// </summary>
	[System.Serializable]
	public class TechnologyCenterDetialInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string techSpeedUp;
		[UnityEngine.SerializeField]
		private string techCostReduce;
		public int Level => level;
		public string TechSpeedUp => techSpeedUp;
		public string TechCostReduce => techCostReduce;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Terrain is an int while BuffID is a string, so matching rows to buffs compares text.
	/// </summary>
	[System.Serializable]
	public class TerrainBuffInfo
	{
		[UnityEngine.SerializeField]
		private int terrain;
		[UnityEngine.SerializeField]
		private string buffID;
		[UnityEngine.SerializeField]
		private string buffName;
		[UnityEngine.SerializeField]
		private string buffIcon;
		[UnityEngine.SerializeField]
		private string buffDes;
		/// <summary>
		/// EffectID is handed out as the same list instance, so a caller that modifies it alters
		/// this row.
		/// </summary>
		[UnityEngine.SerializeField]
		private System.Collections.Generic.List<int> effectID;
		public int Terrain => terrain;
		public string BuffID => buffID;
		public string BuffName => buffName;
		public string BuffIcon => buffIcon;
		public string BuffDes => buffDes;
		public System.Collections.Generic.List<int> EffectID => effectID;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Uses the m-prefixed keys mLevel and mTowerDes rather than level, so data for this type must
	/// use those names.
	/// </summary>
	[System.Serializable]
	public class TowerDetailInfo
	{
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mTowerDes;
		public int Level => mLevel;
		public string TowerDes => mTowerDes;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same fields and keys as TowerDetailInfo in a separate type.
	/// </summary>
	[System.Serializable]
	public class TowerDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mTowerDes;
		public int Level => mLevel;
		public string TowerDes => mTowerDes;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// GroupCount is held as a string despite its name, so it needs converting before arithmetic.
	/// </summary>
	[System.Serializable]
	public class TradeDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string groupCount;
		public int Level => level;
		public string GroupCount => groupCount;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Like the tower rows, the keys are mLevel and mTrapDes rather than level.
	/// </summary>
	[System.Serializable]
	public class TrapDetailInfo
	{
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mTrapDes;
		public int Level => mLevel;
		public string TrapDes => mTrapDes;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same fields and keys as TrapDetailInfo in a separate type.
	/// </summary>
	[System.Serializable]
	public class TrapDetailSubInfo
	{
		[UnityEngine.SerializeField]
		private int mLevel;
		[UnityEngine.SerializeField]
		private string mTrapDes;
		public int Level => mLevel;
		public string TrapDes => mTrapDes;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Describes one chunk with a Position and a ColliderSize as Vector3 values; it is the only row
	/// here with a writable property.
	/// </summary>
	[System.Serializable]
	public class UnlockChunkInfo
	{
		[UnityEngine.SerializeField]
		private int chunkID;
		[UnityEngine.SerializeField]
		private int openType;
		[UnityEngine.SerializeField]
		private int resourcesID;
		[UnityEngine.SerializeField]
		private int buildID;
		[UnityEngine.SerializeField]
		private int layer;
		[UnityEngine.SerializeField]
		private UnityEngine.Vector3 position;
		[UnityEngine.SerializeField]
		private UnityEngine.Vector3 colliderSize;
		[UnityEngine.SerializeField]
		private string modelPath;
		/// <summary>
		/// Serialized like the other fields, so the flag travels with the row whenever it is
		/// serialized again; the Opend setter below writes it directly, with no checks or
		/// notifications.
		/// </summary>
		[UnityEngine.SerializeField]
		private bool mOpend;
		public int ChunkID => chunkID;
		public int OpenType => openType;
		public int ResourcesID => resourcesID;
		public int BuildID => buildID;
		public int Layer => layer;
		public UnityEngine.Vector3 Position => position;
		public UnityEngine.Vector3 ColliderSize => colliderSize;
		public string ModelPath => modelPath;
		public bool Opend
		{
			get { return mOpend; }
			set { mOpend = value; }
		}
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Row keyed by ID with a Prop string, an icon name and an int Value.
	/// </summary>
	[System.Serializable]
	public class UnlockConditionInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private string prop;
		[UnityEngine.SerializeField]
		private string icon;
		/// <summary>
		/// The field value and the property Value differ only in case; inside the get-only
		/// expression body, value names this field, since the value keyword exists only in setters.
		/// </summary>
		[UnityEngine.SerializeField]
		private int  value;
		public int ID => id;
		public string Prop => prop;
		public string Icon => icon;
		public int  Value => value;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Pairs an Era and an Index with a required VitalityCount and a Reward kept as a raw string.
	/// </summary>
	[System.Serializable]
	public class VitalityRewardInfo
	{
		[UnityEngine.SerializeField]
		private int mEra;
		[UnityEngine.SerializeField]
		private int mIndex;
		/// <summary>
		/// 需求历练数量
		/// </summary>
		[UnityEngine.SerializeField]
		private int mVitalityCount;
		[UnityEngine.SerializeField]
		private string mReward;
		public int Era => mEra;
		public int Index => mIndex;
		public int VitalityCount => mVitalityCount;
		public string Reward => mReward;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Local is stored as a LocalType, so the serialized value must be one that type accepts;
	/// TargetPos is a string, not a vector.
	/// </summary>
	[System.Serializable]
	public class VitalityTaskInfo
	{
		[UnityEngine.SerializeField]
		private int mID;
		[UnityEngine.SerializeField]
		private int mMaxCount;
		[UnityEngine.SerializeField]
		private int mValue;
		[UnityEngine.SerializeField]
		private string mVitalityName;
		[UnityEngine.SerializeField]
		private string mVitalityDes;
		[UnityEngine.SerializeField]
		private LocalType mLocal;
		[UnityEngine.SerializeField]
		private string mTargetPos;
		public int ID => mID;
		public int MaxCount => mMaxCount;
		public int Value => mValue;
		public string VitalityName => mVitalityName;
		public string VitalityDes => mVitalityDes;
		public LocalType Local => mLocal;
		public string TargetPos => mTargetPos;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Durability is a string per level, returned unparsed.
	/// </summary>
	[System.Serializable]
	public class WallDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string durability;
		public int Level => level;
		public string Durability => durability;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Same shape as StoneFacDetailInfo, with WoodSpeedAdd in place of StoneSpeedAdd; both are
	/// strings.
	/// </summary>
	[System.Serializable]
	public class WoodFacDetailInfo
	{
		[UnityEngine.SerializeField]
		private int level;
		[UnityEngine.SerializeField]
		private string woodSpeedAdd;
		public int Level => level;
		public string WoodSpeedAdd => woodSpeedAdd;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Map area row with integer X and Y plus integer OffsetX and OffsetY; Rotation is its only
	/// float.
	/// </summary>
	[System.Serializable]
	public class WorldAreaInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int x;
		[UnityEngine.SerializeField]
		private int y;
		[UnityEngine.SerializeField]
		private int cityType;
		[UnityEngine.SerializeField]
		private int cityLevel;
		/// <summary>
		/// The field is mLevel1ID and its property level1ID is the one lower-case property in this
		/// class.
		/// </summary>
		[UnityEngine.SerializeField]
		private string mLevel1ID;
		[UnityEngine.SerializeField]
		private int offsetX;
		[UnityEngine.SerializeField]
		private int offsetY;
		[UnityEngine.SerializeField]
		private string textShowLayer;
		[UnityEngine.SerializeField]
		private float rotation;
		[UnityEngine.SerializeField]
		private int textSize;
		[UnityEngine.SerializeField]
		private string cityIcon;
		[UnityEngine.SerializeField]
		private string cityName;
		[UnityEngine.SerializeField]
		private string areaBuffID;
		[UnityEngine.SerializeField]
		private string occupyBuffID;
		[UnityEngine.SerializeField]
		private string occupyDesc;
		[UnityEngine.SerializeField]
		private string trueName;
		public int ID => id;
		public int X => x;
		public int Y => y;
		public int CityType => cityType;
		public int CityLevel => cityLevel;
		public string level1ID => mLevel1ID;
		public int OffsetX => offsetX;
		public int OffsetY => offsetY;
		public string TextShowLayer => textShowLayer;
		public float Rotation => rotation;
		public int TextSize => textSize;
		public string CityIcon => cityIcon;
		public string CityName => cityName;
		public string AreaBuffID => areaBuffID;
		public string OccupyBuffID => occupyBuffID;
		public string OccupyDesc => occupyDesc;
		public string TrueName => trueName;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Has every field of WorldTextsInfo plus LocationX and LocationY but does not derive from it,
	/// so code that takes a WorldTextsInfo cannot receive this type.
	/// </summary>
	[System.Serializable]
	public class WorldTextsBornInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int showType;
		[UnityEngine.SerializeField]
		private int x;
		[UnityEngine.SerializeField]
		private int y;
		/// <summary>
		/// The key is spelled regionStting, and the property RegionStting keeps that spelling.
		/// </summary>
		[UnityEngine.SerializeField]
		private string regionStting;
		[UnityEngine.SerializeField]
		private string textShowLayer;
		[UnityEngine.SerializeField]
		private float rotation;
		[UnityEngine.SerializeField]
		private int textSize;
		[UnityEngine.SerializeField]
		private int locationX;
		[UnityEngine.SerializeField]
		private int locationY;
		public int ID => id;
		public int ShowType => showType;
		public int X => x;
		public int Y => y;
		public string RegionStting => regionStting;
		public string TextShowLayer => textShowLayer;
		public float Rotation => rotation;
		public int TextSize => textSize;
		public int LocationX => locationX;
		public int LocationY => locationY;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// Text placement row with int X, Y and TextSize, a float Rotation and string layer and region
	/// values.
	/// </summary>
	[System.Serializable]
	public class WorldTextsInfo
	{
		[UnityEngine.SerializeField]
		private int id;
		[UnityEngine.SerializeField]
		private int showType;
		[UnityEngine.SerializeField]
		private int x;
		[UnityEngine.SerializeField]
		private int y;
		[UnityEngine.SerializeField]
		private string regionStting;
		[UnityEngine.SerializeField]
		private string textShowLayer;
		[UnityEngine.SerializeField]
		private float rotation;
		[UnityEngine.SerializeField]
		private int textSize;
		public int ID => id;
		public int ShowType => showType;
		public int X => x;
		public int Y => y;
		public string RegionStting => regionStting;
		public string TextShowLayer => textShowLayer;
		public float Rotation => rotation;
		public int TextSize => textSize;
	}
}
namespace Civilization.Lanuch.Serializer
{
	/// <summary>
	/// MinTime and MaxTime are longs, the only 64-bit values in this file, while ConditionTime and
	/// ConditionNums are strings.
	/// </summary>
	[System.Serializable]
	public class WorldTrendInfo
	{
		[UnityEngine.SerializeField]
		private int eraIndex;
		[UnityEngine.SerializeField]
		private int param1;
		[UnityEngine.SerializeField]
		private int param2;
		[UnityEngine.SerializeField]
		private string ageName;
		/// <summary>
		/// agIcon and resultTile are spelled that way, and their properties AgIcon and ResultTile
		/// keep it.
		/// </summary>
		[UnityEngine.SerializeField]
		private string agIcon;
		[UnityEngine.SerializeField]
		private string conditionTime;
		[UnityEngine.SerializeField]
		private string conditionNums;
		[UnityEngine.SerializeField]
		private string result;
		[UnityEngine.SerializeField]
		private long minTime;
		[UnityEngine.SerializeField]
		private long maxTime;
		[UnityEngine.SerializeField]
		private string conditionTitle;
		[UnityEngine.SerializeField]
		private string resultTile;
		[UnityEngine.SerializeField]
		private int guildLevel;
		/// <summary>
		/// The key carries the m prefix (mAllianceActivity) that its property AllianceActivity
		/// drops.
		/// </summary>
		[UnityEngine.SerializeField]
		private string mAllianceActivity;
		public int EraIndex => eraIndex;
		public int Param1 => param1;
		public int Param2 => param2;
		public string AgeName => ageName;
		public string AgIcon => agIcon;
		public string ConditionTime => conditionTime;
		public string ConditionNums => conditionNums;
		public string Result => result;
		public long MinTime => minTime;
		public long MaxTime => maxTime;
		public string ConditionTitle => conditionTitle;
		public string ResultTile => resultTile;
		public int GuildLevel => guildLevel;
		public string AllianceActivity => mAllianceActivity;
	}
}
