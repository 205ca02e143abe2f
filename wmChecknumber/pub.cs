using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace wmChecknumber
{
    static class pub
    {
        /// <summary>
        /// The running program's exe file name.
        /// </summary>
        public static string GetAppname()
        {
            return Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// How many running processes have this exe name, ignoring letter case.
        /// </summary>
        public static int checkmyappcount(string appname)
        {
            int count = 0;
            List<myapp.Program.ProcEntry> procList = new List<myapp.Program.ProcEntry>();
            if (myapp.Program.ProcessEnumerator.Enumerate(ref procList))
            {
                for (int i = 0; i < procList.Count; i++)
                {
                    if (procList[i].ExeName.ToLower() == appname.ToLower())
                    {
                        count++;
                    }
                }
            }
            return count;
        }
    }
}
