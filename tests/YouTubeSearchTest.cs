/*
 * Exercises YouTubeSearch: parsing a tag search into ranked elements, service error codes carried
 * as exception messages, joined comments, token-bearing URLs and the proxy setting. ClosedProxy
 * also serves CachedSearchTest for forcing network failures.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SlothLib.Web.Search;
using Xunit;

namespace SlothLib.Tests
{
	/// <summary>
	/// Runs against the stand-in in stubs/youtube, which the README's test command starts.
	/// </summary>
	public class YouTubeSearchTest
	{
		/// <summary>
		/// A local port that nothing listens on.
		/// </summary>
		internal static string ClosedProxy()
		{
			// Port 0 lets the OS choose a free port; stopping the listener releases it, so
			// connections there are refused.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return "http://127.0.0.1:" + port + "/";
		}

		[Fact]
		public void DoSearchReturnsTheMatchingVideosRanked()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			// In de-DE the decimal separator is a comma, so culture-dependent parsing of values
			// such as the 4.5 rating would show up here; the finally restores the culture for
			// later tests.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			YouTubeSearchResult result;
			try
			{
				result = new YouTubeSearch("dev").DoSearch("cat", 2);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}

			Assert.Equal("cat", result.Query);
			// TotalNumber counts all matches, 3, while only the requested 2 elements are returned.
			Assert.Equal(3, result.TotalNumber);
			Assert.Equal(2, result.ResultElements.Length);
			YouTubeElement first = result.ResultElements[0];
			Assert.Equal(1, ((ISearchResultElement)first).Rank);
			Assert.Equal(2, ((ISearchResultElement)result.ResultElements[1]).Rank);
			Assert.Equal("京都の猫", result.ResultElements[1].Title);
			Assert.Equal("cat001", first.ID);
			Assert.Equal("http://www.youtube.com/watch?v=cat001", first.URL);
			Assert.Equal("http://img.youtube.com/vi/cat001/default.jpg", first.ThumbnailURL);
			Assert.Equal("[cat] [keyboard]", first.Tags);
			Assert.Equal(new DateTime(2007, 1, 1), first.Date);
			Assert.Equal(95, ((IVideoElement)first).Duration);
			Assert.Equal(4.5, first.RatingAvg);
			Assert.Equal(2, first.CommentCount);
		}

		[Fact]
		public void FailuresCarryTheServiceCode()
		{
			YouTubeException search = Assert.Throws<YouTubeException>(() => new YouTubeSearch("").DoSearch("cat", 2));
			Assert.Equal("8", search.Message);
			YouTubeException comment = Assert.Throws<YouTubeException>(() => new YouTubeSearch("dev").GetComment("dev", "nosuchvideo"));
			Assert.Equal("100", comment.Message);
		}

		[Fact]
		public void GetCommentJoinsTheComments()
		{
			Assert.Equal(" Brave kitten The dog is scared Again!", new YouTubeSearch("dev").GetComment("dev", "cat003"));
		}

		[Fact]
		public void PlayerAndVideoUrlsCarryTheToken()
		{
			YouTubeSearch search = new YouTubeSearch("dev");
			// The expected token is the first 16 lowercase hex digits of the SHA-1 of the ASCII
			// video ID.
			byte[] hash = SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes("dog001"));
			string token = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant().Substring(0, 16);

			Assert.Equal("http://www.youtube.com/player2.swf?video_id=dog001&t=" + token, search.GetSwfUrl("dog001"));
			// The five-second wait turns a hang on an open connection into a failed assertion
			// instead of a stuck run.
			Task<string> video = Task.Run(() => search.GetVideoUrl("dog001"));
			Assert.True(video.Wait(5000), "GetVideoUrl waited for the server to close the connection");
			Assert.Equal("http://www.youtube.com/videos/dog001.flv", video.Result);
		}

		[Fact]
		public void ProxyIsUsedUntilCleared()
		{
			YouTubeSearch search = new YouTubeSearch("dev");
			search.Proxy = ClosedProxy();
			Assert.Throws<WebException>(() => search.DoSearch("cat", 2));

			// An empty string clears the proxy, which reads back as null, and requests succeed
			// again.
			search.Proxy = "";
			Assert.Null(search.Proxy);
			Assert.Equal(3, search.DoSearch("cat", 2).TotalNumber);
		}
	}
}
