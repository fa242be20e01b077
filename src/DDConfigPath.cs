/*
 * Holds constant paths for the skill, caster info, target info and affect configs. Each has a
 * prefab path under Config/Prefabs/ and an asset bundle cache path under Assets/CustomAssets/.
 */
using UnityEngine;

public class DDConfigPath
{
    //用于处理 JSON 和技能配置快速找到对应的位置
    public const string CACHE_PREFIX = "Assets/CustomAssets/";       //缓存前缀
    public const string PREFAB_PREFIX = "Config/Prefabs/";           //预设相对前缀
    public const string JSON_PREFIX = "Config/Json/";                //JSON 相对前缀

    //预设相对说明
    public const string SKILL_CONFIG = PREFAB_PREFIX + "SkillConfig";
    public const string CASTERINFO_CONFIG = PREFAB_PREFIX + "CasterInfoConfig";
    public const string TARGETINFO_CONFIG = PREFAB_PREFIX + "TargetInfoConfig";
    public const string AFFECT_CONFIG = PREFAB_PREFIX + "AffectConfig";

    /// <summary>
    /// These are full asset paths that end in the .assetbundle extension. The prefab entries above
    /// are relative and have no extension.
    /// </summary>
    public const string SKILL_CACHE = CACHE_PREFIX + "DDSkillReplaceEditor.assetbundle";
    public const string CASTERINFO_CACHE = CACHE_PREFIX + "DDCasterReplaceEditor.assetbundle";
    public const string TARGETINFO_CACHE = CACHE_PREFIX + "DDTargetReplaceEditor.assetbundle";
    public const string AFFECT_CACHE = CACHE_PREFIX + "DDAffectReplaceEditor.assetbundle";
}
