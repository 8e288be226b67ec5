//this file is plugin generated, any manual changes will be lost
public static class GPGSIds
{
	/// <summary>
	/// Each value is a Play Games Services id for one leaderboard or achievement.
	/// </summary>
	public const string leaderboard_score = "LEADERBOARD_SCORE_ID";	//score..
	public const string achievement_level_1 = "ACHIEVEMENT_LEVEL_1_ID";
	public const string achievement_cars_unlocked = "ACHIEVEMENT_CARS_UNLOCKED_ID";	//all cars unlocked
	public const string achievement_game_completed = "ACHIEVEMENT_GAME_COMPLETED_ID";	//game completed
}
