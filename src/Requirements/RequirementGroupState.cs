using System;
using System.Collections.Generic;

namespace Requirements
{
  /// <summary>
  /// Holds one state per sub requirement, in the same order as the group's requirements.
  /// </summary>
  public class RequirementGroupState : RequirementState
  {
    public List<RequirementState> requirementStates = new List<RequirementState>();

    public RequirementGroupState(RequirementGroup requirementGroup) : base(requirementGroup)
    {
      foreach (Requirement subRequirement in requirementGroup.requirements)
      {
        requirementStates.Add(subRequirement.CreateRequirementState());
      }
    }

    public RequirementGroup requirementGroup
    {
      get
      {
        return requirement as RequirementGroup;
      }
    }

    /// <summary>
    /// Layout: header, the group's own skipped flag, then a count, then each child state in order.
    /// Reading depends on this order.
    /// </summary>
    public override void WriteSaveData(UtilBinaryWriter writer)
    {
      SerializerUtils.WriteDummySerializerHeader(writer);
      writer.Write(skipped);
      writer.Write(requirementStates.Count);
      foreach (RequirementState state in requirementStates)
      {
        state.WriteSaveData(writer);
      }
    }

    public override void ReadSaveData(UtilBinaryReader reader)
    {
      SerializerUtils.ReadDummySerializerHeader(reader);
      skipped = reader.ReadBoolean();
      // Assumes the saved count is no larger than the current number of children. Each entry is
      // read into the child at the same index.
      int stateCount = reader.ReadInt32();
      for (int i = 0; i < stateCount; i++)
      {
        requirementStates[i].ReadSaveData(reader);
      }
    }

    public RequirementState FindRequirementState(Requirement requirement)
    {
      for (int i = 0; i < requirementStates.Count; i++)
      {
        RequirementState state = requirementStates[i];
        if (state.requirement == requirement) return state;
      }
      return null;
    }

    //RequirementState
    public override bool IsRequirementSatisfied(RequirementContext context)
    {
      // This uses each child's state, so skipped children count as satisfied even if their
      // requirement is not met; so does the group once it is skipped itself.
      if (skipped) return true;
      if (requirementGroup.type == RequirementGroupType.Or)
      {
        for (int i = 0; i < requirementStates.Count; i++)
        {
          RequirementState state = requirementStates[i];
          if (state.IsRequirementSatisfied(context)) return true;
        }
        return false;
      }
      else
      {
        for (int i = 0; i < requirementStates.Count; i++)
        {
          RequirementState state = requirementStates[i];
          if (!state.IsRequirementSatisfied(context)) return false;
        }
        return true;
      }
    }
  }
}
