/*
 * Loads and saves two JSON data files in the application folder: Config.dll holds a Config object
 * and Urls.dll holds a list of UrlItem. If a file is missing or is not valid JSON, its loader
 * returns a default (a new Config or an empty list) and writes that default to the file. Singleton
 * calls each loader once and caches the result, and SaveMemoryToFile writes those cached objects
 * back.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Tool.Form
{
    public class DataFile
    {
        public static Config GetConfig()
        {
            Config config = new Config();

            string file = Singleton.GetPath() + "/Config.dll";

            if (System.IO.File.Exists(file))
            {
                var fileText = System.IO.File.ReadAllText(file, System.Text.Encoding.UTF8);
                try
                {
                    // A file that holds JSON null deserializes to null, so the default is kept,
                    // and the file is left unchanged in that case.
                    config = JsonConvert.DeserializeObject<Config>(fileText) ?? config;
                }
                catch
                {
                    // Any deserialization error overwrites the file with the default and discards
                    // its old contents; errors from ReadAllText are outside the try and propagate
                    // to the caller.
                    System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(config));
                }
            }
            else
            {
                System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(config));
            }

            return config;
        }

        public static List<UrlItem> GetUrlList()
        {
            var list = new List<UrlItem>();

            string file = Singleton.GetPath() + "/Urls.dll";

            if (System.IO.File.Exists(file))
            {
                var fileText = System.IO.File.ReadAllText(file, System.Text.Encoding.UTF8);
                try
                {
                    list = JsonConvert.DeserializeObject<List<UrlItem>>(fileText) ?? list;
                }
                catch
                {
                    System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(list));
                }
            }
            else
            {
                System.IO.File.WriteAllText(file, JsonConvert.SerializeObject(list));
            }

            return list;
        }

        /// <summary>
        /// Writes the cached objects, not fresh files, so in-memory edits made through Singleton
        /// are what get persisted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        public static void SaveMemoryToFile()
        {
            //Config.dll
            var config = Singleton.GetConfig();
            // Synchronized locks on the type, so two saves cannot interleave their writes; if
            // Singleton has not loaded a value yet, its getter reads the file first, and a save
            // before any load writes back what was just read.
            System.IO.File.WriteAllText(Singleton.GetPath() + "/Config.dll", JsonConvert.SerializeObject(config));

            //Urls.dll
            var urlList = Singleton.GetUrlList();
            System.IO.File.WriteAllText(Singleton.GetPath() + "/Urls.dll", JsonConvert.SerializeObject(urlList));
        }
    }

}
