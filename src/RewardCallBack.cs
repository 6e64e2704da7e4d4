/// <summary>
/// Reports how a rewarded video ended.
/// </summary>
public delegate void RewardCallBack(ShowResult result);
