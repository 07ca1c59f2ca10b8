// Stand-in for Unity Ads, which can't be reached here: a shown ad is on screen for a few frames,
// whatever the time scale, then closes by itself.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		const int FramesShown = 3;
		static int closesAt = -1;

		public static bool isShowing { get { return Time.frameCount < closesAt; } }

		public static void Show ()
		{
			Host.Say("Unity Ads: showing an interstitial");
			closesAt = Time.frameCount + FramesShown;
		}
	}
}
