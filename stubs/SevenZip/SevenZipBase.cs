// Stand-in for SevenZipSharp (namespace SevenZip): not the vendor's code; written from its callers (Common_Compress,
// CommonUtils.UnCompress7zZip). No native 7z.dll is used: the archives are ZIP containers read with SharpZipLib.
namespace SevenZip
{
    /// <summary>
    /// 7z 库的公共设置
    /// </summary>
    public abstract class SevenZipBase
    {
        /// <summary>
        /// 7z.dll 的路径（此处只记录，不加载）
        /// </summary>
        protected static string _LibraryPath;

        /// <summary>
        /// 设置 7z.dll 的路径
        /// </summary>
        public static void SetLibraryPath(string libraryPath)
        {
            // SevenZipSharp uses this path to load 7z.dll; this stub only stores it and never
            // loads it.
            _LibraryPath = libraryPath;
        }
    }
}
