using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Mivolin.Common.Utility
{
    /// <summary>
    /// Starts executables through the Win32 call without a wait, or through
    /// System.Diagnostics.Process with a wait for exit.
    /// </summary>
    [CoverageEx]
    public class ProcessStarter : IProcessStarter
    {
        [DllImport("kernel32.dll")]
        private static extern int CreateProcess(
            string imageName,
            string cmdLine,
            IntPtr lpProcessAttributes,
            IntPtr lpThreadAttributes,
            int boolInheritHandles,
            int dwCreationFlags,
            IntPtr lpEnvironment,
            IntPtr lpszCurrentDir,
            byte[] si,
            ProcessInfo pi);

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern bool CloseHandle(IntPtr hObject); 
        
        /// <summary>
        /// Start a proccess (an application, in this case) and
        /// continue without waiting for it to exit.
        /// </summary>
        /// <param name="filePath">Full path to the executable file</param>
        public void StartProcess(string filePath)
        {
            var processInfo = new ProcessInfo();
            var startupInfo = new byte[128];

            // With a null image name, Windows takes the executable from the first token of
            // filePath, so the path may also carry arguments. The return value is not checked, so
            // a failed start goes unreported.
            CreateProcess(null, filePath, IntPtr.Zero, IntPtr.Zero,
                          0, 0, IntPtr.Zero, IntPtr.Zero, startupInfo, processInfo);

            // Closing both handles only releases this process's references. The started program
            // keeps running.
            CloseHandle(processInfo.hProcess);
            CloseHandle(processInfo.hThread);
        }

        /// <summary>
        /// Start a process (an application, in this case) and
        /// wait for it to exit.
        /// If the specified file is a document, the file is started by using the 
        /// registered application, otherwise the file is executed directly.
        /// </summary>
        /// <param name="filePath">Full path to the executable file</param>
        /// <returns></returns>
        public int StartProcessWait(string filePath, string arguments)
        {
            using (var process = new System.Diagnostics.Process())
            {
                process.StartInfo.FileName = filePath;
                process.StartInfo.Arguments = arguments;

                // In .NET Framework UseShellExecute defaults to true, which is why a document path
                // opens in its registered application.
                process.Start();
                process.WaitForExit();

                // Blocks the calling thread until the process ends.
                return process.ExitCode;
            }
        }
    }
}
