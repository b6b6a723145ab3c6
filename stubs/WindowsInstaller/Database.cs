// Stand-in for Microsoft.Deployment.WindowsInstaller (WiX DTF), the .NET wrapper of Windows' msi.dll,
// which Linux does not have. It holds only the members SoldeRo calls and reads the package's
// Property table through msitools' "msiinfo export". On Windows the real DLL takes its place.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum DatabaseOpenMode { ReadOnly }

    public class Database : IDisposable
    {
        private Dictionary<string, string> _properties = new Dictionary<string, string>();

        public Database(string filePath, DatabaseOpenMode openMode)
        {
            ProcessStartInfo Info = new ProcessStartInfo("msiinfo", "export \"" + filePath + "\" Property");
            Info.UseShellExecute = false;
            Info.RedirectStandardOutput = true;
            Info.RedirectStandardError = true;
            using (Process Msiinfo = Process.Start(Info))
            {
                string Table = Msiinfo.StandardOutput.ReadToEnd();
                string Error = Msiinfo.StandardError.ReadToEnd();
                Msiinfo.WaitForExit();
                if (Msiinfo.ExitCode != 0)
                    throw new InvalidOperationException(Error.Trim());
                // Three header lines (column names, types, table name), then one "name<TAB>value" row each.
                string[] Rows = Table.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 3; i < Rows.Length; i++)
                {
                    int Tab = Rows[i].IndexOf('\t');
                    _properties[Rows[i].Substring(0, Tab)] = Rows[i].Substring(Tab + 1);
                }
            }
        }

        public string ExecutePropertyQuery(string property)
        {
            string Value;
            return (_properties.TryGetValue(property, out Value) ? Value : null);
        }

        public void Dispose()
        {
        }
    }
}
