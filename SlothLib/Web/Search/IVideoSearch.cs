namespace SlothLib.Web.Search
{
	/// <summary>
	/// Represents a video element.
	/// </summary>
	public interface IVideoElement : ISearchResultElement
	{
		/// <summary>
		/// Video length as an integer in whatever unit the engine reports.
		/// </summary>
		int Duration {get;}
		string ThumbnailURL {get;}
	}

	/// <summary>
	/// Provides a mean to perform Video searches.
	/// </summary>
	public interface IVideoSearch : ISearch
	{
		/// <summary>
		/// Narrows the return type to video results.
		/// </summary>
		IVideoSearchResult DoSearch(string query, int resultNum);
	}

	/// <summary>
	/// Represents a Video search result.
	/// </summary>
	public interface IVideoSearchResult : ISearchResult
	{
		IVideoElement[] ResultElements {get;}
	}
}
