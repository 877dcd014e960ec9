/*
 * Groups compile-time constants: the prefix and suffix strings for file paths, the issue ID
 * prefix, the address delimiter character, and the name of the settings JSON file.
 */
namespace GalviZo.Lakewood.Extensions.OutlookIntegration
{
    public class OutlookConstants
    {
        /// <summary>設計課へのファイル配布で提案するファイルパスの・前半</summary>
        public const string c_FilePathPrefix = "<file:";
        /// <summary>設計課へのファイル配布で提案するファイルパスの・後半</summary>
        public const string c_FilePathSuffix = ">";
        /// <summary>設計課へのファイル配布で提案するチケットIDの・前半</summary>
        public const string c_IssueIdsPrefix = "ID=";
        /// <summary>アドレスの区切り文字</summary>
        public const char c_AddressDelimiter = ';';
        /// <summary>設定ファイル名</summary>
        public const string c_JsonFileName = "OutlookIntegrationSetting.json";
    }
}
