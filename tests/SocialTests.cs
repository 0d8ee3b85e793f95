using Xunit;

public class SocialTests
{
	[Fact]
	public void AchievementsFireOnlyAtAnExactThreshold()
	{
		Play.Start(3, "wait 0.1");
		CustomGooglePlay gp = Play.Find<CustomGooglePlay>();

		Play.Do();
		gp.SendAchievement(10);
		gp.SendAchievement(11);
		gp.SendAchievement(20);
		Assert.Equal("social achievement achievement_50\nsocial achievement achievement_51\n", Play.Do());
	}
}
