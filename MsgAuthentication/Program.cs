/*
 * Shows the login dialog and, only if it closes with OK, runs the main verification window with
 * the port, operator, port name and token chosen at login; otherwise the program simply ends.
 */
using System;
using System.Windows.Forms;

namespace MsgAuthentication
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：登录成功后进入信息核验
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Fm_Login login = new Fm_Login();
            if (login.ShowDialog() == DialogResult.OK)
            {
                Application.Run(new FM_MsgChecked(login.selectedPort, login.currentOptor, login.selectedPortName, login.accessToken));
            }
        }
    }
}
