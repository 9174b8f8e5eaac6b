/*
 * Holds the settings a data-generation pipeline reads. These cover where table and enum
 * spreadsheets live, where generated C# scripts and SQLite query text files go, which spreadsheet
 * rows hold header information, and the text templates for generated classes. Templates and row
 * numbers are serialized fields set on the component in the Inspector, while directory strings are
 * fixed in code. Most path getters join Application.dataPath with a slash-led suffix to give an
 * absolute path under the Assets folder; the rest return their strings unchanged. Every query
 * folder is built from one static root string when the fields are initialized.
 */
using UnityEngine;

namespace MyData
{
    public class Preference : MonoBehaviour
    {
        #region Property

        /// <summary>
        /// Static because the instance field initializers below build all fifteen query subfolder
        /// paths from it, and C# does not let a field initializer read another instance field;
        /// editing it moves every query folder at once.
        /// </summary>
        private static string queryDirectoryRootPath_ = "/2_Etc/MyData/Generated/Resources/SqliteQuery/";

        /// <summary>
        /// Project-relative form of the table spreadsheet folder, led by "Assets/";
        /// TableExcelDirectoryFullPath names the same folder as an absolute path, so the two
        /// backing strings must be edited together to stay in agreement.
        /// </summary>
        public string TableExcelDirectoryPath
        {
            get { return tableExcelDirectoryPath_; }
        }

        /// <summary>
        /// Application.dataPath ends at the Assets folder with no trailing slash, so the suffix
        /// begins with "/"; with a data path of "C:/Proj/Assets" this returns
        /// "C:/Proj/Assets/2_Etc/MyData/MyResources/Excel/Table/".
        /// </summary>
        public string TableExcelDirectoryFullPath
        {
            get { return Application.dataPath + tableExcelDirectoryFullPath_; }
        }

        public string EnumTypeExcelDirectoryPath
        {
            get { return enumTypeExcelDirectoryPath_; }
        }

        /// <summary>
        /// Same pairing as the table paths: the enum spreadsheet folder in project-relative and
        /// absolute forms.
        /// </summary>
        public string EnumTypeExcelDirectoryFullPath
        {
            get { return Application.dataPath + enumTypeExcelDirectoryFullPath_; }
        }


        /// <summary>
        /// Returned as stored, with the "Assets/" prefix and a trailing slash, so a file name can
        /// be appended directly.
        /// </summary>
        public string DataClassDirectoryPath
        {
            get { return dataClassDirectoryPath_; }
        }

        public string MiscDirectoryPath
        {
            get { return miscDirectoryPath_; }
        }

        public string EnumTypeFileName
        {
            get { return enumTypeFileName_; }
        }

        /// <summary>
        /// Stored without a leading dot, as is QueryFileExtension, so any dot has to be supplied
        /// where a file name is built.
        /// </summary>
        public string ScriptFileExtension
        {
            get { return scriptFileExtension_; }
        }


        /// <summary>
        /// Row numbers come from serialized fields, so a value set in the Inspector on the
        /// component overrides the default written in the field declaration.
        /// </summary>
        public int TableExcelKeyTypeRow
        {
            get { return tableExcelKeyTypeRow_; }
        }

        public int TableExcelReferenceTableRow
        {
            get { return tableExcelReferenceTableRow_; }
        }

        public int TableExcelReferenceTableKeyRow
        {
            get { return tableExcelReferenceTableKeyRow_; }
        }

        public int TableExcelDataTypeRow
        {
            get { return tableExcelDataTypeRow_; }
        }

        public int TableExcelColumnNameRow
        {
            get { return tableExcelColumnNameRow_; }
        }

        /// <summary>
        /// With the defaults the five header rows occupy 1 through 5 and this is 6, one past the
        /// last header row.
        /// </summary>
        public int TableExcelDataStartRow
        {
            get { return tableExcelDataStartRow_; }
        }

        public int TableExcelDataStartColumn
        {
            get { return tableExcelDataStartColumn_; }
        }

        /// <summary>
        /// Enum spreadsheets use a shorter layout: one column-name row (default 1) with data
        /// starting at row 2.
        /// </summary>
        public int EnumTypeExcelColumnNameRow
        {
            get { return enumTypeExcelColumnNameRow_; }
        }

        public int EnumTypeExcelDataStartRow
        {
            get { return enumTypeExcelDataStartRow_; }
        }

