/*
 * Loads every XML file under data/descriptions into DescriptionDatabase and looks up fixed ids. It
 * then parses requirement XML with Description.ParseRequirementXmlElement, pays to skip a group,
 * and round-trips the group's state through UtilBinaryWriter and UtilBinaryReader.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Requirements;
using Xunit;

/* Every file of data/descriptions loads, and each id that the code names is there as the type its callers cast it to;
 * a requirement read from XML keeps its id and skip cost, and a paid skip of a group holds. */
public class DescriptionDataTests : GameTest
{
	[Fact]
	public void FixedIdHasTheTypeItsCallersCastTo() {
		// All files are loaded before any lookup, so an id resolves whichever file defines it.
		foreach (string file in Directory.GetFiles(Path.Combine(Program.FindDataFolder(), "descriptions"), "*.xml"))
			DescriptionDatabase.LoadXml(File.ReadAllText(file));
		foreach ((int id, Type type) in new[] {
			(60001, typeof(Powerups.GiantPowerupDescription)), (60003, typeof(Powerups.FishMagnetPowerupDescription)),
			(60005, typeof(Powerups.PowerupDescription)), (60006, typeof(Powerups.PowerupDescription)),
			(60009, typeof(Powerups.RocketPowerupDescription)), (60011, typeof(Powerups.PowerupDescription)),
			(60014, typeof(Powerups.IngameExtraLifePowerupDescription)), (60015, typeof(ItemDescription)),
			(70013, typeof(PenguinDescription)), (70014, typeof(PenguinDescription)), (90005, typeof(MysteryBoxDescription)),
			(180003, typeof(SupportCharacterDescription)), (170001, typeof(SingleUseCodesDescription)),
			(40001, typeof(GiftDescription)), (80001, typeof(LeaderboardDescription)),
			(10001, typeof(AdConfigEntryDescription)), (280001, typeof(MerchandisingSlotEntryDescription)),
			(150008, typeof(IAPStarterPackDescription)), (150608, typeof(IAPStarterPackDescription)),
			(160500, typeof(TrackSections.TrackSectionDescription)), (160501, typeof(TrackSections.TrackSectionDescription)),
			(160150, typeof(TrackSections.TrackSectionDescription)), (120014, typeof(ChallengeDescription)),
			(120015, typeof(ChallengeDescription)) })
			Assert.IsAssignableFrom(type, DescriptionDatabase.FindDescription(id));
	}

	[Fact]
	public void ARequirementKeepsItsIdAndSkipCostAndAPaidGroupSkipHoldsAcrossASave() {
		// The 10 coins match the coin skip cost of 10 in both snippets, and CanSkip and Skip are
		// expected to succeed with them.
		StartGame().localPlayer.coins = 10;
		Run("new Managers GameEventManager");
		Requirement requirement = Description.ParseRequirementXmlElement(XElement.Parse("<notLastSectionWithTag id=\"5\" tag=\"ice\"><skipCost><coin amount=\"10\"/></skipCost></notLastSectionWithTag>"));
		Assert.Equal(5, requirement.id);
		Assert.True(requirement.CreateRequirementState().CanSkip());
		RequirementGroup group = (RequirementGroup)Description.ParseRequirementXmlElement(XElement.Parse("<group><false/><skipCost><coin amount=\"10\"/></skipCost></group>"));
		RequirementGroupState state = group.CreateRequirementGroupState();
		// The group's only child is <false/>, which cannot be met, so the satisfied result on the
		// next line comes from the paid skip alone.
		Assert.True(state.Skip(new SpendEventSource(SpendEventSourceType.Others)));
		Assert.True(state.IsRequirementSatisfied(null));
		GlobalSerializerVersionMapper.currentVersion = GameConstants.GLOBAL_SERIALIZER_VERSION; // as the game's save sets it
		MemoryStream saved = new MemoryStream();
		state.WriteSaveData(new UtilBinaryWriter(saved));
		// A fresh state made from the same group reads the saved bytes and must still count the
		// group as skipped.
		RequirementGroupState loaded = group.CreateRequirementGroupState();
		loaded.ReadSaveData(new UtilBinaryReader(new MemoryStream(saved.ToArray())));
		Assert.True(loaded.IsRequirementSatisfied(null));
	}
}
