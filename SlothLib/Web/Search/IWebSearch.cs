namespace SlothLib.Web.Search
{
	/// <summary>
	/// Represents a Web page element.
	/// </summary>
	public interface IWebElement : ISearchResultElement
	{
	}

	/// <summary>
	/// Provides a mean to perform Web searches.
	/// </summary>
	public interface IWebSearch : ISearch
	{
		/// <summary>
		/// Narrows the return type to web results.
		/// </summary>
		IWebSearchResult DoSearch(string query, int resultNum);
	}

	/// <summary>
	/// Represents a Web search result.
	/// </summary>
	public interface IWebSearchResult : ISearchResult
	{
		IWebElement[] ResultElements {get;}
	}
}
