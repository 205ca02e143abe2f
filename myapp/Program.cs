using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Text;
using System.Collections.Generic;

namespace myapp
{
    class Program
    {
        [DllImport("coredll.Dll", SetLastError = true)]
        public extern static IntPtr CreateMutex(SECURITY_ATTRIBUTES lpMutexAttributes, bool bInitialOwner, string lpName);

        [StructLayout(LayoutKind.Sequential)]
        public class SECURITY_ATTRIBUTES
        {
            public int nLength;        /// DWORD->unsigned int
            public int lpSecurityDescriptor;        /// LPVOID->void*
            public int bInheritHandle;        /// BOOL->int
        }

        /// Summary description for PlatformDetector.
        public class PlatformDetector
        {

            private static uint SPI_GETPLATFORMTYPE = 257;

            [DllImport("coredll.dll")]
            private static extern bool SystemParametersInfo(
            uint uiAction, uint uiParam, StringBuilder pvParam, uint fWinIni);

            public static Platform GetPlatform()
            {
                // PlatformID values without a case here return Unknown.
                Platform RetVal = Platform.Unknown;
                switch (Environment.OSVersion.Platform)
                {
                    case PlatformID.Win32NT:
                        RetVal = Platform.Win32NT;
                        break;
                    case PlatformID.Win32S:
                        RetVal = Platform.Win32S;
                        break;
                    case PlatformID.Win32Windows:
                        RetVal = Platform.Win32Windows;
                        break;
                    case PlatformID.WinCE:
                        RetVal = CheckWinCEPlatform();
                        break;
                }

                return RetVal;

            }

            public static Platform CheckWinCEPlatform()
            {
                Platform RetVal = Platform.WindowsCE;
                StringBuilder sb = new StringBuilder(200);

                // The return value is ignored. If the call fails, the buffer stays empty and the
                // result stays WindowsCE. The 200 passed here matches the buffer's capacity.
                SystemParametersInfo(SPI_GETPLATFORMTYPE, 200, sb, 0);

                string strPlatform = sb.ToString();
                // The match ignores case. Any other platform string leaves the result as
                // WindowsCE.
                switch (strPlatform.ToLower())
                {
                    case "pocketpc":
                        RetVal = Platform.PocketPC;
                        break;
                    case "smartphone":
                        RetVal = Platform.Smartphone;
                        break;
                }

                return RetVal;

            }

        } //Class PlatformDetector

        public enum Platform : int
        {
            PocketPC = 0,
            WindowsCE = 1,
            Smartphone = 2,
            Win32NT = 3,
            Win32S = 4,
            Win32Windows = 5,
            Unknown = 6
        }


        public class ProcessEnumerator
        {
            public struct PROCESSENTRY
            {
                public uint dwSize;
                public uint cntUsage;
                public uint th32ProcessID;
                public uint th32DefaultHeapID;
                public uint th32ModuleID;
                public uint cntThreads;
                public uint th32ParentProcessID;
                public int pcPriClassBase;
                public uint dwFlags;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_PATH)]
                public string szExeFile;
                uint th32MemoryBase;
                uint th32AccessKey;
            }
            const uint TH32CS_SNAPPROCESS = 2;
            const uint TH32CS_SNAPNOHEAPS = 0x40000000;

            const int MAX_PATH = 260;

            [DllImport("toolhelp.dll")]
            static extern IntPtr CreateToolhelp32Snapshot(
                uint flags,
                uint processID);

            [DllImport("toolhelp.dll")]
            static extern int CloseToolhelp32Snapshot(IntPtr snapshot);

            [DllImport("toolhelp.dll")]
            static extern int Process32First(IntPtr snapshot,
              ref PROCESSENTRY processEntry);
            [DllImport("toolhelp.dll")]
            static extern int Process32Next(IntPtr snapshot,
              ref PROCESSENTRY processEntry);

            public static bool Enumerate(ref List<ProcEntry> list)
            {
                if (list == null)
                {
                    return false;
                }

                // The list is cleared before the snapshot, so a false return after this point
                // always leaves it empty.
                list.Clear();

                IntPtr handle = CreateToolhelp32Snapshot(TH32CS_SNAPPROCESS | TH32CS_SNAPNOHEAPS, 0);

                if (handle == IntPtr.Zero)
                {
                    return false;
                }

                // Failure can come back as INVALID_HANDLE_VALUE (-1) as well as zero, so both are
                // rejected.
                if (handle == (IntPtr)(-1))
                {
                    return false;
                }

                PROCESSENTRY Info = new PROCESSENTRY();
                // Toolhelp requires dwSize to hold the marshaled size of the entry before the
                // first call. The struct's field order and its two trailing private fields make up
                // that size.
                Info.dwSize = (uint)Marshal.SizeOf(Info);
                if (Process32First(handle, ref Info) == 0)
                {
                    // Once the snapshot exists, it is closed on every exit path.
                    CloseToolhelp32Snapshot(handle);
                    return false;
                }

                do
                {
                    ProcEntry Entry = new ProcEntry();
                    Entry.ExeName = Info.szExeFile;
                    Entry.ID = Info.th32ProcessID;
                    list.Add(Entry);
                    // The same entry is reused for every Process32Next call, so its size field is
                    // set again before each one.
                    Info.dwSize = (uint)Marshal.SizeOf(Info);
                } while (Process32Next(handle, ref Info) != 0);


                CloseToolhelp32Snapshot(handle);
                return true;
            }

            public static bool KillProcess(uint procID)
            {
                try
                {
                    using (System.Diagnostics.Process myProcess = System.Diagnostics.Process.GetProcessById((int)procID))
                    {
                        myProcess.Kill();
                    }

                    return true;
                }
                catch (ArgumentException)
                {
                    return false;
                }
                catch (Exception)
                {

                    return false;
                }
            }
        } //Class ProcessEnumerator

        public class ProcEntry
        {
            public string ExeName;
            public uint ID;
        } //Class ProcEntry


        static void Main(string[] args)
        {
            while (true)
            {
                // The sleep comes before the first check, giving about five passes per second.
                Thread.Sleep(200);      // Wait a fifth of a second
                try
                {
                    // Any exception from one pass is dropped so the polling loop never stops.
                    shutdownsysapp("cprog.exe");
                }
                catch
                { }
            }
        }
        public static bool checkmyapp(string checkapp)
        {

            bool startapp = false;
            List<ProcEntry> procList = new List<ProcEntry>();
            // If enumeration fails, this reports not running.
            if (ProcessEnumerator.Enumerate(ref procList))
            {
                for (int i = 0; i < procList.Count; i++)
                {
                    if (procList[i].ExeName.ToLower() == checkapp.ToLower())
                    {
                        startapp = true;
                        break;
                    }
                }
            }
            procList.Clear();
            procList = null;
            return startapp;
        }

        public static void shutdownsysapp(string appname)
        {
            List<ProcEntry> procList = new List<ProcEntry>();
            if (ProcessEnumerator.Enumerate(ref procList))
            {
                for (int i = 0; i < procList.Count; i++)
                {

                    if ((procList[i].ExeName.ToLower()) == (appname.ToLower()))
                    {
                        ProcessEnumerator.KillProcess(procList[i].ID);
                        // Only the first matching process is closed in each pass. Another instance
                        // is caught on a later pass, 200 ms on.
                        break;
                    }
                }
            }
            procList.Clear();
            procList = null;

            return;
        }

    }
}
