using System;
using System.IO;
using Xunit;

/* Every file of data/descriptions loads, and each id that the code names is there as the type its callers cast it to. */
public class DescriptionDataTests : GameTest
{
	[Theory]
	[InlineData(60001, typeof(Powerups.GiantPowerupDescription))]
	[InlineData(60003, typeof(Powerups.FishMagnetPowerupDescription))]
	[InlineData(60005, typeof(Powerups.PowerupDescription))]
	[InlineData(60006, typeof(Powerups.PowerupDescription))]
	[InlineData(60009, typeof(Powerups.RocketPowerupDescription))]
	[InlineData(60011, typeof(Powerups.PowerupDescription))]
	[InlineData(60014, typeof(Powerups.IngameExtraLifePowerupDescription))]
	[InlineData(60015, typeof(ItemDescription))]
	[InlineData(70013, typeof(PenguinDescription))]
	[InlineData(70014, typeof(PenguinDescription))]
	[InlineData(90005, typeof(MysteryBoxDescription))]
	[InlineData(180003, typeof(SupportCharacterDescription))]
	[InlineData(170001, typeof(SingleUseCodesDescription))]
	[InlineData(40001, typeof(GiftDescription))]
	[InlineData(80001, typeof(LeaderboardDescription))]
	[InlineData(10001, typeof(AdConfigEntryDescription))]
	[InlineData(280001, typeof(MerchandisingSlotEntryDescription))]
	[InlineData(150008, typeof(IAPStarterPackDescription))]
	[InlineData(150608, typeof(IAPStarterPackDescription))]
	[InlineData(160500, typeof(TrackSections.TrackSectionDescription))]
	[InlineData(160501, typeof(TrackSections.TrackSectionDescription))]
	[InlineData(160150, typeof(TrackSections.TrackSectionDescription))]
	[InlineData(120014, typeof(ChallengeDescription))]
	[InlineData(120015, typeof(ChallengeDescription))]
	public void FixedIdHasTheTypeItsCallersCastTo(int id, Type type) {
		foreach (string file in Directory.GetFiles(Path.Combine(Program.FindDataFolder(), "descriptions"), "*.xml"))
			DescriptionDatabase.LoadXml(File.ReadAllText(file));
		Assert.IsAssignableFrom(type, DescriptionDatabase.FindDescription(id));
	}
}
