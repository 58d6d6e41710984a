/*
 * Calls the achievement singleton's doNotify directly and checks three things: which names set a
 * PlayerPrefs flag, which reach the games service, and how calls that failed offline are sent
 * again when the menu next loads.
 */
using UnityEngine;
using Xunit;
using static Host;

public class LogrosTests
{
	static void Notify(string name) => Singleton<Achivment>.Instance.doNotify(name);

	[Fact]
	public void EachHandledNameSetsItsFlagAndReachesItsIdOnTheGamesService()
	{
		Open(Escenas.MenuPrincipal);
		Notify(AchivmentList.LEVEL_3_COMPLETED);
		Notify(AchivmentList.CANDY_FRENEZY);
		Notify(AchivmentList.BALL_FRENEZY);
		Notify(AchivmentList.GOLD_B_COLLECTED);
		Notify(AchivmentList.EVENT_MEDICINE);
		// EVENT_MEDICINE sets its flag but sends nothing, so five notifications give four calls.
		Assert.Equal(new[]
		{
			"unlock ACHIEVEMENT_ID_LEVEL_3",
			"increment ACHIEVEMENT_ID_CANDY_FRENEZY 1",
			"increment ACHIEVEMENT_ID_BALLS_FRENEZY 1",
			"unlock ACHIEVEMENT_ID_GOLD_2500",
		}, Calls);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.LEVEL_3_COMPLETED));
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.GOLD_B_COLLECTED));
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.EVENT_MEDICINE));
	}

	[Fact]
	public void AnAchievementEarnedOfflineKeepsItsFlagAndIsSentAtTheNextStart()
	{
		Open(Escenas.MenuPrincipal);
		// While offline every games call throws, yet the flags must still be written for the next
		// start to resend.
		GoogleGamesBinding.Offline = true;
		Notify(AchivmentList.ALL_LEVELS_DONE);
		Notify(AchivmentList.STARS_3_4_COMPLETED);
		GoogleGamesBinding.Offline = false;
		Assert.Empty(Calls);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.ALL_LEVELS_DONE));

		Application.LoadLevel(Escenas.MenuPrincipal);
		Engine.Frame();
		// The reload sends STARS_4 before ALL_LEVELS, the reverse of the order they were notified.
		Assert.Equal(new[] { "unlock ACHIEVEMENT_ID_STARS_4", "unlock ACHIEVEMENT_ID_ALL_LEVELS" }, Calls);
	}

	[Fact]
	public void AllStarsUnlocksOnlyWhenEveryLevelHasThreeStars()
	{
		Open(Escenas.MenuPrincipal);
		// Levels 2 to 9 are flagged but not level 1, so only STARS_10 unlocks until STARS_3_1
		// completes the set.
		for (int i = 2; i <= 9; i++) PlayerPrefs.SetInt("achievement_3_stars__" + i, 1);
		Notify(AchivmentList.STARS_3_10_COMPLETED);
		Assert.Equal(new[] { "unlock ACHIEVEMENT_ID_STARS_10" }, Calls);

		Calls.Clear();
		Notify(AchivmentList.STARS_3_1_COMPLETED);
		Assert.Equal(new[] { "unlock ACHIEVEMENT_ID_STARS_ALL", "unlock ACHIEVEMENT_ID_STARS_10" }, Calls);
	}

	[Fact]
	public void TheLeaderboardGetsTheGoldBalanceTruncated()
	{
		Open(Escenas.MenuPrincipal);
		// Sets the balance to exactly 1234.9 whatever it held before; the submitted score drops
		// the .9.
		Unibiller.CreditBalance("gold", 1234.9m - Unibiller.GetCurrencyBalance("gold"));
		Notify(AchivmentList.LEADERBOARD_SCORE_1);
		Assert.Equal(new[] { "score LEADERBOARD_ID_SCORE_TABLE 1234" }, Calls);
	}
}
