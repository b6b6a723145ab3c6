/*
 * Reads the install, maintenance and uninstall command lists from the package given to the
 * constructor and returns them together as one outer list.
 */
using System.Collections.Generic;

namespace SoldeRo
{
    class LoadMsiCommand
    {
        ZendadorMsiPackage _package;

        public LoadMsiCommand(ZendadorMsiPackage Package)
        {
            _package = Package;
        }

        public List<List<CommandData>>LoadMsi()
        {
            try
            {
                List<CommandData> _installCommands = _package.ReadPropertyValue(CommandData.MSIUsage.Install);
                List<CommandData> _maintenanceCommands = _package.ReadPropertyValue(CommandData.MSIUsage.Maintenance);
                List<CommandData> _uninstallCommands = _package.ReadPropertyValue(CommandData.MSIUsage.Uninstall);

                // The outer list is ordered install, maintenance, uninstall, unlike the enum's
                // declaration order, so index 1 holds maintenance, not uninstall.
                List<List <CommandData>> _commandList = new List<List<CommandData>>();
                _commandList.Add(_installCommands);
                _commandList.Add(_maintenanceCommands);
                _commandList.Add(_uninstallCommands);

                return (_commandList);
            }
            catch 
            {
                // Any exception from the three reads yields null instead of a partial list, so the
                // caller must check for null.
                return (null);
            }
        }
    }
}
