/*
 * Declares the game's shared enumerations, with declarations only and no behavior. Almost every
 * member has an explicit integer, so adding or reordering members leaves existing values
 * unchanged. Most enums put a NONE, None, Normal or similar member at 0, which is also the value
 * an unassigned enum field holds. Several enums reuse the same names under different numbers, so a
 * cast from one enum to another does not keep the meaning.
 */
using UnityEngine; 
using UnityEngine.UI;

/// <summary>
/// Physic through Water share the numbers 1 to 5 with PhysicDamage through WaterDamage in
/// SkillEffectType. Thunder is 6 here but ThunderDamage is 48 there, and Holy has no match.
/// </summary>
public enum DamageType
{
    NONE = 0,
    Physic = 1,
    Pierce = 2,
    Posion = 3,
    Fire = 4,
    Water = 5,
    Thunder = 6,
    Holy = 7,
}
public enum ProfessionType
{
    NONE = 0,
}
public enum BagType
{
    None = 0,
    HallBag = 1,
    BattleBag = 2,
}
public enum ColorType
{
    White = 0,
    Red = 1,
    Green = 2,
    Yellow = 3,
    Blue = 4,
    Miss = 5
}
public enum CardCollectionType
{
    None = 0,
    Hand = 1,
}
/// <summary>
/// Start and End are 12 and 13, after BigBoss at 11, so they follow the event kinds numerically.
/// </summary>
public enum GateEventType
{
    NONE = 0,
    Monster = 1,  
    SHOP = 2,
    BOX = 3,
    Altar = 4,
    Lubiao = 5,
    Sale = 6,
    Supply = 7,
    BOSS = 8,
    LevelUp = 9,
    TurnTable = 10,
    BigBoss = 11,

    Start = 12,
    End = 13,
}
public enum GateState
{
    Close = 0,
    Open = 1,
    Finish = 2,
}
public enum HallState
{
    NONE = 0,
    RUN = 1,    
    EVENT = 2,
    BATTLE = 3,
}
public enum ButtonTypes
{
    NotDefined = 0,
    Previous = 1, 
    Next = 2,
}
public enum UserSettingDefeine
{
     /// <summary>
     /// There is no NONE entry, so the default value 0 of an unset field is MUSIC_SWITCH.
     /// </summary>
     MUSIC_SWITCH = 0, //音乐开关
     SOUND_SWITCH = 1,
     USER_LEVEL = 2,
}
/// <summary>
/// max has no explicit value and so takes 6, one past physical, which equals the number of members
/// before it, counting none.
/// </summary>
public enum ResType
{
    none = 0,
    coin = 1,
    exp = 2,
    diamond = 3,
    ad = 4,
    physical = 5,
    max,
}
public enum SelectCardType
{
    None = 0,
    handToBag = 1,
    handToUsedAtkCard = 2,
    deadToHand = 3
}
public enum Gender
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2,
}
public enum ItemType
{
    None = 0,
    Seal = 1,
    Cure = 2,
}
/// <summary>
/// An unset ErrorCode is NONE at 0; the four shortfalls are 1 to 4.
/// </summary>
public enum ErrorCode
{
    NONE = 0,
    NotEnoughMp = 1,
    NotEnoughAct = 2,
    NotEnoughPow = 3,
    NotEnoughAttr = 4
}
/// <summary>
/// Names shared with BuffViewType have other numbers here: Armor is 9 here and 1 there, so casting
/// ShowType.Armor (9) to BuffViewType gives WuDi.
/// </summary>
public enum ShowType
{
    None = 0,
    Hurt = 1,
    Cure = 2,
    Mp = 3,
    Act = 4,
    Pow = 5,
    MaxPow = 6,
    CardCount=7,
    Gold = 8,
    Armor = 9, 
    Effect = 10,
    LoseEffect = 11,
    YiShan = 12,
    AmlifyDamage = 13,
    ZhuoShao = 14,
    BingDong = 15,
    ZhongDu = 16,
    SubDamage = 17,
    WuDi = 18, 
    ZhuoShaoBoomNPer = 19,
    Liuxue = 20,
    Miss = 21,
}
/// <summary>
/// Holds ShowType's entries from Armor onward in the same order, without Effect and Miss,
/// renumbered from 1.
/// </summary>
public enum BuffViewType
{
    None = 0,
    Armor = 1,
    LoseEffect = 2,
    YiShan = 3,
    AmlifyDamage = 4,
    ZhuoShao = 5,
    BingDong =6,
    ZhongDu = 7,
    SubDamage = 8,
    WuDi = 9,
    ZhuoShaoBoomNPer = 10,
    Liuxue = 11,
}
public enum HandCardState
{
    Normal = 0,
    Big = 1, 
    Move = 2,
}
public enum UIAudioType
{
    None = 0,
    Click = 1,
    Equip = 2,
    GetGold = 3,
    NewHero = 4,
    OpenUI = 5,
    CloseUI = 6,
    Win = 7,
    Fail = 8,
    GetReward = 9,
    Box = 10,
}

