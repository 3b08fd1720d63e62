/*
 * Tracks one requirement's saveable skip flag. Paying the skip cost sets it, and a skipped state
 * counts as satisfied whatever the requirement says.
 */
namespace Requirements
{
  public class RequirementState : Savable
  {
    public Requirement requirement;
    public bool skipped;

    public RequirementState(Requirement requirement)
    {
      this.requirement = requirement;
    }

    public CostDescription GetSkipCostDescription()
    {
      return requirement.GetSkipCost();
    }

    public bool Skip(SpendEventSource eventSource)
    {
      CostDescription skipCost = GetSkipCostDescription();
      if (skipCost != null)
      {
        // The flag is set only when the deduction succeeds; with no skip cost, skipping is
        // impossible.
        if(skipCost.TryDeductFromPlayer(MainController.instance.localPlayer, eventSource)){
          skipped = true;
          return true;
        }
      }
      return false;
    }

    public bool CanAffordToSkip()
    {
      CostDescription skipCost = GetSkipCostDescription();
      if (skipCost != null)
      {
        // Only checks affordability; unlike Skip, it spends nothing and leaves skipped unchanged.
        if (skipCost.CanAfford(MainController.instance.localPlayer))
        {
          return true;
        }
      }
      return false;
    }

    public bool CanSkip()
    {
      return requirement.GetSkipCost() != null;
    }

    public virtual bool IsRequirementSatisfied(RequirementContext context)
    {
      return skipped ||  requirement.IsSatisfied(context);
    }

    public virtual void WriteSaveData(UtilBinaryWriter writer)
    {
      SerializerUtils.WriteDummySerializerHeader(writer);
      // Write and read must stay in step: a header, then one Boolean. Group states write the same
      // two, then a count and their children.
      writer.Write(skipped);
    }

    public virtual void ReadSaveData(UtilBinaryReader reader)
    {
      SerializerUtils.ReadDummySerializerHeader(reader);
      skipped = reader.ReadBoolean();
    }
  }
}
