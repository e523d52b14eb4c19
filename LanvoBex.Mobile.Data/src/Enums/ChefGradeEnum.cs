namespace LanvoBex.Mobile.Data.Enums;

/// <summary>
/// 厨师等级枚举
/// </summary>
public enum ChefGradeEnum
{
    /// <summary>
    /// 初级厨师
    /// </summary>
    JuniorChef = 0,

    /// <summary>
    /// 中级厨师
    /// </summary>
    IntermediateChef = 1,

    /// <summary>
    /// 高级厨师
    /// </summary>
    SeniorChef = 2,

    /// <summary>
    /// 技师
    /// </summary>
    Technician = 3,

    /// <summary>
    /// 高级技师
    /// </summary>
    SeniorTechnician = 4,

    // The grade lookup codes the chef pages parse into this enum.
    JUNIOR_COOK = JuniorChef,
    INTERMEDIATE_COOK = IntermediateChef,
    SENIOR_COOK = SeniorChef,
    PIZZA_COOKTECHNICIAN = Technician,
    PIZZA_COOKSENIOR_TECHNICIAN = SeniorTechnician,
}
