// Stand-in for the ad and promo plug-in manager. It shows no ads and opens no store: it records what
// was asked. Reward amounts and the normal-level threshold come from a configuration the host sets
// (0 when unset).
using System.Collections.Generic;

public enum RewardType
{
	Video
}

public class BubbleAd
{
}

public static class PluginManager
{
	public static bool IsPluginManagerReady;

	/// <summary>
	/// What was asked of the plug-in: "video:ID" and "store:ID" entries, in order.
	/// </summary>
	public static List<string> requests = new List<string>();

	public static void StartPluginManager()
	{
		IsPluginManagerReady = true;
	}

	public static void ShowVideoForCoin(string videoId)
	{
		requests.Add("video:" + videoId);
	}

	public static void DisplayAppInStore(string appId)
	{
		requests.Add("store:" + appId);
	}
}

public class PluginManagerBinding
{
	static PluginManagerBinding ins;

	public static int spider_start_normal_level;

	public Dictionary<RewardType, int> rewardAmounts = new Dictionary<RewardType, int>();

	public static PluginManagerBinding Ins
	{
		get
		{
			if (ins == null)
			{
				ins = new PluginManagerBinding();
			}
			return ins;
		}
	}

	public int GetRewardAmount(RewardType type)
	{
		int amount;
		return rewardAmounts.TryGetValue(type, out amount) ? amount : 0;
	}
}
