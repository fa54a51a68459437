/*
 * Holds process-wide state behind static getters: the application base directory, the Config and
 * URL list loaded through DataFile, lists of failed downloads, log records and missing files that
 * start empty, and one MemoryCache. Each getter creates its object on the first call using
 * double-checked locking on its own lock object, then returns the same reference on every later
 * call. The locks guard only creation; use of the returned objects is not locked here.
 */
using System.Collections.Generic;

namespace Tool.Form
{
    public class Singleton
    {
        /// <summary>
        /// Private so that no instance can be made; every member is static.
        /// </summary>
        private Singleton()
        {
        }

        private static string _path;

        private static readonly object LockPath = new object();

        public static string GetPath()
        {
            if (_path == null)
            {
                lock (LockPath)
                {
                    if (_path == null)
                    {
                        // This is the folder the application runs from, and DataFile reads and
                        // writes Config.dll and Urls.dll here.
                        _path = System.AppDomain.CurrentDomain.BaseDirectory;
                    }
                }
            }
            return _path;
        }



        #region Config

        private static readonly object LockConfig = new object();

        private static Config _config;

        public static Config GetConfig()
        {
            if (_config != null)
            {
                return _config;
            }

            lock (LockConfig)
            {
                if (_config == null)
                {
                    // The first call reads Config.dll or writes a default one; if that throws,
                    // _config stays null and the next call tries again.
                    _config = DataFile.GetConfig();
                }
            }

            return _config;
        }

        #endregion

        #region DownFailFile

        /// <summary>
        /// Unlike the other collections, this is a public settable property that callers can
        /// replace; setting it to null makes the next GetDownFailFile call create a new empty list.
        /// </summary>
        public static List<LoadFail> DownFailFile { get; set; }

        private static readonly object LockDownFailFile = new object();

        public static List<LoadFail> GetDownFailFile()
        {
            if (DownFailFile == null)
            {
                lock (LockDownFailFile)
                {
                    if (DownFailFile == null)
                    {
                        DownFailFile = new List<LoadFail>();
                    }
                }
            }
            return DownFailFile;
        }


        #endregion

        #region Log

        private static List<LogRecord> _log;

        private static readonly object LockLog = new object();

        public static List<LogRecord> GetLog()
        {
            if (_log == null)
            {
                lock (LockLog)
                {
                    if (_log == null)
                    {
                        // Log records exist only in memory, and SaveMemoryToFile does not write
                        // them.
                        _log = new List<LogRecord>();
                    }
                }
            }
            return _log;
        }

        #endregion

        #region NoExistsFile

        private static List<NoExists> _noExistsFile;

        private static readonly object LockNoExistsFile = new object();

        public static List<NoExists> GetNoExistsFile()
        {
            if (_noExistsFile == null)
            {
                lock (LockNoExistsFile)
                {
                    if (_noExistsFile == null)
                    {
                        _noExistsFile = new List<NoExists>();
                    }
                }
            }
            return _noExistsFile;
        }

        #endregion

        #region UrlList

        private static List<UrlItem> _urlList;

        private static readonly object LockUrlList = new object();

        public static List<UrlItem> GetUrlList()
        {
            if (_urlList == null)
            {
                lock (LockUrlList)
                {
                    if (_urlList == null)
                    {
                        // Loaded once from Urls.dll; edits that callers make to this same list are
                        // what SaveMemoryToFile later writes back.
                        _urlList = DataFile.GetUrlList();
                    }
                }
            }
            return _urlList;
        }

        #endregion

        #region Memory Cache

        private static MemoryCache _cache;

        private static readonly object LockMemoryCache = new object();

        public static MemoryCache GetMemoryCache()
        {
            if (_cache == null)
            {
                lock (LockMemoryCache)
                {
                    if (_cache == null)
                    {
                        // One shared MemoryCache instance for the whole process.
                        _cache = new MemoryCache();
                    }
                }
            }

            return _cache;
        }
        #endregion
    }
}
