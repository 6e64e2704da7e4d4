/// <summary>
/// Job ids that the game reports as plain ints through EventGamePlayManager.UpdateJobData:
/// 200 + IndexJobBase.
/// </summary>
public static class JOB_TYPE
{
    public const int REVIVE = 200 + (int)IndexJobBase.USER_CONTINUES;
}
