/// <summary>
/// Holds a description id and finds the description in the DescriptionDatabase the first time it
/// is asked for, so a description may link one that is loaded later.
/// </summary>
public class DescriptionLoader
{
	private int descriptionId;
	
	private Description _description;
	
	public DescriptionLoader(int descriptionId)
	{
		this.descriptionId = descriptionId;
	}
	
	/// <summary>
	/// Null while no description has the id; the lookup is tried again on the next call.
	/// </summary>
	public Description description
	{
		get
		{
			if (_description == null)
			{
				_description = DescriptionDatabase.FindDescription(descriptionId);
			}
			return _description;
		}
	}
}
