/*
 * Loads named string lists from a JSON text asset and serves them by hashed name. The JSON is an
 * object of groups, each holding columns that are arrays of strings. Each column becomes an SList
 * keyed by the hash of "group:column". Init must run first: it finds the file, fills lists through
 * LoadData and registers OnLanguageChange, which rebuilds lists from the same stored asset.
 * Lookups by index, by key column, as reflected records or at random all read the shared lists
 * table. GetRandomItem also uses lastCategoryRefAnchor to pair draws across lists that share a
 * column name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using SimpleJSON;

using pellaNo;
using pellaNo.Collections;
using pellaNo.Objects;

namespace pellaNo.Manager
{
	/// <summary>
	/// One column of strings; name is the hash of "group:column" and category the hash of the
	/// column key alone, so columns with the same key in different groups share a category.
	/// </summary>
	public class SList
	{
		public int name;
		/// <summary>
		/// Zero means no category, and GetRandomItem then skips the anchor pairing.
		/// </summary>
		public int category;
		public string[] items;
		
		public SList()
		{
		}

		public int numItems
		{
			// A null items array counts as empty, so every accessor works on a freshly constructed
			// SList.
			get { return (items != null) ? items.Length : 0; }
		}

		public string this[int index]
		{
			get
			{
				// Only the upper bound is tested here, and that failure both logs and throws
				// gtException with name, length and index.
				if ( index >= numItems )
				{
					gtLogger.LogError( "managers", BlErrorCode.kIndexOutOfBounds, string.Empty );
					throw new pellaNo.Objects.gtException( "SList index out of bounds.  Name:" + name + "  len:" + numItems + "  idx:" + index, BlErrorCode.kIndexOutOfBounds );
				}
				return items[index];
			}
		}

		/// <summary>
		/// Returns null instead of throwing for any index outside 0..numItems-1; GetItemBasedOnKey
		/// relies on this when the values column is shorter than the key column.
		/// </summary>
		public string GetItemSafe( int index )
		{
			if ( ( index < 0 ) || ( index >= numItems ) )
			{
				return null;
			}
			return items[index];
		}

		/// <summary>
		/// Linear scan returning the first equal entry; a null or empty matchStr always gives -1,
		/// so blank cells are never matched.
		/// </summary>
		public int Find( string matchStr )
		{
			if ( string.IsNullOrEmpty( matchStr ) )
			{
				return -1;
			}

			for ( int i = 0; i < numItems; ++i )
			{
				if ( items[i] == matchStr )
				{
					return i;
				}
			}
			return -1;
		}
		
	}

	/// <summary>
	/// Remembers which list drew which index for one category until a paired list consumes it.
	/// </summary>
	public class SListReferenceAnchor
	{
		public int anchorName;
		public int index;

		public SListReferenceAnchor()
		{
		}
	}

	public sealed class gtListManager
	{
		/// <summary>
		/// Kept after loading so OnLanguageChange can parse the same text again.
		/// </summary>
		private TextAsset loadedFile;
		private int maxCategories;

		/// <summary>
		/// Keyed by the hash of "group:column".
		/// </summary>
		private gtHashTable<SList>	lists;
		/// <summary>
		/// Keyed by category hash; holds at most one pending anchor per category.
		/// </summary>
		private gtHashTable<SListReferenceAnchor> lastCategoryRefAnchor;

		/// <summary>
		/// Goes through GetList, so a missing or empty list reads as null.
		/// </summary>
		public SList this[int listName]
		{
			get { return GetList( listName ); }
		}
		
		public gtListManager()
		{
		}

		/// <summary>
		/// res starts as kBadData and is replaced by the resource loader's code or by LoadData's
		/// kSuccess; the language listener is registered only when some file was loaded.
		/// </summary>
		public BlErrorCode Init( string directory, string fileName, int maxCategories )
		{
			BlErrorCode res = BlErrorCode.kBadData;

			// Created before any loading, so ClearLastCategoryTables works even when the file is
			// not found.
			lastCategoryRefAnchor = new gtHashTable<SListReferenceAnchor>( maxCategories );

			if ( ( gtGameManager.instance != null ) && ( StarAssetBundleManager.Instance != null ) )
			{
				loadedFile = StarAssetBundleManager.Instance.LoadAssetFile<TextAsset>( "lists", fileName );
			}

			// Resources are tried only when the asset bundle path was skipped or returned nothing.
			if ( loadedFile == null )
				res = gtFileManager.LoadTextFileFromResource( directory, fileName, out loadedFile );

			if ( loadedFile != null )
			{
				res = LoadData( loadedFile );
				gtLocalizationManager.AddLanguageChangeListener( new gtEventHandler.CallbackFunction( OnLanguageChange ) );
			}

			return res;
		}

		/// <summary>
		/// After this, lists and loadedFile are null, so lookups need Init again.
		/// </summary>
		public void Destroy()
		{
			gtLocalizationManager.RemoveLanguageChangeListener( new gtEventHandler.CallbackFunction( OnLanguageChange ) );
			if ( lists != null )
				lists.Clear();
			lists = null;
			loadedFile = null;
			lastCategoryRefAnchor = null;
		}
		
		/// <summary>
		/// Treats a missing entry and a list with no items alike, so callers never receive an empty
		/// SList.
		/// </summary>
		public SList GetList( int listName )
		{
			SList list = lists[listName];

			if ( list == null )
				return null;
			if ( list.numItems <= 0 )
				return null;
			
			return list;
		}

		/// <summary>
		/// Finds the row where column "filename:keyColumnName" equals rowName, then fills each
		/// field of T from column "filename:fieldName" at that row. For example, Find("units:id",
		/// "7") returning 3 makes field hp read "units:hp"[3]. Returns default(T) when no row
		/// matches or T has no fields.
		/// </summary>
		public T GetRecord<T>( string filename, string keyColumnName, string rowName ) where T : new()
		{
			int destRow = Find( string.Format( "{0}:{1}", filename, keyColumnName ), rowName );

			if ( destRow == -1 )
				return default(T);
			// Non-public instance fields are included, so private fields are filled as well.
			var fields = typeof(T).GetFields( BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance );
			if ( fields.Length == 0 )
				return default(T);

			T record = new T();
            foreach (var field in fields)
            {
                var fieldName = field.Name;
                var data = GetItemAtIndex(string.Format("{0}:{1}", filename, fieldName), destRow);
                var column = (ColumnAttribute)Attribute.GetCustomAttribute(field, typeof(ColumnAttribute));
                // ColumnAttribute names are tried in order, only while data is still empty.
                if (column != null)
                    foreach (var name in column.Names)
                        if (string.IsNullOrEmpty(data)) data = GetItemAtIndex(string.Format("{0}:{1}", filename, name), destRow);

                // Empty data leaves the field at its value from new T().
                if (string.IsNullOrEmpty(data))
                {
                    continue;
                }

                // Only int, long, float, double, bool and string fields are set; floats and
                // doubles parse with invariant culture, and a parse failure leaves the field
                // untouched.
                try
                {
                    if(field.FieldType == typeof(int))
                    {
                        field.SetValue(record, int.Parse(data));
                    }else if(field.FieldType == typeof(long))
                    {
                        field.SetValue(record, long.Parse(data));
                    }else if(field.FieldType == typeof(float))
                    {
                        field.SetValue(record, float.Parse(data, System.Globalization.CultureInfo.InvariantCulture));
                    }else if(field.FieldType == typeof(double))
                    {
                        field.SetValue(record, double.Parse(data, System.Globalization.CultureInfo.InvariantCulture));
                    }else if (field.FieldType == typeof(bool))
                    {
                        field.SetValue(record, bool.Parse(data));
                    }else if(field.FieldType == typeof(string))
                    {
                        field.SetValue(record, data);
                    }
                }
                catch
                {

                }
                
            }
			return record;
		}

		/// <summary>
		/// Drops pending anchors, so the next random draws in each category are independent.
		/// </summary>
		public void ClearLastCategoryTables()
		{
			lastCategoryRefAnchor.Clear();
		}

		/// <summary>
		/// Unlike Destroy, the language listener stays registered and can rebuild lists later.
		/// </summary>
		public void Free()
		{
			lastCategoryRefAnchor.Clear();

			lists = null;
		}

		/// <summary>
		/// Unlike SList.Find, a null matchStr is compared directly and can match null padding
		/// entries from LoadDataOverwrite_CSV.
		/// </summary>
		public int Find( string name, string matchStr )
		{
			SList list = GetList( gtHelpers.Hash(name) );

			if ( list == null )
			{
				return (-1);
			}

			for ( int i = 0; i < list.numItems; ++i )
			{
				if ( list[i] == matchStr )
				{
					return i;
				}
			}
			return -1;
		}

		public string GetItemAtIndex( string name, int index )
		{
			return GetItemAtIndex( gtHelpers.Hash( name ), index);
		}
		/// <summary>
		/// Also false for a list that exists but has no items, since GetList returns null for it.
		/// </summary>
		public bool ListExists(int name)
		{
			SList src = GetList(name);
			if (src == null)
				return false;
			return true;
		}
		/// <summary>
		/// Logs and returns string.Empty for a missing list or bad index; GetRecord treats that
		/// empty result as no data.
		/// </summary>
		public string GetItemAtIndex( int name, int index )
		{
			SList src = GetList( name );
			if ( src == null )
			{
				gtLogger.LogError( "managers, List doesn't exist", BlErrorCode.kBadHash, string.Empty );
				return string.Empty;
			}
			else if ( ( index < 0 ) || ( index >= src.numItems ) )
			{
				gtLogger.LogError( "managers, This index is out of bounds", BlErrorCode.kIndexOutOfBounds, string.Empty );
				return string.Empty;
			}
			return src.items[index];
		}

		public string GetItemBasedOnKey(string keyListName, string key, string valuesListName)
		{
			var keyListNameHash = gtHelpers.Hash(keyListName);
			var valuesListNameHash = gtHelpers.Hash(valuesListName);
			return GetItemBasedOnKey(keyListNameHash, key, valuesListNameHash);
		}

		/// <summary>
		/// Treats the two columns as parallel. If "units:id" = ["a","b"] and "units:name" =
		/// ["Ann","Bo"], key "b" is found at 1 and gives "Bo". Returns null for an empty key, a
		/// missing list or no match.
		/// </summary>
		public string GetItemBasedOnKey(int keyListNameHash, string key, int valuesListNameHash)
		{

			if (string.IsNullOrEmpty(key))
			{
				return null;
			}

			var keyList = GetList(keyListNameHash);
			if (keyList == null)
				return null;

			var valuesList = GetList(valuesListNameHash);
			if (valuesList == null)
				return null;

			var keyIndex = keyList.Find(key);
			if(keyIndex == -1)
			{
				return null;
			}

			return valuesList.GetItemSafe(keyIndex);
		}

		public int GetListSize( string name )
		{
			return GetListSize( gtHelpers.Hash(name) );
		}

		public int GetListSize( int name )
		{
			SList src = GetList( name );
			if ( src != null )
				return src.numItems;
			return 0;
		}
		
		public string GetRandomItem( string name )
		{
			return GetRandomItem( gtHelpers.Hash( name ) );
		}
		
		public string GetRandomItem( int name )
		{
			// Reads lists directly rather than through GetList, so an empty list is caught here by
			// the numItems check.
			if ( lists.ContainsKey( name ) )
			{
			    if ( lists[name].numItems == 0 )
			    {
			        return null;
			    }
			    SList src = lists[name];
				int index = gtHelpers.Random_NextInt( 0, src.numItems - 1 );
				
				// check to see if this list is part of a category
				if ( src.category != 0 )
				{
					// Example: "a:color" and "b:color" share a category. Drawing from a stores
					// anchor (a, 2); a following draw from b reuses index 2 and removes the
					// anchor. Drawing from a again first overwrites the anchor with a new index
					// instead.
					SListReferenceAnchor anchor = lastCategoryRefAnchor[src.category];
					// has the category already been saved out?
					if ( anchor != null )
					{
						// ignore the categorized lists already in the anchor
						if ( ( anchor.index < src.numItems ) && ( anchor.anchorName != name ) )
						{
							// pull from the same index the anchor has
							index = anchor.index;
							lastCategoryRefAnchor.Remove(src.category);
						}
						else
						{
							// save out the list and the index
							anchor.anchorName = name;
							anchor.index = index;
						}
					}
					else
					{
						SListReferenceAnchor anchorItem = new SListReferenceAnchor();
						anchorItem.anchorName = name;
						anchorItem.index = index;
						lastCategoryRefAnchor.Add(src.category, anchorItem);
					}
				}
				
				return src.items[index];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Each non-empty array becomes an SList; empty arrays are skipped with a warning and null
		/// elements leave a null slot. Values are localized when the localization manager exists,
		/// and "[empty_entry]" is replaced with an empty string. Returns kSuccess whenever parsing
		/// completes.
		/// </summary>
		private BlErrorCode LoadData( TextAsset file )
		{
			JSONClass jsonLists = JSON.Parse( file.text ).AsObject;

			// A fresh table replaces any earlier lists, including CSV overwrites.
			lists = new gtHashTable<SList>();

			foreach ( KeyValuePair<string, JSONNode> list in jsonLists )
			{
				if ( list.Value.AsObject.Count == 0 )
				{
					gtLogger.LogError( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "]" );
				}
				foreach ( KeyValuePair<string, JSONNode> category in list.Value.AsObject )
				{
					int categoryHash = gtHelpers.Hash( category.Key );

					JSONArray items = category.Value.AsArray;
					if ( ( items == null ) || ( items.Count == 0 ) )
					{
						gtLogger.LogWarning( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "][" + category.Key + "]" );
					}
					else
					{
						SList newList = new SList();
						newList.name = gtHelpers.Hash( list.Key + ":" + category.Key );
						newList.category = categoryHash;
						newList.items = new string[items.Count];
						for ( int i = 0; i < items.Count; i++ )
						{
							if ( items[i] == null )
							{
								gtLogger.LogWarning( "managers", "In your JSON lists file there is a null element at [" + list.Key + "][" + category.Key + "][" + i + "]" );
							}
							else
							{
								if ( gtLocalizationManager.Exists() )
									newList.items[i] = gtLocalizationManager.Instance.GetLocalizedString( items[i] ).Replace( "[empty_entry]", string.Empty );
								else
									newList.items[i] = items[i].Value.Replace( "[empty_entry]", string.Empty );
							}
						}

						lists.Add( newList.name, newList );
					}
				}
			}

			if ( lists.Count == 0 )
			{
				gtLogger.LogWarning( "managers", "Your JSON lists file contained no lists" );
			}
			return BlErrorCode.kSuccess;
		}



		public void LoadDataOverwrite_CSVs()
		{
		}

		/// <summary>
		/// Row 0 holds column names. Each column becomes list "filenameBase:name", replacing any
		/// existing one through the indexer, so lists must already exist. Blank cells between
		/// values become null; trailing blanks are dropped.
		/// </summary>
		public void LoadDataOverwrite_CSV(string filenameBase, List<List<string>> csvRows)
		{
			if (csvRows == null)
				return;

			//First Row is header row. contains column names
			for (var j = 0; j < csvRows[0].Count; j++)
			{
				SList newList = new SList();
				var categoryName = csvRows[0][j];
				newList.name = gtHelpers.Hash(filenameBase + ":" + categoryName);
				newList.category = gtHelpers.Hash(categoryName);

				// Despite its name, this holds the row index of the last non-empty cell. Cells
				// "x","","y","" give: row 1 adds no nulls then "x"; row 3 adds 3-1-1 = 1 null then
				// "y"; result ["x", null, "y"].
				var numNulls = 0;
				List<string> items = new List<string>();
				for (var i=1; i < csvRows.Count; i++)
				{
					if (j < csvRows[i].Count)
					{
						if (!string.IsNullOrEmpty(csvRows[i][j]))
						{
							//Add null entries if there are preceding null entries
							for(var n=0; n < (i - numNulls - 1); n++)
							{
								items.Add(null);
							}
							items.Add(csvRows[i][j]);
							numNulls = i;
						}
					}
				}
				// A column with no values gives an empty SList, which GetList then reports as
				// null.
				newList.items = items.ToArray();

				lists[gtHelpers.Hash(filenameBase + ":" + categoryName)] = newList;
			}
		}

		/// <summary>
		/// Same walk as LoadData, but values keep any "[empty_entry]" marker, and unlocalized
		/// values are taken from the node's implicit string conversion.
		/// </summary>
		private BlErrorCode LoadDataOverwrite( TextAsset file )
		{
			JSONClass jsonLists = JSON.Parse( file.text ).AsObject;

			lists = new gtHashTable<SList>();

			foreach ( KeyValuePair<string, JSONNode> list in jsonLists )
			{
				if ( list.Value.AsObject.Count == 0 )
				{
					gtLogger.LogError( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "]" );
				}
				foreach ( KeyValuePair<string, JSONNode> category in list.Value.AsObject )
				{
					int categoryHash = gtHelpers.Hash( category.Key );

					JSONArray items = category.Value.AsArray;
					if ( ( items == null ) || ( items.Count == 0 ) )
					{
						gtLogger.LogWarning( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "][" + category.Key + "]" );
					}
					else
					{
						SList newList = new SList();
						newList.name = gtHelpers.Hash( list.Key + ":" + category.Key );
						newList.category = categoryHash;
						newList.items = new string[items.Count];
						for ( int i = 0; i < items.Count; i++ )
						{
							if ( items[i] == null )
							{
								gtLogger.LogWarning( "managers", "In your JSON lists file there is a null element at [" + list.Key + "][" + category.Key + "][" + i + "]" );
							}
							else
							{
								if ( gtLocalizationManager.Exists() )
									newList.items[i] = gtLocalizationManager.Instance.GetLocalizedString( items[i] );
								else
									newList.items[i] = items[i];
							}
						}

						lists.Add( newList.name, newList );
					}
				}
			}

			if ( lists.Count == 0 )
			{
				gtLogger.LogWarning( "managers", "Your JSON lists file contained no lists" );
			}
			return BlErrorCode.kSuccess;
		}

		/// <summary>
		/// Rebuilds lists from loadedFile so localized values follow the new language. This
		/// discards any CSV overwrites and leaves lastCategoryRefAnchor as it was.
		/// </summary>
		void OnLanguageChange( gtEvent locEvent )
		{
			JSONClass jsonLists = JSON.Parse( loadedFile.text ).AsObject;
			
			lists = new gtHashTable<SList>();
			
			foreach ( KeyValuePair<string, JSONNode> list in jsonLists )
			{
				if ( list.Value.AsObject.Count == 0 )
				{
					gtLogger.LogError( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "]" );
				}
				foreach ( KeyValuePair<string, JSONNode> category in list.Value.AsObject )
				{
					int categoryHash = gtHelpers.Hash( category.Key );
					
					JSONArray items = category.Value.AsArray;
					if ( ( items == null ) || ( items.Count == 0 ) )
					{
						gtLogger.LogWarning( "managers", "In your JSON lists file there is a list with no items at [" + list.Key + "][" + category.Key + "]" );
					}
					else
					{
						SList newList = new SList();
						newList.name = gtHelpers.Hash( list.Key + ":" + category.Key );
						newList.category = categoryHash;
						newList.items = new string[items.Count];
						for ( int i = 0; i < items.Count; i++ )
						{
							if ( items[i] == null )
							{
								gtLogger.LogWarning( "managers", "In your JSON lists file there is a null element at [" + list.Key + "][" + category.Key + "][" + i + "]" );
							}
							else
							{
								if ( gtLocalizationManager.Exists() )
									newList.items[i] = gtLocalizationManager.Instance.GetLocalizedString( items[i] ).Replace( "[empty_entry]", string.Empty );
								else
									newList.items[i] = items[i].Value.Replace( "[empty_entry]", string.Empty );
							}
						}
						
						lists.Add( newList.name, newList );
					}
				}
			}
			
			if ( lists.Count == 0 )
			{
				gtLogger.LogWarning( "managers", "Your JSON lists file contained no lists" );
			}
		}
	}
}
