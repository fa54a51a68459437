using System.IO;
using System.Text;

namespace Tool.Form
{
    public class FileHelper
    {
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Writes the text in the running download's save encoding; UTF-8 gets a BOM only when
        /// UserUtf8Bom asks for it.
        /// </summary>
        public static void CreateFile(string path, string content, bool overwrite)
        {
            if (!overwrite && File.Exists(path))
            {
                return;
            }
            var encoding = Cfg.InitModel.SaveEncoding;
            if (encoding.CodePage == Encoding.UTF8.CodePage)
            {
                encoding = new UTF8Encoding(Cfg.InitModel.UserUtf8Bom);
            }
            File.WriteAllText(path, content, encoding);
        }
    }
}
