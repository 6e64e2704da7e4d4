/// <summary>
/// Derives from AbsObjectController without adding any members of its own.
/// </summary>
public class AbsBonus : AbsObjectController
{
}
