using System;
using System.Collections.Generic;
using System.IO;

namespace Updatedll
{
    public class Cls
    {
        public Dictionary<string, object> dic;

        /// <summary>
        /// Reads update.ini in the program's folder: one key=value a line, split at the first '='.
        /// runingExe holds a comma-separated list of process names.
        /// </summary>
        public void init()
        {
            dic = new Dictionary<string, object>();
            foreach (var line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update.ini")))
            {
                int i = line.IndexOf('=');
                if (i < 0)
                {
                    continue;
                }
                string key = line.Substring(0, i);
                string value = line.Substring(i + 1);
                dic[key] = key.Equals("runingExe") ? (object)value.Split(',') : value;
            }
        }
    }
}
