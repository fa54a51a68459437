/*
 * Starts the WinForms app by building the main form, skinning every form with IrisSkin and then
 * running the message loop.
 */
using System;
using System.Windows.Forms;

namespace Tool.Form
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]  
        static void Main()
        {
            // This must run before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm fmMain = new MainForm();
            Sunisoft.IrisSkin.SkinEngine skinEngine = new Sunisoft.IrisSkin.SkinEngine(fmMain);
            skinEngine.SkinAllForm = true;
            skinEngine.SkinFile = "MSN.ssk";
            skinEngine.TitleFont = new System.Drawing.Font("微软雅黑", 12);

            // Blocks until fmMain closes.
            Application.Run(fmMain);
        }
    }
}
