/// <summary>
/// The PreviewLabs.PlayerPrefs keys.
/// </summary>
public static class SaveKeys
{
	public const string StageDataClearCountToday = "StageDataClearCountToday";
	public const string UserFirstLoginTimeUtc = "UserFirstLoginTimeUtc";
	public const string IsTodayNewbieMissionClear = "IsTodayNewbieMissionClear";
	public const string NewbieMissionClearCount = "NewbieMissionClearCount";
	public const string FriendTaskID = "FriendTaskID";

	/// <summary>
	/// Builds a per-stage key, so stage 4 gives "StageDataClearCount_4".
	/// </summary>
	public static string getStageDataClearCountKey(int stage)
	{
		return "StageDataClearCount_" + stage;
	}
}
