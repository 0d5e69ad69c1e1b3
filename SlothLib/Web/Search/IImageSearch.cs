namespace SlothLib.Web.Search
{
	/// <summary>
	/// Represents an image element.
	/// </summary>
	public interface IImageElement : ISearchResultElement
	{
	}

	/// <summary>
	/// Provides a mean to perform Image searches.
	/// </summary>
	public interface IImageSearch : ISearch
	{
		/// <summary>
		/// Narrows the return type to image results.
		/// </summary>
		IImageSearchResult DoSearch(string query, int resultNum);
	}

	/// <summary>
	/// Represents a Image search result.
	/// </summary>
	public interface IImageSearchResult : ISearchResult
	{
		IImageElement[] ResultElements {get;}
	}
}
