/*
 * Starts the main form only when no other process is running the same executable; otherwise it
 * brings that process's window forward and returns without opening a form. RunSingleInstance calls
 * FindOtherInstance, which scans the processes that share the current process name and matches
 * them by module path. A match goes to ActivateExistingWindow, which uses the two User32 imports
 * to restore and focus that process's main window.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;
using YouBook;

namespace Bootstrap
{
    /// <summary>
    /// 控制同一程式只能跑一個執行個體
    /// </summary>
    internal static class SingleInstanceLauncher
    {
        /// <summary>
        /// ShowWindowAsync
        /// </summary>
        /// <param name="hWnd">視窗控制代碼</param>
        /// <param name="nCmdShow">顯示方式</param>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "ShowWindowAsync")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// SetForegroundWindow
        /// </summary>
        /// <param name="hWnd">視窗控制代碼</param>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private const Int32 SW_HIDE = 0;

        private const Int32 SW_SHOWNORMAL = 1;

        private const Int32 SW_SHOWMAXIMIZED = 3;

        private const Int32 SW_SHOWNOACTIVATE = 4;

        private const Int32 SW_SHOW = 5;

        private const Int32 SW_MINIMIZE = 6;

        /// <summary>
        /// Passed to ShowWindowAsync so that a minimized or maximized window returns to its normal
        /// size and position before it is focused.
        /// </summary>
        private const Int32 SW_RESTORE = 9;

        private const Int32 SW_SHOWDEFAULT = 10;

        /// <summary>
        /// 函式啟動
        /// </summary>
        internal static void RunSingleInstance()
        {
            Process otherInstance = FindOtherInstance();
            if (otherInstance == null)
            {
                Application.EnableVisualStyles();
                Application.DoEvents();
                Application.Run(new FormMain());
            }
            else
            {
                ActivateExistingWindow(otherInstance);
            }
        }

        /// <summary>
        /// 檢查同一program有沒有重複執行
        /// </summary>
        public static Process FindOtherInstance()
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] allProcesses = Process.GetProcessesByName(currentProcess.ProcessName);
            foreach (Process prs in allProcesses)
            {
                // A process qualifies only if its Id differs from this one and its main module
                // path equals this assembly's location after one table string is replaced with
                // another; same-named processes running from other paths are skipped.
                if (prs.Id != currentProcess.Id && Assembly.GetExecutingAssembly().Location.Replace(StringHolder.StringTable.GetString(10662), StringHolder.StringTable.GetString(10668)) == prs.MainModule.FileName)
                {
                    return prs;
                }
            }
            // A null result makes RunSingleInstance start a new message loop with FormMain.
            return null;
        }

        /// <summary>
        /// 將之前執行的程式視窗放到前景
        /// </summary>
        /// <param name="process">程式</param>
        public static void ActivateExistingWindow(Process process)
        {
            // ShowWindowAsync posts the restore request to the window's thread without waiting for
            // the other process to handle it, then SetForegroundWindow asks for that same handle
            // to become the active window.
            ShowWindowAsync(process.MainWindowHandle, SW_RESTORE);
            SetForegroundWindow(process.MainWindowHandle);
        }
        
    }
}
