using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using BribeVan.Core;

namespace BribeVan.Presentation
{
    /// <summary>
    /// Runs the main window and the native message loop of the program.
    /// </summary>
    public static class Application
    {
        private static uint homeKeyMessage;

        /// <summary>
        /// Kept for as long as the program runs, since the native loop calls it while it waits.
        /// </summary>
        private static MzAppIdleFunc onIdle = new MzAppIdleFunc(System.Windows.Forms.Application.DoEvents);

        private delegate void MzAppIdleFunc();

        [DllImport("MZFCWrapper.dll")]
        private static extern bool MzAppActivatePreviousInstance([MarshalAs(UnmanagedType.LPWStr)] string name);

        [DllImport("MZFCWrapper.dll")]
        private static extern void MzAppRun(MzAppIdleFunc onIdle);

        /// <summary>
        /// 获取应用程序的主窗口；Run 之前为 null。
        /// </summary>
        public static Form MainWindow { get; private set; }

        /// <summary>
        /// 获取启动应用程序的可执行文件所在的文件夹。
        /// </summary>
        public static string StartupPath
        {
            get { return Path.GetDirectoryName(Assembly.GetEntryAssembly().Location); }
        }

        /// <summary>
        /// 获取按下 Home 键时 Shell 发出的消息。
        /// </summary>
        public static uint HomeKeyMessage
        {
            get
            {
                if (homeKeyMessage == 0)
                    homeKeyMessage = ShellNotifyMsg.GetShellNotifyMsg_ClickMKey();
                return homeKeyMessage;
            }
        }

        /// <summary>
        /// The name is held by the first instance for as long as it runs; a later one that finds it
        /// brings the first one to the front and gets true.
        /// </summary>
        public static bool ActivatePreviousInstance(string name)
        {
            return MzAppActivatePreviousInstance(name);
        }

        /// <summary>
        /// Shows the main window and runs the message loop until Exit. While the loop waits, the
        /// Windows Forms controls hosted in the windows get their messages too.
        /// </summary>
        public static void Run(Form mainWindow)
        {
            MainWindow = mainWindow;
            mainWindow.Show(null);
            MzAppRun(onIdle);
            mainWindow.Dispose();
        }

        public static void Exit()
        {
            NativeMethods.PostQuitMessage(0);
        }
    }
}
