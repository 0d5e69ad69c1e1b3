/*
 * Searches YouTube videos by tag over the service's XML REST API and wraps each hit in a
 * serializable element. YouTubeSearch.DoSearch hands the request to DoSearchOver, which splits it
 * into pages of at most 100 and calls DoSearchOriginal once per page. DoSearchOriginal builds the
 * URI with MakeYouTubeQuery, fetches and checks the XML, and maps each video node to a
 * YouTubeElement through the StrTo*, SafeString and timestamp helpers. GetSwfUrl and GetVideoUrl
 * instead send raw HTTP requests through socketConnect and cut a token and a redirect target out
 * of the reply text. The optional proxy set through Proxy is applied only to the search request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Globalization;

namespace SlothLib.Web.Search
{
	/// <summary>
	/// YouTube用のシリアライズ可能な検索結果です。
	/// </summary>
	[Serializable]
	public class YouTubeSearchResult : IVideoSearchResult, ISearchResult, ISerializable
	{
		/// <summary>
		/// Query text, elements and reported total are set once in a constructor and exposed
		/// read-only.
		/// </summary>
		string query;
		YouTubeElement[] resultElements;
		long totalNumber;

		/// <summary>
		/// YouTubeの検索結果に、検索に用いたクエリを付けて初期化します。
		/// </summary>
		public YouTubeSearchResult(string query, long totalNumber, YouTubeElement[] resultElements)
		{
			this.query = query;
			this.totalNumber = totalNumber;
			this.resultElements = resultElements;
		}

		/// <summary>
		/// 検索に用いたクエリを取得します。
		/// </summary>
		public string Query
		{
			get
			{
				return query;
			}
		}

		/// <summary>
		/// 検索結果を取得します。
		/// </summary>
		public YouTubeElement[] ResultElements
		{
			get
			{
				return resultElements;
			}
		}

		/// <summary>
		/// Total hit count the service reported, which can differ from the number of elements held;
		/// it is 0 when the count could not be read.
		/// </summary>
		public long TotalNumber
		{
			get
			{
				return totalNumber;
			}
		}


		/// <summary>
		/// The same array is returned under the interface's element type through array covariance,
		/// so storing any other element type through this view throws ArrayTypeMismatchException.
		/// </summary>
		IVideoElement[] IVideoSearchResult.ResultElements
		{
			get
			{
				return resultElements;
			}
		}

		ISearchResultElement[] ISearchResult.ResultElements
		{
			get
			{
				return resultElements;
			}
		}

		string ISearchResult.Query
		{
			get
			{
				return query;
			}
		}

		long ISearchResult.TotalNumber
		{
			get
			{
				return totalNumber;
			}
		}
		/// <summary>
		/// The keys written here must match the ones the protected constructor reads, or
		/// deserialization fails.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("query", query);
			info.AddValue("resultElements", resultElements);
			info.AddValue("totalNumber", totalNumber);
		}

		/// <summary>
		/// YouTubeSearchResultクラスの新しいインスタンスを初期化します。
		/// </summary>
		protected YouTubeSearchResult(SerializationInfo info, StreamingContext context)
		{
			this.query = info.GetString("query");
			this.resultElements = (YouTubeElement[])info.GetValue("resultElements", typeof(YouTubeElement[]));
			this.totalNumber = info.GetInt64("totalNumber");
		}


	}
	/// <summary>
	/// 動画検索
	/// </summary>
	public class YouTubeSearch : IVideoSearch, ISearch
	{
		/// <summary>
		/// Sent as the dev_id parameter of every search URI.
		/// </summary>
		string dev_id;
		/// <summary>
		/// Null means the default request path; only DoSearchOriginal applies it.
		/// </summary>
		WebProxy proxy;

		/// <summary>
		/// YouTube検索機を生成します。
		/// </summary>
		/// <param name="dev_id">YouTubeの管理者ページで作ったdevID</param>
		public YouTubeSearch(string dev_id)
		{
			this.dev_id = dev_id;
		}
		/// <summary>
		/// Youtubeで動画を検索して、結果をリストで返します。
		/// </summary>
		/// <param name="query">Youtube検索クエリ</param>
		/// <param name="resultNum">検索結果数</param>
		/// <returns>検索結果のリスト</returns>
		public YouTubeSearchResult DoSearch(string query, int resultNum)
		{
			return DoSearchOver(query, resultNum);
		}

		/// <summary>
		/// Youtubeで動画を検索し、検索結果を返す
		/// DoSearchのピュアクラス
		/// APIで指定された結果ギリギリ
		/// </summary>
		/// <param name="query">検索ワード</param>
		/// <param name="resultNum">検索結果数</param>
		/// <param name="page">ページ</param>
		/// <returns>YouTubeElement型のList</returns>
		YouTubeSearchResult DoSearchOriginal(string query, int resultNum, int page)
		{
			List<YouTubeElement> elemList = new List<YouTubeElement>();
			string uri = MakeYouTubeQuery(query, page, resultNum);

			Debug.WriteLine(uri);

			XmlDocument doc = new XmlDocument();

			// The proxy is set before GetResponse, so it affects this request only.
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
			if (proxy != null)
			{
				request.Proxy = proxy;
			}
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			{
				using (Stream stream = response.GetResponseStream())
				{
					// The whole response is parsed into memory before the streams are disposed.
					doc.Load(stream);
				}

			}



			XmlElement rootElement = doc.DocumentElement;
			// The total sits in the first child of the root's first child; any missing node or
			// non-numeric text falls back to 0 instead of failing the search.
			long totalNum = 0;
			try
			{
				totalNum = long.Parse(rootElement.ChildNodes[0].ChildNodes[0].InnerText);
			}
			catch
			{
				totalNum = 0;
			}
			try
			{
				// Only "fail" stops the search with the service's error code; "ok" and any other
				// value fall through, and a missing status attribute ends in an exception that is
				// rethrown.
				string status = rootElement.Attributes["status"].InnerText;
				switch (status)
				{

					case "ok":
						break;
					case "fail":
						string code = rootElement.FirstChild["code"].InnerText;
						throw new YouTubeException(code);

				}
			}
			catch
			{
				throw;
			}

			// Matches video elements at any depth below the root, in document order.
			XmlNodeList videoList = rootElement.GetElementsByTagName("video");
			int rank = 1;

			foreach (XmlNode videoNode in videoList)
			{
				// Fields are read by position, indices 0 to 12, so the child order of each video
				// node must stay fixed.
				string author = videoNode.ChildNodes[0].InnerText;
				string id = videoNode.ChildNodes[1].InnerText;
				string title = videoNode.ChildNodes[2].InnerText;
				string length_seconds = videoNode.ChildNodes[3].InnerText;
				string rating_avg = videoNode.ChildNodes[4].InnerText;
				string rating_count = videoNode.ChildNodes[5].InnerText;
				string description = videoNode.ChildNodes[6].InnerText;
				string view_count = videoNode.ChildNodes[7].InnerText;
				string date = videoNode.ChildNodes[8].InnerText;
				string comment_count = videoNode.ChildNodes[9].InnerText;

				//順位
				int serial = ((page - 1) * 100) + rank;
				// The serial just computed assumes every earlier page held 100 results, which
				// matches DoSearchOver: the second video of page 3 gets (3 - 1) * 100 + 2 = 202.
				rank++;

				// Space-separated tags become bracketed ones, so "cat funny" ends as "[cat]
				// [funny]"; an empty tag text gives "[]".
				string tags = "[" + videoNode.ChildNodes[10].InnerText + "]";
				//タグの空白部分を"] ["で埋める．
				tags = tags.Replace(" ", "] [");
				string thumbnail_url = videoNode.ChildNodes[11].InnerText;
				string url = videoNode.ChildNodes[12].InnerText;
				// Numbers that fail to parse become 0, an unreadable date becomes
				// DateTime.MinValue, and null strings become empty.
				YouTubeElement elem = new YouTubeElement
					(
					SafeString(author),
					SafeString(id),
					SafeString(title),
					StrToInt(length_seconds),
					StrToDouble(rating_avg),
					StrToInt(rating_count),
					SafeString(description),
					StrToInt(view_count),
					UnixTimeStampToDateTime(date),
					StrToInt(comment_count),
					SafeString(tags),
					SafeString(url),
					SafeString(thumbnail_url),
					serial
					);

				elemList.Add(elem);

				Debug.WriteLine(elem.ToString());
			}

			// The result keeps this page's elements only, together with the total read from the
			// header.
			return new YouTubeSearchResult(query, totalNum, elemList.ToArray());
		}

		/// <summary>
		/// URIを作る
		/// </summary>
		private string MakeYouTubeQuery(string tag, int page, int per_page)
		{
			// The tag is percent-encoded, so characters such as "&" or "#" stay part of it.
			string url = "http://www.youtube.com/api2_rest?method=youtube.videos.list_by_tag&dev_id=" + dev_id
				+ "&tag=" + Uri.EscapeDataString(tag)
				+ "&page=" + page.ToString()
				+ "&per_page=" + per_page.ToString();
			// Passing through Uri normalizes the string and throws UriFormatException when it is
			// not a valid absolute URI.
			Uri uri = new Uri(url);
			return uri.AbsoluteUri;
		}

		/// <summary>
		/// 関連するコメントを取得する
		/// </summary>
		/// <param name="dev_id">YouTube API用のID</param>
		/// <param name="video_id">取得したい動画のID</param>
		public string GetComment(string dev_id, string video_id)
		{

			// Comment texts are appended with a leading space each, so two comments "a" and "b"
			// give " a b", and no comments give "".
			string retComment = "";

			// Uses the dev_id argument, not the one given to the constructor.
			string uri = "http://www.youtube.com/api2_rest?method=youtube.videos.get_details&dev_id=" + dev_id + "&video_id=" + video_id;

			XmlDocument doc = new XmlDocument();
			// Fetched with XmlDocument.Load directly, so the search proxy is not used here.
			doc.Load(uri);

			XmlElement rootElement = doc.DocumentElement;
			try
			{
				// The same status handling as in DoSearchOriginal: "fail" throws with the
				// service's code.
				string status = rootElement.Attributes["status"].InnerText;
				switch (status)
				{

					case "ok":
						break;
					case "fail":
						string code = rootElement.FirstChild["code"].InnerText;
						throw new YouTubeException(code);

				}
			}
			catch
			{
				throw;
			}

			XmlNodeList commentList = rootElement.GetElementsByTagName("comment");

			if (commentList != null)
			{
				foreach (XmlNode commentNode in commentList)
				{
					// The comment text is taken from the second child of each comment node.
					retComment = retComment + " " + commentNode.ChildNodes[1].InnerText;
				}
			}
			return retComment;
		}

		/// <summary>
		/// 再生用のユーザーIDが入ったflashのURLを得る
		/// </summary>
		/// <param name="videoID">動画のID</param>
		public string GetSwfUrl(string videoID)
		{
			// HTTP/1.0 with Connection: Close makes the server end the connection after replying,
			// which is what lets socketConnect's read loop finish.
			string server = "www.youtube.com";
			string path = "/watch_video?v=" + videoID;
			string reqMsg = "GET " + path + " HTTP/1.0\r\nConnection: Close\r\n\r\n";
			string ret = socketConnect(server, reqMsg);

			// The token is read from "&t=" up to the next line feed, dropping one more character
			// before it, which assumes a CRLF line end. A page without "&t=" has no token.
			int token_st = ret.IndexOf("&t=") + 3;
			if (token_st < 3) throw new YouTubeException("No token on the watch page of " + videoID);
			int token_end = ret.IndexOf("\n", token_st);
			string t_id = ret.Substring(token_st, token_end - token_st - 1);

			// The token read from the watch page is passed to the player together with the video
			// id.
			string url = "http://www.youtube.com/player2.swf?video_id=" + videoID + "&t=" + t_id;

			return url;
		}

		/// <summary>
		/// 動画のURLを得る
		/// </summary>
		public string GetVideoUrl(string videoID)
		{

			string server = "www.youtube.com";
			string path = "/watch_video?v=" + videoID;
			string reqMsg = "GET " + path + " HTTP/1.0\r\nConnection: Close\r\n\r\n";
			// The token is cut out of the watch page exactly as in GetSwfUrl.
			string ret = socketConnect(server, reqMsg);

			int token_st = ret.IndexOf("&t=") + 3;
			if (token_st < 3) throw new YouTubeException("No token on the watch page of " + videoID);
			int token_end = ret.IndexOf("\n", token_st);
			string t_id = ret.Substring(token_st, token_end - token_st - 1);

			// A second request, carrying the token, asks for the video itself; its reply is
			// expected to be a redirect.
			string path2 = "/get_video?video_id=" + videoID + "&t=" + t_id;
			string reqMsg2 = "GET " + path2 + " HTTP/1.0\r\nConnection: Close\r\n\r\n";
			string ret2 = socketConnect(server, reqMsg2);

			// The offset of 10 skips "Location:" and the following space; if the header is absent,
			// IndexOf gives -1, so url_st is 9 and the check below throws.
			int url_st = ret2.IndexOf("Location:") + 10;
			if (url_st < 10) throw new YouTubeException("No Location in the reply for " + videoID);
			int url_end = ret2.IndexOf("\r\n", url_st);
			string url = ret2.Substring(url_st, url_end - url_st);

			return url;
		}

		//ソケットで通信をする
		string socketConnect(string server, string reqMsg)
		{
			// Request and reply are handled as ASCII, so any non-ASCII byte in the reply is
			// decoded as "?".
			Encoding aEnc = Encoding.ASCII;
			byte[] reqMsgBt = aEnc.GetBytes(reqMsg);

			// Only the first resolved address is tried, always on port 80.
			IPAddress ipAdd = Dns.GetHostEntry(server).AddressList[0];
			IPEndPoint ipHost = new IPEndPoint(ipAdd, 80);

			using (Socket skt = new Socket(ipAdd.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
			{
				skt.Connect(ipHost);

				// The "Error" text carries no "&t=", so GetSwfUrl and GetVideoUrl turn it into a
				// YouTubeException.
				if (skt.Connected == false)
				{
					return "Error";
				}
				else
				{
					skt.Send(reqMsgBt, reqMsgBt.Length, SocketFlags.None);
					string ret = "";
					byte[] resp = new byte[256];
					// Reads in 256-byte chunks until Receive returns 0, which happens once the
					// server closes the connection; the returned text includes the status line and
					// headers.
					while (true)
					{
						int iRes = skt.Receive(resp, resp.Length, SocketFlags.None);
						if (iRes == 0) break;
						ret = ret + aEnc.GetString(resp, 0, iRes);
					}
					skt.Shutdown(SocketShutdown.Both);
					skt.Close();
					return ret;
				}
			}
		}
		//時間を変換する
		private DateTime UnixTimeStampToDateTime(string date)
		{
			// The value is seconds since 1970-01-01 with an unspecified DateTimeKind, so "86400"
			// becomes 1970-01-02 00:00:00.
			DateTime epoch = new DateTime(1970, 1, 1);
			try
			{
				return epoch.AddSeconds(double.Parse(date));
			}
			catch
			{
				// Unparsable or missing input gives DateTime.MinValue instead of an exception.
				return new DateTime();
			}
		}
		/// <summary>
		/// Any parse failure, including null, non-numeric text or a value outside int range, gives
		/// 0.
		/// </summary>
		private int StrToInt(string str)
		{
			try
			{
				return int.Parse(str);
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Parses with the invariant culture, as the service writes a decimal point.
		/// </summary>
		private double StrToDouble(string str)
		{
			try
			{
				return double.Parse(str, CultureInfo.InvariantCulture);
			}
			catch
			{
				return 0;
			}
		}
		/// <summary>
		/// Keeps null out of the elements, so their string properties are never null when built
		/// from a search.
		/// </summary>
		private string SafeString(string str)
		{
			if (str == null)
			{
				return String.Empty;
			}
			else
			{
				return str;
			}
		}

		/// <summary>
		/// Pages are fetched one after another from page 1, and each call makes its own HTTP
		/// request.
		/// </summary>
		private YouTubeSearchResult DoSearchOver(string query, int resultNum)
		{
			// Counts the pages that must be full; 250 gives 2 and 100 gives 0, so exactly 100 is
			// served by a single page.
			int fullPageNum = (resultNum - 1) / 100;

			List<YouTubeElement> retList = new List<YouTubeElement>();

			for (int i = 0; i < fullPageNum; i++)
			{
				// Every full page asks for 100 results, matching the page size that the serial
				// numbering assumes.
				retList.AddRange(DoSearchOriginal(query, 100, i + 1).ResultElements);
			}
			// The last page gets the remainder; for 250 it is page 3 with per_page 50, and for 100
			// it is page 1 with per_page 100.
			YouTubeSearchResult lastPage = DoSearchOriginal(query, resultNum - fullPageNum * 100, fullPageNum + 1);
			retList.AddRange(lastPage.ResultElements);

			// The reported total comes from the last page only, and the element count can be lower
			// when the service returns fewer videos.
			return new YouTubeSearchResult(query, lastPage.TotalNumber, retList.ToArray());
			
		}

		/// <summary>
		/// 使用するプロキシのURIを取得・設定します。
		/// ただし、プロキシの認証部分は使えないので、フォーマットが"http://username@passwd:address:port"の場合は、store:passwd-username@address:portに書き換えてください
		/// </summary>
		/// <exception cref="UriFormatException">指定される文字列が空の文字列か、正しいURIでない場合にスローされます。</exception>
		public string Proxy
		{
			get
			{
				// Null both when no proxy is set and when the proxy has no address.
				if (this.proxy == null || this.proxy.Address == null)
				{
					return null;
				}
				return this.proxy.Address.AbsoluteUri;
			}
			set
			{
				// Null or "" clears the proxy; other text must be a valid URI or WebProxy throws
				// UriFormatException.
				if (String.IsNullOrEmpty(value))
				{
					this.proxy = null;
				}
				else
				{
					this.proxy = new WebProxy(value);
				}
			}
		}
		/// <summary>
		/// Both interface forms forward to the public DoSearch, so they share the same paging and
		/// errors.
		/// </summary>
		IVideoSearchResult IVideoSearch.DoSearch(string query, int resultNum)
		{
			return DoSearch(query, resultNum);
		}

		ISearchResult ISearch.DoSearch(string query, int resultNum)
		{
			return DoSearch(query, resultNum);
		}
	}

	/// <summary>
	/// Thrown with the service's error code when a reply has status "fail", or with a text message
	/// when a token or Location header cannot be found.
	/// </summary>
	public class YouTubeException : Exception
	{
		/// <summary>
		/// YouTubeExceptionの新しいインスタンスを初期化します。
		/// </summary>
		public YouTubeException()
			: base()
		{
		}

		/// <summary>
		/// 指定したメッセージを使用して、YouTubeExceptionの新しいインスタンスを初期化します。
		/// </summary>
		public YouTubeException(string message)
			: base(message)
		{ }
		/// <summary>
		/// 指定したメッセージと内部例外を使用して、YouTubeExceptionの新しいインスタンスを初期化します。
		/// </summary>
		public YouTubeException(string message, Exception inner)
			: base(message, inner)
		{ }

	}
	/// <summary>
	/// One video hit, built by DoSearchOriginal or restored from serialized data, with no way to
	/// change it afterwards.
	/// </summary>
	[Serializable]
	public class YouTubeElement : IVideoElement, ISearchResultElement, ISerializable
	{
		private string author;
		private string id;
		private string title;
		private int length_seconds;
		private double rating_avg;
		private int rating_count;
		private string description;
		private int view_count;
		private DateTime date;
		private int comment_count;
		private string tags;
		private string uri;
		private string thumbnail_url;
		/// <summary>
		/// 1-based position across all pages, as computed by DoSearchOriginal.
		/// </summary>
		private int rank;

		/// <summary>
		/// YouTubeの検索結果要素を初期化します。
		/// </summary>
		public YouTubeElement
				(
				 string author,
				 string id,
				 string title,
				 int length_seconds,
				 double rating_avg,
				 int rating_count,
				 string description,
				 int view_count,
				 DateTime date,
				 int comment_count,
				 string tags,
				 string uri,
				 string thumbnail_url,
				 int rank
				)
		{
			this.author = author;
			this.id = id;
			this.title = title;
			this.length_seconds = length_seconds;
			this.rating_avg = rating_avg;
			this.rating_count = rating_count;
			this.description = description;
			this.view_count = view_count;
			this.date = date;
			this.comment_count = comment_count;
			this.tags = tags;
			this.uri = uri;
			this.thumbnail_url = thumbnail_url;
			this.rank = rank;
		}


		/// <summary>
		/// 動画のタイトルです。
		/// </summary>
		public string Title
		{
			get { return this.title; }
		}
		/// <summary>
		/// 動画を最初に上げた人の名前です。
		/// </summary>
		public string Author
		{
			get { return this.author; }
		}
		/// <summary>
		/// 動画のIDです。
		/// </summary>
		public string ID
		{
			get { return this.id; }
		}
		/// <summary>
		/// 動画の簡単な説明です。
		/// </summary>
		public string Description
		{
			get { return this.description; }
		}
		/// <summary>
		/// 動画へのURLです。
		/// </summary>
		public string URL
		{
			get { return this.uri; }
		}

		/// <summary>
		/// サムネイルのURLです。
		/// </summary>
		public string ThumbnailURL
		{
			get { return this.thumbnail_url; }
		}
		/// <summary>
		/// 動画についているタグです。
		/// </summary>
		public string Tags
		{
			get { return this.tags; }
		}
		/// <summary>
		/// 動画についたコメントの数です。
		/// </summary>
		public int CommentCount
		{
			get { return this.comment_count; }
		}
		/// <summary>
		/// 動画の長さです。
		/// </summary>
		public int LengthSeconds
		{
			get { return this.length_seconds; }
		}
		public int RatingCount
		{
			get { return this.rating_count; }
		}
		/// <summary>
		///  動画が見られた回数です。
		/// </summary>
		public int ViewCount
		{
			get { return this.view_count; }
		}
		public double RatingAvg
		{
			get { return this.rating_avg; }
		}
		/// <summary>
		/// 動画がアップロードされた日です。
		/// </summary>
		public DateTime Date
		{
			get { return this.date; }

		}

		/// <summary>
		/// The explicit interface members return the same fields as the public properties.
		/// </summary>
		string ISearchResultElement.URL
		{
			get { return this.uri; }

		}
		string ISearchResultElement.Title
		{
			get { return this.title; }

		}

		string ISearchResultElement.Description
		{
			get { return this.description; }
		}

		int ISearchResultElement.Rank
		{
			get
			{
				return rank;
			}
		}

		/// <summary>
		/// YouTubeElementの文字列表現を取得します。
		/// </summary>
		public override string ToString()
		{
			// One "Name:value" pair per line joined by CRLF; the date and numbers are formatted
			// with the current culture.
			return "Title:" + this.title
				+ "\r\nURL:" + this.uri
				+ "\r\nAuthor:" + this.author
				+ "\r\nCommentNum:" + this.comment_count.ToString()
				+ "\r\nDate:" + this.date
				+ "\r\nDescription:" + this.description
				+ "\r\nid:" + this.id
				+ "\r\nlength:" + this.length_seconds
				+ "\r\nrating_avg:" + this.rating_avg
				+ "\r\nrating_count:" + this.rating_count
				+ "\r\ntags:" + this.tags
				+ "\r\nthum url:" + this.thumbnail_url
				+ "\r\nview_Count:" + this.view_count;
		}

		/// <summary>
		/// Duration is the length in seconds.
		/// </summary>
		int IVideoElement.Duration
		{
			get { return LengthSeconds; }
		}

		string IVideoElement.ThumbnailURL
		{
			get { return thumbnail_url; }
		}
		/// <summary>
		/// The field uri is stored under the key "url", and the protected constructor reads it back
		/// from that same key.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("title", title);
			info.AddValue("url", uri);
			info.AddValue("author", author);
			info.AddValue("tags", tags);
			info.AddValue("id", id);
			info.AddValue("length_seconds", length_seconds);
			info.AddValue("rating_count", rating_count);
			info.AddValue("rating_avg", rating_avg);
			info.AddValue("thumbnail_url", thumbnail_url);
			info.AddValue("date", date);
			info.AddValue("description", description);
			info.AddValue("view_count", view_count);
			info.AddValue("comment_count", comment_count);
			info.AddValue("rank", rank);
		}

		/// <summary>
		/// YouTubeElementクラスの新しいインスタンスを初期化します。
		/// </summary>
		protected YouTubeElement(SerializationInfo info, StreamingContext context)
		{
			// Every key written in GetObjectData must be present here, or the matching Get call
			// throws SerializationException.
			this.title = info.GetString("title");
			this.uri = info.GetString("url");
			this.author = info.GetString("author");
			this.tags = info.GetString("tags");
			this.id = info.GetString("id");
			this.length_seconds = info.GetInt32("length_seconds");
			this.rating_avg = info.GetDouble("rating_avg");
			this.rating_count = info.GetInt32("rating_count");
			this.thumbnail_url = info.GetString("thumbnail_url");
			this.date = info.GetDateTime("date");
			this.description = info.GetString("description");
			this.view_count = info.GetInt32("view_count");
			this.comment_count = info.GetInt32("comment_count");
			this.rank = info.GetInt32("rank");
		}
	}
}
