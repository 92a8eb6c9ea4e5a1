/*
 * Loads each config table from a JSON array in Resources/Config into typed rows keyed by Id. The
 * single TemplateData instance builds every table when it is first touched, so a missing file or a
 * repeated Id fails at that first access. TalentTemplate adds a second index from Type and Lv to
 * the same rows. LitJson fills the row classes from JSON keys that match their public field names.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class TemplateItem
{
    public int Id;
}

/// <summary>
/// The rows of one table, keyed by Id, read from a JSON array in Resources/Config.
/// </summary>
public class Template<T> where T : TemplateItem
{
    public Dictionary<int, T> m_templateItems = new Dictionary<int, T>();

    public Template(string name)
    {
        // A missing file makes Resources.Load give null, and reading .text then throws
        // NullReferenceException.
        foreach (T item in JsonMapper.ToObject<List<T>>(Resources.Load<TextAsset>("Config/" + name).text))
        {
            // A repeated Id throws ArgumentException, which stops the whole table.
            m_templateItems.Add(item.Id, item);
        }
    }
}

public class TalentTemplate : Template<TalentTemplateItem>
{
    /// <summary>
    /// Type, then Lv, to the row.
    /// </summary>
    public Dictionary<int, Dictionary<int, TalentTemplateItem>> typeLvDic = new Dictionary<int, Dictionary<int, TalentTemplateItem>>();

    public TalentTemplate(string name) : base(name)
    {
        // The base constructor has already filled m_templateItems, so every row is indexed here.
        foreach (var item in m_templateItems.Values)
        {
            if (!typeLvDic.ContainsKey(item.Type))
            {
                typeLvDic.Add(item.Type, new Dictionary<int, TalentTemplateItem>());
            }
            // Two rows with the same Type and Lv throw ArgumentException.
            typeLvDic[item.Type].Add(item.Lv, item);
        }
    }
}

public class TemplateData
{
    /// <summary>
    /// Static readonly, so a load failure in any table surfaces as TypeInitializationException at
    /// the first use of Instance.
    /// </summary>
    public static readonly TemplateData Instance = new TemplateData();

    public Template<RoleTemplateItem> roleTemplate = new Template<RoleTemplateItem>("Role");
    public Template<ChapterTemplateItem> chapterTemplate = new Template<ChapterTemplateItem>("Chapter");
    public Template<ConstantTemplateItem> constantTemplate = new Template<ConstantTemplateItem>("Constant");
    public Template<LevelTemplateItem> levelTemplate = new Template<LevelTemplateItem>("Level");
    public Template<CardTemplateItem> cardTemplate = new Template<CardTemplateItem>("Card");
    public Template<GateTemplateItem> gateTemplate = new Template<GateTemplateItem>("Gate");
    public TalentTemplate talentTemplate = new TalentTemplate("Talent");
    public Template<AltarTemplateItem> altarTemplate = new Template<AltarTemplateItem>("Altar");
    public Template<SealTemplateItem> sealTemplate = new Template<SealTemplateItem>("Seal");
}

public class RoleTemplateItem : TemplateItem
{
    public List<int> BirthCard;
    //角色可选
    public bool IsOpen;
}

public class ChapterTemplateItem : TemplateItem
{
    public string Map;
    public List<int> GateList;
}

public class ConstantTemplateItem : TemplateItem
{
    public string Value;
}

public class LevelTemplateItem : TemplateItem
{
    public int Exp;
    public int Count;
    public int Pow;
    public int Blood;
}

public class CardTemplateItem : TemplateItem
{
    public string Name;
    public CardType CardType;
    public int BaseCardId;
    public int MaxCount;
    public int NextLvId;
    public int Price;
    //[从, 到]
    public int[] UnLockGate;
    //null：所有角色
    public List<int> RoleList;
}

public class GateTemplateItem : TemplateItem
{
    public GateEventType[] EventType;
}

public class TalentTemplateItem : TemplateItem
{
    public int Type;
    public int Lv;
}

public class AltarTemplateItem : TemplateItem
{
    public int Talent;
    public int LockGate;
}

public class SealTemplateItem : TemplateItem
{
}
