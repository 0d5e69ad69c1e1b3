/*
 * Checks that CachedSearch stores exactly one cache file for a query and answers the repeat from
 * it, then goes back to the network once that file cannot be read.
 */
using System.IO;
using SlothLib.Web.Search;
using Xunit;

namespace SlothLib.Tests
{
	public class CachedSearchTest
	{
		[Fact]
		public void AnswersFromTheCacheFileUntilItIsUnreadable()
		{
			string cacheDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			YouTubeSearch youTube = new YouTubeSearch("dev");
			CachedSearch search = new CachedSearch(cacheDir, youTube);
			try
			{
				ISearchResult fetched = search.DoSearch("cat", 3);
				string file = Assert.Single(Directory.GetFiles(cacheDir));

				// Nothing listens on this proxy, so every network request fails and a result can
				// only come from the file.
				youTube.Proxy = YouTubeSearchTest.ClosedProxy();
				ISearchResult cached = search.DoSearch("cat", 3);
				Assert.Equal(3, cached.TotalNumber);
				Assert.Equal(3, cached.ResultElements.Length);
				for (int i = 0; i < 3; i++)
				{
					Assert.Equal(fetched.ResultElements[i].Title, cached.ResultElements[i].Title);
					Assert.Equal(i + 1, cached.ResultElements[i].Rank);
				}

				File.WriteAllText(file, "junk");
				// A WebException here shows the unreadable file sent the query to the unreachable
				// network.
				Assert.Throws<System.Net.WebException>(() => search.DoSearch("cat", 3));
				youTube.Proxy = "";
				Assert.Equal(3, search.DoSearch("cat", 3).ResultElements.Length);
			}
			finally
			{
				Directory.Delete(cacheDir, true);
			}
		}
	}
}
