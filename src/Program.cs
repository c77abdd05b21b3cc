/*
 * Runs the login form first, then opens the main window only after a successful login.
 */
using com.eldenix.www.biz;
using com.eldenix.www.forms;
using System;
using System.Windows.Forms;

namespace com.eldenix.www
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            //程序启动
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Login());

            // Run blocks until the login form closes, so MainBody opens only if LoginSucceedFlag
            // is true by then.
            if (GlobalData.LoginSucceedFlag == true)
            {
                Application.Run(new MainBody());
                
            }
        }

    }
}
