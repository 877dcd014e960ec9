/*
 * Persists a settings object as JSON in a hidden ".LR" subfolder of a given folder or of the
 * active review file's folder, and restores it. The IApp overloads derive the folder from
 * ActiveReviewWindow.FilePath and delegate to the folder-path overloads, which do the file I/O
 * with Json.NET. Save reports failure as false and load reports it as null, so a review that has
 * no file path can neither store nor load settings.
 */
using LightningReview.ExtensionFramework;
using Newtonsoft.Json;
using System.IO;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Utilities
{
    /// <summary>
    /// クラスの設定をJSONファイルとして保存/読み込みを行う
    /// </summary>
    public static class ExtensionSettingPersistenceUtility
    {
        /// <summary>書き出しフォルダ名</summary>
        private const string c_PersistentFolderName = ".LR";
        /// <summary>
        /// JSONファイルとしてクラスの文字列表現を保存する
        /// Appが引数に取るバージョンは、ReviewFile周りの情報も必要とする保存や、拡張子情報からファイルキャストをしてしまうバージョン
        /// パス名が無い場合は保存をしない
        /// </summary>
        /// <param name="saveObject">保存するクラスインスタンス</param>
        /// <param name="jsonFileName">具体的なJSONファイル名</param>
        /// <param name="app">アプリケーションへのアクセスプロパティ</param>
        /// <returns>保存に失敗したらfalse</returns>
        public static bool SaveJsonFile(object saveObject, string jsonFileName, IApp app)
        {
            if (!ExistsReviewFilePath(app))
            {
                return false;
            }
            // Path.GetDirectoryName keeps only the folder, so every review file in the same folder
            // shares the same settings file.
            string folderPath = Path.GetDirectoryName(app.ActiveReviewWindow.FilePath);
            return SaveJsonFile(saveObject, jsonFileName, folderPath);
        }

        /// <summary>
        /// JSONファイルとしてクラスの文字列表現を保存する
        /// string folderPathから保存する場合はこのバージョン
        /// パス名が無い場合は保存をしない
        /// </summary>
        /// <param name="saveObject">保存するクラスインスタンス</param>
        /// <param name="jsonFileName">具体的なJSONファイル名</param>
        /// <param name="folderPath">保存対象ファイルのフォルダパス</param>
        /// <returns>保存に失敗したらfalse</returns>
        public static bool SaveJsonFile(object saveObject, string jsonFileName, string folderPath)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }
            string jsonFileFolderPath = Path.Combine(folderPath, c_PersistentFolderName);

            if (!Directory.Exists(jsonFileFolderPath))
            {
                // The Hidden attribute is set only when the folder is created here; an existing
                // folder keeps its attributes.
                Directory.CreateDirectory(jsonFileFolderPath).Attributes = FileAttributes.Hidden;
            }

            //保存先ファイル名
            var saveFileName = Path.Combine(jsonFileFolderPath, jsonFileName);

            //設定値をJSON形式に変換
            var sSettingJsonVal = JsonConvert.SerializeObject(saveObject);

            //JSON形式の文字列をファイル保存
            using (StreamWriter sw = new StreamWriter(saveFileName, false))
            {
                sw.Write(sSettingJsonVal);
            }
            return true;
        }

        /// <summary>
        /// JSONファイルからクラスインスタンスを作成する
        /// 設定未保存やJSON読み込み失敗時にはnullを返します。
        /// Appが引数に取るバージョンは、ReviewFile周りの情報も必要とする保存や、拡張子情報からファイルキャストをしてしまうバージョン
        /// パス名が無い場合は読み込みをしない
        /// </summary>
        /// <typeparam name="T">復元するインスタンス</typeparam>
        /// <param name="jsonFileName">JSON形式で保存された設定ファイル</param>
        /// <param name="app">アプリケーションへのアクセスプロパティ</param>
        /// <returns>設定値が保存されたインスタンス</returns>
        public static T LoadJsonFile<T>(string jsonFileName, IApp app) where T : class
        {
            // Without a path there is no folder to derive, so null is returned before the file
            // system is touched.
            if (!ExistsReviewFilePath(app))
            {
                return null;
            }
            string folderPath = Path.GetDirectoryName(app.ActiveReviewWindow.FilePath);
            return LoadJsonFile<T>(jsonFileName, folderPath);
        }

        /// <summary>
        /// JSONファイルからクラスインスタンスを作成する
        /// 設定未保存やJSON読み込み失敗時にはnullを返します。
        /// string folderPathから読み込む場合はこのバージョン
        /// パス名が無い場合は読み込みをしない
        /// </summary>
        /// <typeparam name="T">復元するインスタンス</typeparam>
        /// <param name="jsonFileName">JSON形式で保存された設定ファイル</param>
        /// <param name="folderPath">保存対象ファイルのフォルダパス</param>
        /// <returns>設定値が保存されたインスタンス</returns>
        public static T LoadJsonFile<T>(string jsonFileName, string folderPath) where T : class
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return null;
            }

            //保存先ファイル名
            var saveFileName = Path.Combine(folderPath, c_PersistentFolderName, jsonFileName);

            if (!File.Exists(saveFileName))
            {
                return null;
            }

            //JSON形式で保存されたファイルを読み込む
            string str;
            using (StreamReader sr = new StreamReader(saveFileName))
            {
                str = sr.ReadToEnd();
            }

            //JSONの文字列が無ければnullを返す
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }

            //JSONの文字列が有ればJSONから情報を復元する
            try
            {
                // Only deserialization is guarded: any JSON error becomes null, while I/O errors
                // from opening or reading the file above still propagate.
                return JsonConvert.DeserializeObject<T>(str);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>ファイルパスがちゃんとあるか</summary>
        private static bool ExistsReviewFilePath(IApp app)
        {
            // Only the string is checked; the file itself need not exist on disk.
            if (string.IsNullOrEmpty(app.ActiveReviewWindow.FilePath))
            {
                return false;
            }

            return true;
        }
    }
}
