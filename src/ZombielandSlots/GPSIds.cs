/*
 * Keeps this namespace's package name, five achievement identifiers and one leaderboard identifier
 * as string constants.
 */
namespace ZombielandSlots
{
	static public class GPSIds
	{
		public const string package_name = "com.alvetia.zombielandlasvegas";
		/// <summary>
		/// These achievement names use spelled-out numbers, so code written against the digit-named
		/// classes won't compile here.
		/// </summary>
		public const string achievement_one = "YOUR_ACHIEVEMENT_1_ID";
		public const string achievement_two = "YOUR_ACHIEVEMENT_2_ID";
		public const string achievement_three = "YOUR_ACHIEVEMENT_3_ID";
		public const string achievement_four = "YOUR_ACHIEVEMENT_4_ID";
		public const string achievement_five = "YOUR_ACHIEVEMENT_5_ID";
		public const string leaderboard_zombieland_leaderboard = "YOUR_LEADERBOARD_ID";
	}
}
