// Stand-in for the Umeng analytics SDK: starting it keeps and logs the app key and channel.
namespace Umeng
{
	public class Analytics
	{
		public static string appKey, channelId;

		public static void StartWithAppKeyAndChannelId (string appKey, string channelId)
		{
			Analytics.appKey = appKey;
			Analytics.channelId = channelId;
			UnityEngine.Debug.Log ("Umeng started: " + appKey + " / " + channelId);
		}
	}
}