        /// <summary>
        /// Each template getter reads .text from a TextAsset assigned in the Inspector; the fields
        /// start as null, so calling one on a component whose template was never assigned throws
        /// NullReferenceException.
        /// </summary>
        public string GetDataClassStringFormat()
        {
            return dataClassTemplate_.text;
        }

        public string GetEnumTypeStringFormat()
        {
            return enumTypeTemplate_.text;
        }

        /// <summary>
        /// Single-, double- and triple-key class formats come from three separate assets, so each
        /// must be assigned on its own.
        /// </summary>
        public string GetSingleDataClassStringFormat()
        {
            return singleKeyDataClassTemplate_.text;
        }

        public string GetDoubleDataClassStringFormat()
        {
            return doubleKeyDataClassTemplate_.text;
        }

        public string GetTripleDataClassStringFormat()
        {
            return tripleKeyDataClassTemplate_.text;
        }

        /// <summary>
        /// Root of all query folders; each per-query getter below adds one subfolder name to this
        /// same root before prefixing Application.dataPath.
        /// </summary>
        public string QueryDirectoryRootPath
        {
            get { return Application.dataPath + queryDirectoryRootPath_; }
        }


        /// <summary>
        /// For example this yields
        /// "&lt;dataPath&gt;/2_Etc/MyData/Generated/Resources/SqliteQuery/CreateTable/", ending in
        /// a slash.
        /// </summary>
        public string CreateTableQueryDirectoryPath
        {
            get { return Application.dataPath + createTableQueryDirectoryPath_; }
        }

        public string DropTableQueryDirectoryPath
        {
            get { return Application.dataPath + dropTableQueryDirectoryPath_; }
        }

        public string InsertQueryDirectoryPath
        {
            get { return Application.dataPath + insertQueryDirectoryPath_; }
        }

        public string SelectQueryDirectoryPath
        {
            get { return Application.dataPath + selectQueryDirectoryPath_; }
        }

