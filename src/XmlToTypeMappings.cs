/*
 * Builds one static table from XML element names to the types they stand for, then makes objects
 * from it. The static constructor fills the table once, and CreateInstanceFromXmlName reads it: a
 * name found in the table gives a new object of its type, and any other name gives null.
 * Descriptions, requirements and value modifiers all share this one table, so each element name
 * can mean only one type across all of them.
 */
using System;
using System.Collections.Generic;

using Achievements.Descriptions;
using Powerups;
using Requirements;
using TrackSections;

/// <summary>
/// The master table from XML element names to types: the descriptions a description group (a
/// description XML file) holds, the requirements a requirement group holds, and the value
/// modifiers. Keys are case sensitive and must be unique, since a repeated key makes the static
/// constructor throw.
/// </summary>
public class XmlToTypeMappings
{
	/// <summary>
	/// The static constructor fills this before any static member is first reached, so the first
	/// lookup sees every entry. The field is public and not readonly, so other code can replace it
	/// or change its entries, and a lookup then uses whatever table is there at that moment.
	/// </summary>
	public static Dictionary<string, Type> mappings;
	
	/// <summary>
	/// This runs once per app domain. If any Add throws, for example on a repeated key, the type
	/// fails to initialize, and every later use of XmlToTypeMappings throws
	/// TypeInitializationException rather than falling back to a partial table.
	/// </summary>
	static XmlToTypeMappings()
	{
		// The default string comparer is ordinal and case sensitive, so "coinPickup" and
		// "CoinPickup" are different keys. An element spelled with the wrong case is simply not
		// found.
		mappings = new Dictionary<string, Type>();
		
		// Items.
		mappings.Add("item", typeof(ItemDescription));
		// Each entry pairs an element name with the type to create for it. An element <penguin>
		// yields a new PenguinDescription. The table does not check what a type derives from, so a
		// wrong pairing only shows when the caller casts the result.
		mappings.Add("penguin", typeof(PenguinDescription));
		mappings.Add("supportCharacter", typeof(SupportCharacterDescription));
		mappings.Add("clothingItem", typeof(ClothingItemDescription));
		mappings.Add("mysteryBox", typeof(MysteryBoxDescription));
		mappings.Add("coinPack", typeof(CoinPackDescription));
		mappings.Add("cashPack", typeof(CashPackDescription));
		mappings.Add("helperCountPack", typeof(HelperCountPackDescription));
		mappings.Add("singleUseCodes", typeof(SingleUseCodesDescription));
		mappings.Add("freeOffer", typeof(FreeOfferDescription));
		
		// Power-ups.
		mappings.Add("rocketPowerup", typeof(RocketPowerupDescription));
		// The order of the Add calls has no effect on lookups, since a Dictionary finds a key
		// regardless of insertion order. The grouped blocks are there only for reading.
		mappings.Add("shrinkPowerup", typeof(ShrinkPowerupDescription));
		mappings.Add("giantPowerup", typeof(GiantPowerupDescription));
		mappings.Add("fishMagnetPowerup", typeof(FishMagnetPowerupDescription));
		mappings.Add("ingameExtraLifePowerup", typeof(IngameExtraLifePowerupDescription));
		mappings.Add("lessIciclePowerup", typeof(LessIciclePowerupDescription));
		mappings.Add("fishFrenzyPowerup", typeof(FishFrenzyPowerupDescription));
		mappings.Add("extraLifePowerup", typeof(ExtraLifePowerupDescription));
		
		// In-app purchases, discounts and sales.
		mappings.Add("iap", typeof(IAPDescription));
		// The key is the only link to the XML, and the type name is never derived from it. A class
		// can be renamed here without touching any XML, but changing a key breaks every element
		// that uses the old name.
		mappings.Add("iapStarterPack", typeof(IAPStarterPackDescription));
		mappings.Add("iapRoleUnlock", typeof(IAPRoleUnlockDescription));
		mappings.Add("iapLittleHelper", typeof(IAPLittleHelperDescription));
		mappings.Add("iapDiscount", typeof(IAPDiscountDescription));
		mappings.Add("itemDiscount", typeof(ItemDiscountDescription));
		mappings.Add("sale", typeof(SaleDescription));
		mappings.Add("promotion", typeof(PromotionDescription));
		mappings.Add("merchandisingSlotEntry", typeof(MerchandisingSlotEntryDescription));
		mappings.Add("appScore", typeof(appScoreDescription));
		
		// Rewards and progression.
		mappings.Add("loot", typeof(LootDescription));
		// Because "level" lives in the same table as requirement names such as "group", no
		// requirement can later use "level" as its element name. That Add would throw in the
		// static constructor.
		mappings.Add("level", typeof(LevelDescription));
		mappings.Add("gift", typeof(GiftDescription));
		mappings.Add("stampCard", typeof(StampCardDescription));
		mappings.Add("achievementAlvara", typeof(AchievementAlvaraDescription));
		mappings.Add("distanceLeaderboard", typeof(DistanceLeaderboardDescription));
		
		// Achievements.
		mappings.Add("accumulatedDistanceAchievement", typeof(AccumulatedDistanceAchievementDescription));
		// Only keys must be unique. Nothing stops two keys from mapping to the same type, which
		// would give the same kind of object for both element names.
		mappings.Add("collectCoinAchievement", typeof(CollectCoinAchievementDescription));
		mappings.Add("collectIngamePowerupAchievement", typeof(CollectIngamePowerupAchievementDescription));
		mappings.Add("collideMushroomAchievement", typeof(CollideMushroomAchievementDescription));
		mappings.Add("completeChallengeAchievement", typeof(CompleteChallengeAchievementDescription));
		mappings.Add("completedRunAchievement", typeof(CompletedRunAchievementDescription));
		mappings.Add("continueGameAchievement", typeof(ContinueGameAchievementDescription));
		mappings.Add("facebookFriendAchievement", typeof(FacebookFriendAchievementDescription));
		mappings.Add("levelUpPenguinAchievement", typeof(LevelUpPenguinAchievementDescription));
		mappings.Add("overtakeFriendScoreAchievement", typeof(OvertakeFriendScoreAchievementDescription));
		mappings.Add("pickuplessAchievement", typeof(PickuplessAchievementDescription));
		mappings.Add("receiveGiftAchievement", typeof(ReceiveGiftAchievementDescription));
		mappings.Add("scoreAchievement", typeof(ScoreAchievementDescription));
		mappings.Add("sendGiftAchievement", typeof(SendGiftAchievementDescription));
		mappings.Add("supportCharacterWithLevelAchievement", typeof(SupportCharacterWithLevelAchievementDescription));
		mappings.Add("unlockPenguinAchievement", typeof(UnlockPenguinAchievementDescription));
		mappings.Add("usePowerupAchievement", typeof(UsePowerupAchievementDescription));
		
		// The run: track sections, tutorial, challenge tasks and pickups.
		mappings.Add("straightSection", typeof(StraightSectionDescription));
		// Activator.CreateInstance(Type) needs a public parameterless constructor. A type
		// registered without one is still accepted here. It fails only when its name is first
		// looked up, with MissingMethodException.
		mappings.Add("curveSection", typeof(CurveSectionDescription));
		mappings.Add("gameObjectSection", typeof(GameObjectSectionDescription));
		mappings.Add("animatedSection", typeof(AnimatedSectionDescription));
		mappings.Add("animateOnPlayerApproachSection", typeof(AnimateOnPlayerApproachSectionDescription));
		mappings.Add("animateRandomObjectOnPlayerApproachSection", typeof(AnimateRandomObjectOnPlayerApproachSectionDescription));
		mappings.Add("randomAnimateOnPlayerApproachSection", typeof(RandomAnimateOnPlayerApproachSectionDescription));
		mappings.Add("randomGroupSection", typeof(RandomGroupSectionDescription));
		mappings.Add("fallingIciclesSection", typeof(FallingIciclesSectionDescription));
		mappings.Add("tutorial", typeof(TutorialDescription));
		mappings.Add("collectibleTask", typeof(CollectibleTaskDescription));
		mappings.Add("collectLetterTask", typeof(CollectLetterTaskDescription));
		mappings.Add("fixedChallenge", typeof(FixedChallengeDescription));
		mappings.Add("coinPickup", typeof(CoinPickupDescription));
		mappings.Add("starPickup", typeof(StarPickupDescription));
		mappings.Add("tokenPickup", typeof(TokenPickupDescription));
		mappings.Add("letterPickup", typeof(LetterPickupDescription));
		mappings.Add("pickupGroup", typeof(PickupGroupDescription));
		
		// Ads.
		mappings.Add("adColonyAdProvider", typeof(AdcolonyAdProviderDescription));
		// A key need not match its type name in spelling or case. For example,
		// "adColonyAdProvider" maps to AdcolonyAdProviderDescription.
		mappings.Add("adMobAdProvider", typeof(AdMobAdProviderDescription));
		mappings.Add("chartboostAdProvider", typeof(ChartboostAdProviderDescription));
		mappings.Add("fiksuAdProvider", typeof(FiksuAdProviderDescription));
		mappings.Add("hasOffersAdProvider", typeof(HasOffersAdProviderDescription));
		mappings.Add("heyzapAdProvider", typeof(HeyzapAdProviderDescription));
		mappings.Add("tapjoyAdProvider", typeof(TapjoyAdProviderDescription));
		mappings.Add("vungleAdProvider", typeof(VungleAdProviderDescription));
		mappings.Add("adColonyAdConfigEntry", typeof(AdColonyAdConfigEntryDescription));
		mappings.Add("adMobAdConfigEntry", typeof(AdMobAdConfigEntryDescription));
		mappings.Add("chartboostAdConfigEntry", typeof(ChartboostAdConfigEntryDescription));
		mappings.Add("heyzapAdConfigEntry", typeof(HeyzapAdConfigEntyrDescription));
		mappings.Add("tapjoyAdConfigEntry", typeof(TapjoyAdConfigEntryDescription));
		mappings.Add("vungleAdConfigEntry", typeof(VungleAdConfigEntryDescription));
		
		// Texts and debug entries.
		mappings.Add("localization", typeof(LocalizationDescription));
		mappings.Add("debugEntry", typeof(DebugEntryDescription));
		
		// Requirements. Those with no parameterless constructor cannot be made from XML and are
		// left out: AtLeastDistanceFromLastStartEdge, DistanceToPlayer, HasHeightTypeInLastSection,
		// HasWidthTypeInLastSection, MatchLastTrackSectionMode, MatchLastTrackSectionTheme and
		// NotSameAsLastSection (track sections add the last five themselves).
		mappings.Add("group", typeof(RequirementGroup));
		// A key can be any string, including words such as "group" or "false". The lookup only
		// compares strings, so <false/> finds FalseRequirement like any other name.
		mappings.Add("inverse", typeof(InverseRequirement));
		mappings.Add("false", typeof(FalseRequirement));
		mappings.Add("activeCollectLetterTask", typeof(ActiveCollectLetterTaskRequirement));
		mappings.Add("activeFishFrenzy", typeof(ActiveFishFrenzyRequirement));
		mappings.Add("activePowerup", typeof(ActivePowerupRequirement));
		mappings.Add("activeWeeklyChallenge", typeof(ActiveWeeklyChallengeRequirement));
		mappings.Add("atLeastDistance", typeof(AtLeastDistanceRequirement));
		mappings.Add("atMostDistance", typeof(AtMostDistanceRequirement));
		mappings.Add("atLeastDistanceFromLastModeEnd", typeof(AtLeastDistanceFromLastModeEndRequirement));
		mappings.Add("atLeastDistanceFromLastModeStart", typeof(AtLeastDistanceFromLastModeStartRequirement));
		mappings.Add("atLeastDistanceFromLastPowerup", typeof(AtLeastDistanceFromLastPowerupRequirement));
		mappings.Add("atLeastDistanceFromLastThemeEnd", typeof(AtLeastDistanceFromLastThemeEndRequirement));
		mappings.Add("atLeastDistanceFromLastThemeStart", typeof(AtLeastDistanceFromLastThemeStartRequirement));
		mappings.Add("boughtStarterPack", typeof(BoughtStarterPackRequirement));
		// This requirement is created empty, like every type in the table. Any settings it needs
		// must come from whatever the caller does with the XML after creating it.
		mappings.Add("dateLimit", typeof(DateLimitRequirement));
		mappings.Add("gamesStartedInCurrentSession", typeof(GamesStartedInCurrentSessionRequirement));
		mappings.Add("hasEndEdgeInLastSection", typeof(HasEndEdgeInLastSectionRequirement));
		mappings.Add("hasNoEndEdgeInLastSection", typeof(HasNoEndEdgeInLastSectionRequirement));
		mappings.Add("hasStartEdgeInLastSection", typeof(HasStartEdgeInLastSectionRequirement));
		mappings.Add("haveCoinDoubler", typeof(HaveCoinDoublerRequirement));
		mappings.Add("haveItem", typeof(HaveItemRequirement));
		mappings.Add("havePurchasedIAP", typeof(HavePurchasedIAPRequirement));
		mappings.Add("lessThanNSectionSinceStart", typeof(LessThanNSectionSinceStartRequirement));
		mappings.Add("levelHeight", typeof(LevelHeightRequirement));
		mappings.Add("moreThanNSectionSinceTrackSectionLastAppeared", typeof(MoreThanNSectionSinceTrackSectionLastAppearedRequirement));
		mappings.Add("noActiveTrackWithTag", typeof(NoActiveTrackWithTagRequirement));
		mappings.Add("notLastSectionWithTag", typeof(NotLastSectionWithTagRequirement));
		mappings.Add("ownsItemInInventory", typeof(OwnsItemInInventoryRequirement));
		mappings.Add("playerLevel", typeof(PlayerLevelRequirement));
		mappings.Add("rocketLanding", typeof(RocketLandingRequirement));
		mappings.Add("supportLeaderboard", typeof(SupportLeaderboardRequirement));
		mappings.Add("timeSinceLastInterstitial", typeof(TimeSinceLastInterstitialRequirement));
		
		// Modifiers.ValueModifier has no concrete type, so no value modifier is named here.
	}
	
	/// <summary>
	/// Makes a new instance per call; unknown names give null, which the caller must check. The
	/// caller casts the result to the kind it expects (Description, Requirement, ValueModifier).
	/// </summary>
	public static object CreateInstanceFromXmlName(string xmlName)
	{
		// A null xmlName makes ContainsKey throw ArgumentNullException instead of returning null.
		// Tracing two names: "coinPickup" is found and gives a new CoinPickupDescription, while
		// "CoinPickup" is not found and falls through to return null.
		if (mappings.ContainsKey(xmlName)) {
			// Every call creates a fresh object, so two elements with the same name never share an
			// instance. If the constructor itself throws, the exception arrives wrapped in
			// TargetInvocationException.
			return Activator.CreateInstance(mappings[xmlName]);
		}
		
		// Any name missing from the table ends here, including every value modifier element, since
		// no value modifier type is registered.
		return null;
	}
}
