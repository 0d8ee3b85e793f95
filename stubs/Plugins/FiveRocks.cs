// Stand-in for the FiveRocks plug-in (not available here): placement content is shown and dismissed at once.
using System;

namespace FiveRocksUnity
{
	public class FiveRocksActionRequest
	{
	}

	public class FiveRocks
	{
		public delegate void PlacementContentDismissHandler(string placement, FiveRocksActionRequest request);

		public static event PlacementContentDismissHandler OnPlacementContentDismiss;

		public static void ShowPlacementContent(string placement)
		{
			Console.WriteLine("fiverocks ShowPlacementContent " + placement);
			OnPlacementContentDismiss?.Invoke(placement, new FiveRocksActionRequest());
		}
	}
}
