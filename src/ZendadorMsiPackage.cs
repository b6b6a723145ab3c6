/*
 * Reads the commands of one usage from the package's property named after that usage, opening the
 * file read-only on each call and closing it before returning.
 */
using System;
using System.Collections.Generic;
using Microsoft.Deployment.WindowsInstaller;

namespace SoldeRo
{
    class ZendadorMsiPackage
    {
        private String _path;

        public ZendadorMsiPackage(String Path)
        {
            _path = Path;
        }

        public List<CommandData> ReadPropertyValue(CommandData.MSIUsage Usage)
        {
            List<CommandData> _commands = new List<CommandData>();
            using (Database _database = new Database(_path, DatabaseOpenMode.ReadOnly))
            {
                // The property named after the usage holds its command strings in order, separated by ';'.
                String _value = _database.ExecutePropertyQuery(CommandData.GetStringFromMSIUsage(Usage));
                // A missing property gives an empty list, not null.
                if (_value == null)
                    return (_commands);
                // For example "lic.exe /action:GETLICENSE;lic.exe /action:SETFILISMODE" gives two
                // commands with indexes 0 and 1, each with a fresh Guid.
                String[] _commandStrings = _value.Split(';');
                for (int i = 0; i < _commandStrings.Length; i++)
                    _commands.Add(new CommandData(Guid.NewGuid(), Usage, i, _commandStrings[i]));
            }
            return (_commands);
        }
    }
}
