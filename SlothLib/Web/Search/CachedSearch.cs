/*
 * Wraps another ISearch so that its results are saved to disk with BinaryFormatter and reused for
 * later identical queries. DoSearch builds a file path and asks LoadResult for a stored result. On
 * a miss or a query mismatch, it calls the wrapped engine and stores the result through
 * SaveResult. CachedSearchResult forwards its properties to the wrapped result and serializes only
 * that object, so the wrapped result type must itself be serializable.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace SlothLib.Web.Search
{
	/// <summary>
	/// Implements a cache over an existing search engine.
	/// </summary>
	public class CachedSearch : ISearch
	{
		private string cacheDir;
		private ISearch searchEngine;

		public CachedSearch (string cacheDir, ISearch searchEngine)
		{
			// cacheDir must be non-empty, since indexing its last character throws on an empty
			// string; the trailing backslash lets DoSearch append file names directly.
			if(cacheDir[cacheDir.Length-1] != '\\')
				cacheDir += '\\';

			DirectoryInfo cacheInfo = new DirectoryInfo(cacheDir);
			if(!cacheInfo.Exists)
				cacheInfo.Create();

			this.cacheDir = cacheDir;
			this.searchEngine = searchEngine;
		}

		/// <summary>
		/// Defaults to a "cache" folder beside the entry assembly's file.
		/// </summary>
		public CachedSearch (ISearch searchEngine) : 
			this (Directory.GetParent(Assembly.GetEntryAssembly().Location).FullName + @"\cache\", searchEngine)
		{
		}
		
		#region ISearch Members

		public ISearchResult DoSearch(string query, int resultNum)
		{
			// The key combines engine type name, query hash and result count, e.g.
			// "Engine_12345_10.dat"; two queries with equal hash codes share one file, so a cached
			// result for another query counts as a miss. String hashes can differ between runtimes.
			string filePath = cacheDir + 
				searchEngine.GetType().Name + 
				"_" + 
				query.GetHashCode() + 
				"_" + 
				resultNum +
				".dat";
			
			CachedSearchResult result = LoadResult(filePath);
			// Comparing Query rejects a file written for another query whose hash code collided.
			if(result == null || result.Query != query)
			{
				// After a miss the wrapped engine is called and the result is stored before
				// returning, so the next identical call reads from disk.
				ISearchResult realResult = searchEngine.DoSearch(query, resultNum);
				result = new CachedSearchResult(realResult);
				SaveResult(result, filePath);
			}

			return result;
		}

		#endregion

		private void SaveResult(CachedSearchResult searchResult, string filePath)
		{
			using(Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None))
			{
				IFormatter formatter = new BinaryFormatter();
				// A failed serialization is swallowed and may leave a truncated file, which
				// LoadResult later fails to read and deletes.
				try
				{
					formatter.Serialize(stream, searchResult);
				}
				catch
				{
				}
			}
		}

		private CachedSearchResult LoadResult(string filePath)
		{
			if(File.Exists(filePath))
			{
				using(Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					IFormatter formatter = new BinaryFormatter();
					
					try
					{
						return (CachedSearchResult)formatter.Deserialize(stream);
					}
					catch
					{
						// The handle is closed first so the file can be deleted; the method then
						// returns null, which DoSearch treats as a miss.
						stream.Close();

						File.Delete(filePath);
					}
				}
			}
			return null;
		}

		ISearchResult ISearch.DoSearch(string query, int resultNum)
		{
			return DoSearch(query, resultNum);
		}
	}

	/// <summary>
	/// Describes a serializable search result.
	/// </summary>
	[Serializable]
	public class CachedSearchResult : ISearchResult, ISerializable
	{
		private ISearchResult searchResult;

		public CachedSearchResult(ISearchResult searchResult)
		{
			this.searchResult = searchResult;
		}

		#region ISearchResult Members
		
		public string Query
		{
			get{return searchResult.Query;}
		}

		public long TotalNumber
		{
			get{return searchResult.TotalNumber;}
		}

		#endregion
 
		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("searchResult", searchResult);
		}
		
		/// <summary>
		/// Deserialization constructor; it reads back the single "searchResult" entry written by
		/// GetObjectData.
		/// </summary>
		protected CachedSearchResult(SerializationInfo info, StreamingContext context)
		{
			searchResult = (ISearchResult)info.GetValue("searchResult", typeof(ISearchResult));
		}

		#endregion

		ISearchResultElement[] ISearchResult.ResultElements
		{
			get{return searchResult.ResultElements;}
		}

		string ISearchResult.Query
		{
			get{return searchResult.Query;}
		}

		long ISearchResult.TotalNumber
		{
			get{return searchResult.TotalNumber;}
		}
	}

}
