/*
 * Static accessors that read and write fields of the single SaveUserData held by
 * SaveData.Instance, so a change here changes the save in memory; nothing here writes to disk.
 */
namespace Bridge
{
	/// <summary>
	/// The player's values, kept in the save.
	/// </summary>
	public static class PlayerData
	{
		private static SaveUserData user()
		{
			return SaveData.Instance.getGameData().getUserData();
		}

		public static int getItemStageNum() { return user().itemStageNum_; }

		public static bool getHeartInfinite() { return user().heartInfinite_; }

		public static int getHeart() { return user().heart_; }

		public static int getBonusJewel() { return user().bonusJewel_; }

		public static void setBonusJewel(int jewel) { user().bonusJewel_ = jewel; }

		public static int getCurrentStage() { return user().currentStage_; }

		public static void addCoin(int coin) { user().coin_ += coin; }
	}
}
