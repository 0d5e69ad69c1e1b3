/*
 * Builds one YouTubeSearch from the developer ID and optional proxy, wraps it in CachedSearch for
 * the tag search, and prints each result through the ISearchResult and IVideoElement interfaces.
 * Only the first element is cast to YouTubeElement, to reach its ID.
 */
using System;
using SlothLib.Web.Search;

namespace YouTubeSearchExample
{
	/// <summary>
	/// Searches YouTube by tag through a cache beside the exe, then shows the first video's comments,
	/// player URL and video URL.
	/// </summary>
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.Error.WriteLine("usage: YouTubeSearchExample <dev_id> <tag> <count> [proxy]");
				return 1;
			}
			YouTubeSearch youTube = new YouTubeSearch(args[0]);
			if (args.Length > 3)
			{
				youTube.Proxy = args[3];
			}
			ISearch search = new CachedSearch(youTube);
			// int.Parse throws on a count that is not a plain integer, before any request is made.
			ISearchResult result = search.DoSearch(args[1], int.Parse(args[2]));

			Console.WriteLine("Query: " + result.Query + ", total: " + result.TotalNumber);
			foreach (IVideoElement element in result.ResultElements)
			{
				Console.WriteLine(element.Rank + ". " + element.Title);
				Console.WriteLine("   URL: " + element.URL);
				Console.WriteLine("   Thumbnail: " + element.ThumbnailURL);
				Console.WriteLine("   Duration: " + element.Duration);
			}
			if (result.ResultElements.Length > 0)
			{
				YouTubeElement first = (YouTubeElement)result.ResultElements[0];
				// These three calls go to youTube directly, not through the cache, so they always
				// hit the network with the proxy set above.
				Console.WriteLine("Comments on " + first.ID + ":" + youTube.GetComment(args[0], first.ID));
				Console.WriteLine("Player URL: " + youTube.GetSwfUrl(first.ID));
				Console.WriteLine("Video URL: " + youTube.GetVideoUrl(first.ID));
			}
			return 0;
		}
	}
}