        public string SelectSingleKeyQueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKeyQueryDirectoryPath_; }
        }

        public string SelectDoubleKeyQueryDirectoryPath
        {
            get { return Application.dataPath + selectDoubleKeyQueryDirectoryPath_; }
        }

        public string SelectTripleKeyQueryDirectoryPath
        {
            get { return Application.dataPath + selectTripleKeyQueryDirectoryPath_; }
        }

        /// <summary>
        /// Renaming one of these properties does not move its folder; only editing the matching
        /// backing string does.
        /// </summary>
        public string SelectSingleKey_1_of_2_QueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKey_1_of_2_QueryDirectoryPath_; }
        }

        public string SelectSingleKey_2_of_2_QueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKey_2_of_2_QueryDirectoryPath_; }
        }

        public string SelectSingleKey_1_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKey_1_of_3_QueryDirectoryPath_; }
        }

        public string SelectSingleKey_2_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKey_2_of_3_QueryDirectoryPath_; }
        }

        public string SelectSingleKey_3_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectSingleKey_3_of_3_QueryDirectoryPath_; }
        }

        public string SelectDoubleKey_1_2_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectDoubleKey_1_2_of_3_QueryDirectoryPath_; }
        }

        public string SelectDoubleKey_1_3_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectDoubleKey_1_3_of_3_QueryDirectoryPath_; }
        }

        public string SelectDoubleKey_2_3_of_3_QueryDirectoryPath
        {
            get { return Application.dataPath + selectDoubleKey_2_3_of_3_QueryDirectoryPath_; }
        }

        #endregion


        #region Member

        /// <summary>
        /// Private fields marked SerializeField are stored with the component and shown in the
        /// Inspector, while the unmarked strings below are not serialized and always take their
        /// values from this code.
        /// </summary>
        [SerializeField]
        TextAsset dataClassTemplate_ = null;

        [SerializeField]
        TextAsset enumTypeTemplate_ = null;

        [SerializeField]
        TextAsset singleKeyDataClassTemplate_ = null;

        [SerializeField]
        TextAsset doubleKeyDataClassTemplate_ = null;

        [SerializeField]
        TextAsset tripleKeyDataClassTemplate_ = null;

        //엑셀 데이터 경로
        string tableExcelDirectoryPath_ = "Assets/2_Etc/MyData/MyResources/Excel/Table/";
        /// <summary>
        /// Suffix only, with no "Assets" segment, because Application.dataPath already ends there.
        /// </summary>
        string tableExcelDirectoryFullPath_ = "/2_Etc/MyData/MyResources/Excel/Table/";
        string enumTypeExcelDirectoryPath_ = "Assets/2_Etc/MyData/MyResources/Excel/EnumType/";
        string enumTypeExcelDirectoryFullPath_ = "/2_Etc/MyData/MyResources/Excel/EnumType/";

        //쿼리 경로

        string createTableQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "CreateTable/";
        /// <summary>
        /// Each line appends one subfolder name plus a trailing slash to the static root.
        /// </summary>
        string dropTableQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "DropTable/";
        string insertQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "Insert/";
        string selectQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "Select/";
        string selectSingleKeyQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey/";
        string selectDoubleKeyQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectDoubleKey/";
        string selectTripleKeyQueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectTripleKey/";
        string selectSingleKey_1_of_2_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey_1_of_2/";
        string selectSingleKey_2_of_2_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey_2_of_2/";
        string selectSingleKey_1_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey_1_of_3/";
        string selectSingleKey_2_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey_2_of_3/";
        string selectSingleKey_3_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectSingleKey_3_of_3/";
        string selectDoubleKey_1_2_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectDoubleKey_1_2_of_3/";
        string selectDoubleKey_1_3_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectDoubleKey_1_3_of_3/";
        string selectDoubleKey_2_3_of_3_QueryDirectoryPath_ = Preference.queryDirectoryRootPath_ + "SelectDoubleKey_2_3_of_3/";
        /// <summary>
        /// Suffix for Application.dataPath, read through DataDirectoryPath, which is declared after
        /// this region; stringdataDirectoryPath_ works the same way.
        /// </summary>
        string dataDirectoryPath_ = "/2_Etc/MyData/Generated/Resources/Data/";
        string stringdataDirectoryPath_ = "/Resources_Bundle/String/";
        string queryFileExtension_ = "txt";

        //C# 스크립트 경로
        string dataClassDirectoryPath_ = "Assets/2_Etc/MyData/Generated/Script/Class/";
        /// <summary>
        /// Project-relative like dataClassDirectoryPath_ and returned unchanged; enumTypeFileName_
        /// carries its own ".cs" extension, unlike scriptFileExtension_.
        /// </summary>
        string miscDirectoryPath_ = "Assets/2_Etc/MyData/Generated/Script/Misc/";
        string enumTypeFileName_ = "EnumType.cs";
        string scriptFileExtension_ = "cs";

        /// <summary>
        /// Neither "Assets/"-led nor slash-led, and DataVersionFilePath returns it without
        /// Application.dataPath, so this class does not place it under the Assets folder.
        /// </summary>
        string dataVersionFilePath_ = "AssetBundles/DataVersion.txt";

        //데이터 관련
        [SerializeField]
        int tableExcelKeyTypeRow_ = 1;
        /// <summary>
        /// Each header row is a separate Inspector value, so nothing here stops two of them being
        /// set to the same row number.
        /// </summary>
        [SerializeField]
        int tableExcelReferenceTableRow_ = 2;
        [SerializeField]
        int tableExcelReferenceTableKeyRow_ = 3;
        [SerializeField]
        int tableExcelDataTypeRow_ = 4;
        [SerializeField]
        int tableExcelColumnNameRow_ = 5;
        [SerializeField]
        int tableExcelDataStartRow_ = 6;
        [SerializeField]
        int tableExcelDataStartColumn_ = 1;
        /// <summary>
        /// Enum header and data rows are independent of the table rows above and can be changed
        /// without affecting them.
        /// </summary>
        [SerializeField]
        int enumTypeExcelColumnNameRow_ = 1;
        [SerializeField]
        int enumTypeExcelDataStartRow_ = 2;

        #endregion

        /// <summary>
        /// With a data path of "C:/Proj/Assets" this returns
        /// "C:/Proj/Assets/2_Etc/MyData/Generated/Resources/Data/".
        /// </summary>
        public string DataDirectoryPath
        {
            get { return Application.dataPath + dataDirectoryPath_; }
        }

        public string StringdataDirectoryPath
        {
            get { return Application.dataPath + stringdataDirectoryPath_; }
        }

        /// <summary>
        /// Returns "txt" with no dot, matching the form of ScriptFileExtension.
        /// </summary>
        public string QueryFileExtension
        {
            get { return queryFileExtension_; }
        }

        /// <summary>
        /// Returned exactly as stored, unlike the neighbouring getters that prefix
        /// Application.dataPath.
        /// </summary>
        public string DataVersionFilePath
        {
            get { return dataVersionFilePath_; }
        }
    }
}
