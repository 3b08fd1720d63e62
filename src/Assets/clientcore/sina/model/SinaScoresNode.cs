/*
 * Top-level scores response; ranks holds the ranking entries read from it.
 */
namespace Assets.clientcore.sina.model
{
	internal class SinaScoresNode : JSONNode
	{
		public SinaScoreNode[] ranks;
	}
}
