/*
 * One ranking entry: the ranked user and that user's score.
 */
namespace Assets.clientcore.sina.model
{
	internal class SinaScoreNode : JSONNode
	{
		public SinaUserNode user;
		public int score;
	}
}
