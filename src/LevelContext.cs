using System.Collections.Generic;
using TrackSections;
using UnityEngine;

/// <summary>
/// What the requirements of a run read: the player's distance along the track, the track built so
/// far (its length, its sections in order, where it ends) and how far back along it the last
/// theme, mode, start edge and power-up began or ended. Distances are path lengths from the start
/// of the run.
/// </summary>
public class LevelContext : Requirements.RequirementContext
{
	public MainGame mainGame;
	public MonsterController playerController;

	/// <summary>
	/// How far along the track the player has got.
	/// </summary>
	public float distanceTravelled;
	/// <summary>
	/// How far along the track the last section placed ends.
	/// </summary>
	public float totalTrackLength;
	/// <summary>
	/// Where the next section is placed.
	/// </summary>
	public DirectionalPoint3 lastTrackSectionEndPoint = DirectionalPoint3.zero;

	List<TrackSectionDescription> trackSectionHistory = new List<TrackSectionDescription>();

	float lastThemeStartDistance;
	float lastThemeEndDistance;
	float lastModeStartDistance;
	float lastModeEndDistance;
	float lastStartEdgeDistance;
	float lastPowerupDistance;

	public LevelContext(MainGame mainGame, float startDistance)
	{
		this.mainGame = mainGame;
		playerController = mainGame.playerController;

		distanceTravelled = startDistance;
		totalTrackLength = startDistance;

		lastThemeStartDistance = startDistance;
		lastThemeEndDistance = startDistance;
		lastModeStartDistance = startDistance;
		lastModeEndDistance = startDistance;
		lastStartEdgeDistance = startDistance;
		lastPowerupDistance = startDistance;
	}

	/// <summary>
	/// Records a section that was added to the end of the track (its totalPreviousPathLength set).
	/// </summary>
	public void AddTrackSectionDescriptionToHistory(TrackSection trackSection)
	{
		TrackSectionDescription description = trackSection.trackSectionDescription;
		float startDistance = trackSection.totalPreviousPathLength;
		float endDistance = startDistance + trackSection.GetPathLength();

		if (description.themeStart) {
			lastThemeStartDistance = startDistance;
		}
		if (description.themeEnd) {
			lastThemeEndDistance = endDistance;
		}
		if (description.modeStart) {
			lastModeStartDistance = startDistance;
		}
		if (description.modeEnd) {
			lastModeEndDistance = endDistance;
		}
		if (description.hasStartEdge) {
			lastStartEdgeDistance = startDistance;
		}
		if (HasPowerupPickup(trackSection)) {
			lastPowerupDistance = startDistance;
		}

		trackSectionHistory.Add(description);
		totalTrackLength = endDistance;
		lastTrackSectionEndPoint = trackSection.endPoint;
	}

	static bool HasPowerupPickup(TrackSection trackSection)
	{
		foreach (TrackObject trackObject in trackSection.trackObjects) {
			if (trackObject.gameObject.GetComponentInChildren<PowerupPickup>() != null) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Null before the first section.
	/// </summary>
	public TrackSectionDescription GetLastTrackSectionDescription()
	{
		if (trackSectionHistory.Count == 0) {
			return null;
		}
		return trackSectionHistory[trackSectionHistory.Count - 1];
	}

	public int GetTrackSectionHistoryLength()
	{
		return trackSectionHistory.Count;
	}

	/// <summary>
	/// How many sections were placed after the last one of the given description; int.MaxValue
	/// when it has not been placed.
	/// </summary>
	public int GetTrackSectionCountSinceTrackSectionDescription(TrackSectionDescription trackSectionDescription)
	{
		int index = trackSectionHistory.LastIndexOf(trackSectionDescription);
		if (index < 0) {
			return int.MaxValue;
		}
		return trackSectionHistory.Count - 1 - index;
	}

	public float DistanceFromLastThemeStart()
	{
		return totalTrackLength - lastThemeStartDistance;
	}

	public float DistanceFromLastThemeEnd()
	{
		return totalTrackLength - lastThemeEndDistance;
	}

	public float DistanceFromLastModeStart()
	{
		return totalTrackLength - lastModeStartDistance;
	}

	public float DistanceFromLastModeEnd()
	{
		return totalTrackLength - lastModeEndDistance;
	}

	public float DistanceFromLastStartEdge()
	{
		return totalTrackLength - lastStartEdgeDistance;
	}

	/// <summary>
	/// From the start of the last section holding a power-up pickup.
	/// </summary>
	public float DistanceFromLastPowerup()
	{
		return totalTrackLength - lastPowerupDistance;
	}

	/// <summary>
	/// The height where the next section will be placed.
	/// </summary>
	public float GetLevelHeight()
	{
		return lastTrackSectionEndPoint.position.y;
	}

	/// <summary>
	/// Follows the player along the current section; the distance travelled never goes down here.
	/// </summary>
	public void SetNewPlayerPosition(Vector3 position)
	{
		distanceTravelled = Mathf.Max(distanceTravelled, GetDistanceOnTrackPath(position));
	}

	/// <summary>
	/// After the player was put somewhere: the distance travelled becomes that of the new place.
	/// </summary>
	public void ResetPlayerPositionOnTrackPath(Vector3 position)
	{
		distanceTravelled = GetDistanceOnTrackPath(position);
	}

	float GetDistanceOnTrackPath(Vector3 position)
	{
		TrackSection trackSection = mainGame.currentTrackSection;
		return trackSection.totalPreviousPathLength + trackSection.GetPathLengthAtPoint(position);
	}
}
