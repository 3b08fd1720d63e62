/*
 * Serves leaderboard rankings as a JSON node: GetScores asks the generic PerformQuery for a
 * SinaScoresNode, and PerformQuery parses a response string held inside the method into a new node
 * of the requested type, then passes it to the completion handler. Everything runs synchronously,
 * so the handler has already run by the time GetScores returns.
 */
using Assets.clientcore.sina.model;
using Utils;
using Social;

namespace Assets.clientcore.sina
{
	internal class SinaAccess
	{
		public SinaAccess()
		{
		}

		/// <summary>
		/// Sends no form data; the handler may receive null, so consumers such as
		/// SinaSocialPlatformManager check the node before using it.
		/// </summary>
		public static void GetScores(System.Action<SinaScoresNode> completionHandler)
		{
			PerformQuery<SinaScoresNode>(completionHandler, null);
		}

		/// <summary>
		/// T must derive from JSONNode and have a parameterless constructor, because the result is
		/// created empty and then filled by Initialize from the response text.
		/// </summary>
		private static void PerformQuery<T>(System.Action<T> completionHandler, System.Collections.Generic.Dictionary<string, string> formData = null) where T : JSONNode, new()
		{
			string response = "{\"has_more\":false,\"next_update\":0,\"total_number\":2,\"period\":1,\"scope\":0,\"rank_key\":1,\"rank_group\":1,\"ranks\":[{\"created_at\":\"Tue Nov 18 12:29:05 +0800 2014\",\"created_at_long\":1416284945250,\"score\":\"10001\",\"history_score\":\"0\",\"order\":1,\"group\":1,\"period\":1,\"user\":{\"id\":1000000001,\"screen_name\":\"示例用户一\",\"name\":\"示例用户一\",\"province\":\"11\",\"city\":\"5\",\"location\":\"示例地区\",\"profile_image_url\":\"http://images.example/1000000001/50/0/1\",\"profile_url\":\"u/1000000001\",\"domain\":\"\",\"gender\":\"m\",\"followers_count\":71,\"friends_count\":254,\"pagefriends_count\":0,\"statuses_count\":58,\"favourites_count\":0,\"created_at\":\"Mon Jan 28 16:57:16 +0800 2013\",\"following\":true,\"allow_all_act_msg\":false,\"geo_enabled\":true,\"verified\":false,\"verified_type\":-1,\"remark\":\"\",\"status_id\":3777851226864893,\"allow_all_comment\":true,\"avatar_large\":\"http://images.example/1000000001/180/0/1\",\"verified_reason\":\"\",\"verified_trade\":\"\",\"verified_reason_url\":\"\",\"verified_source\":\"\",\"verified_source_url\":\"\",\"follow_me\":true,\"online_status\":0,\"bi_followers_count\":62,\"block_app\":0,\"credit_score\":80}},{\"created_at\":\"Tue Nov 18 12:29:35 +0800 2014\",\"created_at_long\":1416284975933,\"score\":\"10\",\"history_score\":\"0\",\"order\":2,\"group\":1,\"period\":1,\"user\":{\"id\":1000000002,\"screen_name\":\"示例用户二\",\"name\":\"示例用户二\",\"province\":\"41\",\"city\":\"3\",\"location\":\"示例地区\",\"profile_image_url\":\"http://images.example/1000000002/50/0/1\",\"profile_url\":\"u/1000000002\",\"domain\":\"\",\"gender\":\"m\",\"followers_count\":2,\"friends_count\":2,\"pagefriends_count\":0,\"statuses_count\":1,\"favourites_count\":0,\"created_at\":\"Tue Nov 18 12:00:21 +0800 2014\",\"following\":false,\"allow_all_act_msg\":false,\"geo_enabled\":true,\"verified\":false,\"verified_type\":-1,\"remark\":\"\",\"status_id\":3778229800563424,\"allow_all_comment\":true,\"avatar_large\":\"http://images.example/1000000002/180/0/1\",\"verified_reason\":\"\",\"verified_trade\":\"\",\"verified_reason_url\":\"\",\"verified_source\":\"\",\"verified_source_url\":\"\",\"follow_me\":false,\"online_status\":0,\"bi_followers_count\":1,\"block_app\":0,\"credit_score\":80}}]}";
			T result = null;
			// An empty response yields a null result rather than an uninitialized node.
			if (response != string.Empty)
			{
				result = System.Activator.CreateInstance<T>();
				result.Initialize(response);
			}
			// With no handler the parsed node is dropped; otherwise the handler is called exactly
			// once, with the node or null.
			if (completionHandler != null)
			{
				completionHandler(result);
			}
		}

		public static bool IsSessionValid()
		{
			return true;
		}
	}
}
