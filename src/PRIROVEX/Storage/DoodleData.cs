/*
 * Keeps level progress in DataStore as integer settings. Each level has a status stored under
 * "Level" plus a five-digit number, and each world has a status. A count of finished levels is
 * cached under keyTopLevelDone. Saving a level that had no stored status raises that count by one.
 * GetTopLevelDone rebuilds the count from world and level statuses when it is missing.
 */
using zaldeZo.Gui.join.LevelManagement;
using System.Xml.Serialization;

namespace PRIROVEX.Storage
{
	internal class DoodleData
	{

		private static string NEXT_LEVEL_TO_DO = "NEXT_LEVEL_TO_DO";

		private static string keyTopLevelDone = "keyTopLevelDone";

		public static string KeyWorldStatus = "KeyWorldStatus";

		public static string[] rewardIds;

		static DoodleData()
		{
			DoodleData.rewardIds = new string[] { "lvl40+", "lvl80+", "lvl120+" };
		}

		public DoodleData()
		{
		}

		public static void SaveScoreForLevel(int level, LevelStatus newScore)
		{
			// Level 7 becomes the key "Level00007".
			string key = string.Concat("Level", level.ToString().PadLeft(5, '0'));
			LevelStatus statusForLevel = DoodleData.GetStatusForLevel(level);
			// Only a level with no stored status raises the count, so saving the same level again
			// never counts it twice.
			if (statusForLevel == LevelStatus.NotDone)
			{
				int topLevelDone = DoodleData.GetTopLevelDone();
				DataStore.save(DoodleData.keyTopLevelDone, topLevelDone + 1);
			}
			int score = (int)statusForLevel;
			// Keeps the higher integer status: stored 2 with new 1 stays 2.
			score = System.Math.Max(score, (int)newScore);
			DataStore.save(key, score);
		}

		public static LevelStatus GetStatusForLevel(int level)
		{
			string key = string.Concat("Level", level.ToString().PadLeft(5, '0'));
			// Testing presence first separates a stored 0 from a missing key, which loadInteger
			// would also report as 0.
			if (!DataStore.get_ApplicationSettings().ContainsKey(key))
			{
				return LevelStatus.NotDone;
			}
			return (LevelStatus)DataStore.loadInteger(key);
		}

		public static int GetNextLevelToDo()
		{
			if (!DataStore.get_ApplicationSettings().ContainsKey(DoodleData.NEXT_LEVEL_TO_DO))
			{
				// Absent means play starts at level 1.
				return 1;
			}
			return DataStore.loadInteger(DoodleData.NEXT_LEVEL_TO_DO);
		}

		public static int GetTopLevelDone()
		{
			if (DataStore.get_ApplicationSettings().ContainsKey(DoodleData.keyTopLevelDone))
			{
				return DataStore.loadInteger(DoodleData.keyTopLevelDone);
			}
			int topLevelDone = DoodleData.CalculateTopLevelDone();
			DataStore.save(DoodleData.keyTopLevelDone, topLevelDone);
			return topLevelDone;
		}

		private static int CalculateTopLevelDone()
		{
			// Scans worlds 8 down to 1 for the highest one whose status is Available; if none is,
			// topWorld keeps its starting value of 8.
			int topWorld = 8;
			int world = 8;
			while (world >= 1)
			{
				if (DoodleData.GetWorldStatus(world) != WorldStatus.Available)
				{
					world--;
				}
				else
				{
					topWorld = world;
					break;
				}
			}
			int firstLevel = Constant.FirstLevelOfWorld(topWorld);
			int levelsDone = 0;
			// Counts, from the first level of that world plus LevelPerWorld down to 1, the levels
			// whose status is WellDone or Perfect.
			for (int i = firstLevel + Constant.LevelPerWorld; i >= 1; i--)
			{
				LevelStatus statusForLevel = DoodleData.GetStatusForLevel(i);
				// The range test relies on the integer order of LevelStatus values between
				// WellDone and Perfect inclusive.
				if (statusForLevel >= LevelStatus.WellDone && statusForLevel <= LevelStatus.Perfect)
				{
					levelsDone++;
				}
			}
			return levelsDone;
		}

		public static void SaveWorldStatus(int world, WorldStatus worldStatus)
		{
			DataStore.save(string.Concat(DoodleData.KeyWorldStatus, world.ToString()), (int)worldStatus);
		}

		public static WorldStatus GetWorldStatus(int world)
		{
			// A world with no stored status reads as 0 cast to WorldStatus.
			return (WorldStatus)DataStore.loadInteger(string.Concat(DoodleData.KeyWorldStatus, world.ToString()));
		}
	}
}
