using System;

namespace SlothLib.Web.Search
{
	/// <summary>
	/// Represents a blog entry.
	/// </summary>
	public interface IBlogElement : ISearchResultElement
	{
		/// <summary>
		/// The date attached to the blog entry.
		/// </summary>
		DateTime Date {get;}
	}
	
	/// <summary>
	/// Provides a mean to perform blog searches.
	/// </summary>
	public interface IBlogSearch : ISearch
	{
		/// <summary>
		/// Narrows the return type to blog results while keeping the plain ISearch contract.
		/// </summary>
		IBlogSearchResult DoSearch(string query, int resultNum);
	}

	/// <summary>
	/// Represents a blog search result.
	/// </summary>
	public interface IBlogSearchResult : ISearchResult
	{
		IBlogElement[] ResultElements {get;}
	}
}