public enum SkillType
{
    NONE = 0,
    SKILL = 1,
    EQUIP = 2,
    BUFF = 3,
}

/// <summary>
/// Values 1 to 94 have no gaps, so the next new entry takes 95. A_ and S_ entries sit in adjacent
/// pairs, e.g. A_Mp 7 and S_Mp 8.
/// </summary>
public enum SkillEffectType
{
    NONE = 0,
    PhysicDamage = 1,
    PierceDamage = 2,
    PosionDamage = 3,
    FireDamage = 4,
    WaterDamage = 5,
    Cure = 6,
    A_Mp = 7,
    S_Mp = 8,
    A_Act = 9,
    S_Act = 10,
    A_CardCount = 11,
    S_CardCount = 12,
    A_Gold = 13,
    S_Gold = 14,
    A_Armor = 15,
    S_Armor = 16,
    ANHp2AOneMp = 17,
    SubAllArmor2NPerHurt = 18,
    Bag2HandRandom = 19,
    Hand2BagRandom = 20,
    CopyNextUseCard2Bag = 21,
    NextCardLoseEffect = 22,
    Hand2DeadRandom = 23,
    YiShan = 24,
    SubArmorNoEnough3Hp = 25,
    HurtDoubleIfOwnerHalfHp = 26,
    AmlifyDamage = 27,
    SubHp = 28,
    SubAllPowToNPerArmor = 29,
    ChangeNPerArmor = 30,
    HpNPerToAmlifyDamage = 31,
    ClearArmor = 32,
    ZhuoShao = 33,
    HurtDoubleIfTargetHalfHp = 34,
    BingDong = 35,
    ZhuoShaoBoomNPer = 36,
    ZhongDu = 37,
    Posion2HpNPer = 38,
    RealCopyToHandCardId = 39,
    Hand2UsedSelectAtkCard2ZhuoShao = 40,
    ArmorN2ZhuoshaoN = 41,
    SubDamage = 42,
    GetOneCardNPer = 43,
    LowHpNPerAddNArmor = 44,
    SetHp = 45,
    WuDi = 46,
    Miss = 47,
    ThunderDamage = 48,
    A_Pow = 49,
    S_Pow = 50,
    A_Energy = 51,
    S_Energy = 52,
    ArmorHurtMaxN = 53,
    CardDead2HandN = 54,
    DoubleNEffect = 55,
    HurtNNoArmorM = 56,
    Liuxue = 57,
    HurtNRandomMXTime = 58,
    RandomHurtM2N = 59,
    ExtraPow = 60,
    DoubleAddArmor = 61,
    GetOtherHandCard = 62,
    HasArmorDoubleHurt = 63,
    Hp50PerDoubleHurtCount = 64,
    Hurt2HalfHp = 65,
    BeHurt50Per = 66,
    DoPosion2Hp = 67,
    DoubleNFireDamage = 68,
    SingleDamageNoSmallMCureN = 69,
    AmlifyYuansuDamage = 70,
    DoubleHuomiao = 71,
    Huomiao2Posion = 72,
    OnePow2OneTimeNThunderDamage = 73,
    SubPow2Armor = 74,
    Huomiao2NFireDamageTime = 75,
    DamageNEvenyMArmor = 76,
    PlayCardBack2Hand = 77,
    EveryMArmor2NYishan = 78,
    DamageOutOfCure = 79,
    CureDoubleN = 80,
    LoseHp2NDamage = 81,
    SubNHp2NDamage = 82,
    SubPow2NHp = 83,
    SubNperHp2MaxPow = 84,
    LoseHp2NArmor = 85,
    SubMArmor2SkillNMaxCountK = 86,
    ChangeMaxPow = 87,
    BeHitNoMoreOne = 88,
    BeHurtChangTarget = 89,
    DieCardWhenOtherPlayCard = 90,
    Hp50PerDoubleHurt = 91,
    CopyToHandCardId = 92,
    SubAllArmor2NPerHp = 93,
    Armor2PierceDamage = 94,
}

