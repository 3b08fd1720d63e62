/*
 * User fields from a ranking entry, turned into a GameUser by the Sina manager.
 */
namespace Assets.clientcore.sina.model
{
	internal class SinaUserNode : JSONNode
	{
		public string id;
		public string name;
		public string gender;
		public string profile_image_url;
		public bool installed;
	}
}
