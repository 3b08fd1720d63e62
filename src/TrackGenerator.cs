using System.Collections.Generic;
using TrackSections;
using Utils;

/// <summary>
/// Makes the sections of a run: the ones queued in nextTrackSectionDescriptions first (the
/// tutorial's), then each time one picked at random among the descriptions whose requirements
/// hold for the track so far.
/// </summary>
public class TrackGenerator
{
	public static List<TrackSectionDescription> trackSectionDescriptions;

	public List<TrackSectionDescription> nextTrackSectionDescriptions = new List<TrackSectionDescription>();

	public TrackGenerator()
	{
		trackSectionDescriptions = DescriptionDatabase.FindDescriptions<TrackSectionDescription>();
	}

	/// <summary>
	/// The first description with the tag and the theme (null: one without a theme), or null.
	/// </summary>
	public static TrackSectionDescription FindTrackSection(string tag, string theme)
	{
		foreach (TrackSectionDescription trackSectionDescription in trackSectionDescriptions) {
			if (trackSectionDescription.HasTag(tag) && trackSectionDescription.theme == theme) {
				return trackSectionDescription;
			}
		}
		return null;
	}

	public TrackSection generateNextTrackSection(LevelContext levelContext)
	{
		TrackSectionDescription trackSectionDescription;

		if (nextTrackSectionDescriptions.Count > 0) {
			trackSectionDescription = nextTrackSectionDescriptions[0];
			nextTrackSectionDescriptions.RemoveAt(0);
		}
		else {
			List<TrackSectionDescription> candidates = new List<TrackSectionDescription>();
			foreach (TrackSectionDescription candidate in trackSectionDescriptions) {
				if (candidate.requirements.IsSatisfied(levelContext)) {
					candidates.Add(candidate);
				}
			}
			trackSectionDescription = RandomUtils.PickRandomFromArray<TrackSectionDescription>(candidates);
		}

		return generateNextTrackSection(trackSectionDescription, levelContext);
	}

	/// <summary>
	/// Builds a section of the description where the track ends now
	/// (levelContext.lastTrackSectionEndPoint). It is not added to the track's history here.
	/// </summary>
	public TrackSection generateNextTrackSection(TrackSectionDescription trackSectionDescription, LevelContext levelContext)
	{
		TrackSection trackSection = trackSectionDescription.CreateTrackSection();
		trackSection.startPoint = levelContext.lastTrackSectionEndPoint;
		trackSection.initialize(levelContext);
		return trackSection;
	}
}
