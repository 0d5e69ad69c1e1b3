using System.Runtime.Serialization;

namespace SlothLib.Web.Search
{
	/// <summary>
	/// Provides a mean to perform content searches.
	/// </summary>
	public interface ISearch
	{
		/// <summary>
		/// Returns at most resultNum ranked elements for the query.
		/// </summary>
		ISearchResult DoSearch(string query, int resultNum);
	}

	/// <summary>
	/// Describes a search result.
	/// </summary>
	public interface ISearchResult : ISerializable
	{
		ISearchResultElement[] ResultElements {get;}
		string Query { get; }
		/// <summary>
		/// The engine's reported total match count, which may exceed the returned elements.
		/// </summary>
		long TotalNumber { get; }
	}

	/// <summary>
	/// Describes an element of a search result.
	/// </summary>
	public interface ISearchResultElement : ISerializable
	{
		string URL {get;}
		string Title {get;}
		string Description {get;}
		int Rank {get;}
	}
}
