using System;
using System.Runtime.InteropServices;

namespace Mivolin.Common.Utility
{
	public interface IProcessStarter
	{
		void StartProcess(string filePath);
	}

	/// <summary>
	/// The PROCESS_INFORMATION structure CreateProcess fills in.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct ProcessInfo
	{
		public IntPtr hProcess;
		public IntPtr hThread;
		public int dwProcessId;
		public int dwThreadId;
	}
}
