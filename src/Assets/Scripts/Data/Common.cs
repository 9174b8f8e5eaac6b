/*
 * Holds the fixed paths, resource folder names, a save key and SQLite type-name tables that the
 * data layer shares. Each value is a static readonly field set once, when the class is first used.
 * The two database paths point at different places. One is under the current working directory's
 * AssetBundles folder. The other is under Unity's persistent data path. The query folder paths are
 * all built from one root prefix. SqliteTypeNameToCSharpTypeName turns a SQLite column type name
 * into a C# type name by searching the four name tables.
 */
using System;

using UnityEngine;

namespace MyData
{
	public class Common
	{
		public Common()
		{
		}
		
		/// <summary>
		/// Backslashes become forward slashes so the whole path uses one separator; a working
		/// directory of C:\Game gives C:/Game/AssetBundles/SqliteData.db.
		/// </summary>
		public static readonly string WriteDbFilePath = Environment.CurrentDirectory.Replace("\\", "/") + "/AssetBundles/SqliteData.db";
		/// <summary>
		/// Unlike WriteDbFilePath, this path sits under Application.persistentDataPath, the
		/// per-platform data folder Unity supplies.
		/// </summary>
		public static readonly string DbFilePath = Application.persistentDataPath + "/SqliteData.db";
	
		public static readonly string UpdateDBFilePath = "SqliteData.db"; 
	
		/// <summary>
		/// Static initializers run in declaration order, so this root must stay above the paths
		/// built from it; if it were moved below them it would still be null when they run, and
		/// they would lose the prefix.
		/// </summary>
		public static readonly string QueryResourcesDirectoryRootPath = "SqliteQuery/";

		/// <summary>
		/// Each folder path ends in a slash so a file name can be appended directly; this one
		/// becomes SqliteQuery/CreateTable/.
		/// </summary>
		public static readonly string CreateTableQueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "CreateTable/";
		public static readonly string DropTableQueryResourcesDirectoryPath		= QueryResourcesDirectoryRootPath + "DropTable/";

		public static readonly string InsertQueryResourcesDirectoryPath			= QueryResourcesDirectoryRootPath + "Insert/";

		public static readonly string SelectQueryResourcesDirectoryPath			= QueryResourcesDirectoryRootPath + "Select/";
		
		public static readonly string SelectSingleKeyQueryResourcesDirectoryPath		= QueryResourcesDirectoryRootPath + "SelectSingleKey/";
		public static readonly string SelectDoubleKeyQueryResourcesDirectoryPath		= QueryResourcesDirectoryRootPath + "SelectDoubleKey/";
		public static readonly string SelectTripleKeyQueryResourcesDirectoryPath		= QueryResourcesDirectoryRootPath + "SelectTripleKey/";

		public static readonly string SelectSingleKey_1_of_2_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectSingleKey_1_of_2/";
		public static readonly string SelectSingleKey_2_of_2_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectSingleKey_2_of_2/";

		public static readonly string SelectSingleKey_1_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectSingleKey_1_of_3/";
		public static readonly string SelectSingleKey_2_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectSingleKey_2_of_3/";
		public static readonly string SelectSingleKey_3_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectSingleKey_3_of_3/";

		public static readonly string SelectDoubleKey_1_2_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectDoubleKey_1_2_of_3/";
		public static readonly string SelectDoubleKey_1_3_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectDoubleKey_1_3_of_3/";
		public static readonly string SelectDoubleKey_2_3_of_3_QueryResourcesDirectoryPath	= QueryResourcesDirectoryRootPath + "SelectDoubleKey_2_3_of_3/";

		public static readonly string		DataVersionTextAssetPath			= "DataVersion";
		public static readonly string		DataVersionSaveKey					= "MyData.DataVersion";
		
		public static readonly string		DataResourcesDirectoryPath			= "Data/";
		public static readonly string		DataScriptNamespaceName				= "MyData.Data";
		
		public static readonly string		SqliteEnumTypeName					= "INT";
		public static readonly string		CSharpIntTypeName					= "int";
		/// <summary>
		/// SqliteEnumTypeName, INT, is also in this list, so an enum column maps to int.
		/// </summary>
		public static readonly string[]		SqliteIntTypeNames					= new string[] {"INT", "INTEGER", "TINYINT", "SMALLINT", "MEDIUMINT", "BIGINT", "UNSIGNED BIG INT", "INT2", "INT8"};
		
		public static readonly string		CSharpFloatTypeName					= "float";
		public static readonly string[]		SqliteFloatTypeNames				= new string[] {"REAL"};
		
		public static readonly string		CSharpBoolTypeName					= "bool";
		public static readonly string[]		SqliteBoolTypeNames					= new string[] {"BOOLEAN"};

		public static readonly string		CSharpStringTypeName				= "string";
		public static readonly string[]		SqliteStringTypeNames				= new string[] {"TEXT", "DATETIME"};
		
		/// <summary>
		/// Compares by exact, case-sensitive string equality and checks the int, float, bool and
		/// string tables in turn; since the tables share no name, the order does not change the
		/// result. INTEGER gives int and DATETIME gives string, while lowercase integer, VARCHAR or
		/// null match nothing and return null.
		/// </summary>
		public static string	SqliteTypeNameToCSharpTypeName(string _sqliteTypeName)
		{
			// Int
			for (int i = 0; i < SqliteIntTypeNames.Length; ++i)
			{
				if (SqliteIntTypeNames[i] == _sqliteTypeName)
					return CSharpIntTypeName;
			}
			
			// Float
			for (int i = 0; i < SqliteFloatTypeNames.Length; ++i)
			{
				if (SqliteFloatTypeNames[i] == _sqliteTypeName)
					return CSharpFloatTypeName;
			}
			
			// Bool
			for (int i = 0; i < SqliteBoolTypeNames.Length; ++i)
			{
				if (SqliteBoolTypeNames[i] == _sqliteTypeName)
					return CSharpBoolTypeName;
			}

			//String
			for (int i = 0; i < SqliteStringTypeNames.Length; ++i)
			{
				if (SqliteStringTypeNames[i] == _sqliteTypeName)
					return CSharpStringTypeName;
			}

			// 만약 찾지 못했다면
			return null;
		}
		
	}
}