public enum TargetType
{
    NONE = 0,
    SELF = 1,
    OTHER = 2,
}

/// <summary>
/// Names shared with SkillEffectType have other numbers, e.g. ZhuoShao is 11 here and 33 there.
/// DoubleNEffect (22) to Hp50PerDoubleHurt (39) keep the relative order of their SkillEffectType
/// namesakes. LiuXue here is spelled Liuxue elsewhere, so a case-sensitive name match fails.
/// </summary>
public enum AttrType
{
    NONE = 0,
    Hp = 1,
    MaxHp = 2,
    Mp = 3,
    Act = 4,
    MaxCardCount = 5,
    Armor = 6,
    Miss = 7,
    YiShan = 8,
    LoseEffect = 9,
    AmlifyDamage = 10,
    ZhuoShao = 11,
    BingDong = 12,
    ZhuoShaoBoomNPer = 13,
    ZhongDu = 14,
    Posion2HpNPer = 15,
    Hand2UsedSelectAtkCard2ZhuoShao = 16,
    TurnAtkCardCount = 17,
    SubDamage = 18,
    WuDi = 19,
    Pow = 20,
    MaxPow = 21,
    DoubleNEffect = 22,
    LiuXue = 23,
    ExtraPow = 24,
    DoubleAddArmor = 25,
    HasArmorDoubleHurt = 26,
    Hp50PerDoubleHurtCount = 27,
    Hurt2HalfHp = 28,
    BeHurt50Per = 29,
    DoPosion2Hp = 30,
    DoubleNFireDamage = 31,
    AmlifyYuansuDamage = 32,
    SubPow2Armor = 33,
    DamageOutOfCure = 34,
    CureDoubleN = 35,
    BeHitNoMoreOne = 36,
    BeHurtChangTarget = 37,
    DieCardWhenOtherPlayCard = 38,
    Hp50PerDoubleHurt = 39,

}

/// <summary>
/// A_ and S_ entries pair up per value, like A_Hp and S_Hp. New triggers go after HurtOtherYuansu
/// at 30.
/// </summary>
public enum BuffTriggerType
{
    /// <summary>
    /// A_Mp and S_Mp are 9 and 10 here but 7 and 8 in SkillEffectType, so a trigger and an effect
    /// with the same name have different values.
    /// </summary>
    NONE = 0,
    Immediate = 1, //立即生效
    TurnStart = 2, //回合开始
    TurnEnd = 3,  //回合结束
    PlayCardForward = 4, //打牌前 
    PlayCardBack = 5,  //打牌后
    BattleStart = 6, //战斗开始
    A_Hp = 7,
    S_Hp = 8,
    A_Mp = 9,
    S_Mp = 10,
    A_Act = 11, 
    S_Act = 12, 
    A_Armor = 13,
    S_Armor = 14,
    PlayAtkCardBack = 15,
    ChangeHp = 16,
    HurtOther = 17,
    HurtOtherPosion = 18,
    BeHit = 19,
   
    BingDongEnd = 20,
    hand2Used = 21,
    TurnFirstAtkCard = 22,
    ZhiMing = 23,
    A_Pow = 24,
    S_Pow = 25,
    A_Energy = 26,
    S_Energy = 27,
    ArmorChange = 28,
    InsertHandCard = 29,
    HurtOtherYuansu = 30,
}

public enum CardType
{
    NONE = 0,
    OC = 1,
    Normal = 2,
}

public enum NumberJumpType
{
    Normal = 0,
    Recover = 1,
    Hurt = 2, 
}

public enum BattleState
{
    Normal = 0,
    Win = 1,
    Fail = 2
}

public enum CardDescType
{
    None = 0,
    Energy = 1,
}

public enum EnergyType
{
    NONE = 0,
    POW = 1,
    ACT = 2,
    MP = 3,
}

public enum TurnTableIndexEnum
{
    up = 0,
    right = 1,
    left = 2,
    small = 3,
    middle = 4,
    big = 5,
    max = 6,
}

/// <summary>
/// Levels count from 0, so a one-based level number needs 1 subtracted, e.g. level 2 maps to lv2
/// (1).
/// </summary>
public enum ChapterDifficulty
{
    lv1 = 0, 
    lv2 = 1, 
}
