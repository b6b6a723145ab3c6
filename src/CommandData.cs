/*
 * Holds one command entry of an install, uninstall or maintenance list: a Guid, the usage, a
 * position and the command text, plus a Lizenzaktion label derived from that text. Usage converts
 * to and from its three strings through the two static switches, which throw
 * InvalidMsiUsageException on any other value. Only the CommandString setter computes
 * Lizenzaktion, so the first two constructors leave both the text and the label null.
 */
using System;
using System.ComponentModel;

namespace SoldeRo
{
    public class CommandData
    {
        private Guid _id;
        private MSIUsage _usage;
        private int _order;
        private String _commandString;
        private String _lizenzaktion;

        /// <summary>
        /// Matching is exact and case-sensitive; null or any other spelling falls to the default
        /// branch and throws.
        /// </summary>
        public static MSIUsage GetUsageFromString(String Usage)
        {
            switch (Usage)
            {
                case "Install": return MSIUsage.Install;
                case "Uninstall": return MSIUsage.Uninstall;
                case "Maintenance": return MSIUsage.Maintenance;
                default: throw new InvalidMsiUsageException();
            }
        }

        public static string GetStringFromMSIUsage(MSIUsage Usage)
        {
            switch (Usage)
            {
                case MSIUsage.Install: return "Install";
                case MSIUsage.Maintenance: return "Maintenance";
                case MSIUsage.Uninstall: return "Uninstall";
                default: throw new InvalidMsiUsageException();
            }
        }

        /// <summary>
        /// Leaves _order at zero, so Order reads 1, and leaves CommandString and Lizenzaktion null
        /// until CommandString is assigned.
        /// </summary>
        public CommandData()
        {
            _id = Guid.NewGuid();
        }

        public CommandData(int Order, MSIUsage Usage)
        {
            _id = Guid.NewGuid();
            _order = Order;
            _usage = Usage;
        }

        public CommandData(Guid ID, MSIUsage Usage, int Order, String CommandString)
        {
            _id = ID;
            _usage = Usage;
            _order = Order;
            // Goes through the property setter rather than the field so that null becomes an empty
            // string and Lizenzaktion is computed.
            this.CommandString = CommandString;
        }

        public class InvalidMsiUsageException : Exception { public InvalidMsiUsageException() { } }

        public enum MSIUsage { Install, Uninstall, Maintenance };

        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public MSIUsage Usage
        {
            get { return _usage; }
            set { _usage = value; }
        }

        [DisplayName("Reihenfolge")]
        public int Order
        {
            // Stored zero-based and exposed one-based: setting Order to 3 stores 2, and reading it
            // back returns 3.
            get { return (_order + 1); }
            set { _order = (value - 1); }
        }

        public String Lizenzaktion
        {
            get { return (_lizenzaktion); }
        }
        [DisplayName("Command String ... < in dieser Spalte einfügen >")]
        public String CommandString
        {
            get
            {
                return (_commandString);
            }
            set
            {
                // Null is stored as an empty string, so the Contains calls in SetLizenzaktion
                // never receive null.
                _commandString = ((value == null) ? "" : value );
                SetLizenzaktion();
            }
        }

        private void SetLizenzaktion()
        {
            // Checks run in this order and the first contained marker wins, so text holding both
            // GETLICENSE and RETURNLICENSES gets the GETLICENSE label; matching is case-sensitive
            // and any other text gets the fallback label.
            if (_commandString.Contains("/action:GETLICENSE"))
                _lizenzaktion = "Lizenz abholen";
            else if (_commandString.Contains("/action:RETURNLICENSES"))
                _lizenzaktion = "Lizenz in Pool übertragen";
            else if (_commandString.Contains("/action:REFRESHLICENSES"))
                _lizenzaktion = "Lizenzen aktulisieren";
            else if (_commandString.Contains("/action:IMPORTACTIVATION"))
                _lizenzaktion = "Lizenzaktivierung einlesen";
            else if (_commandString.Contains("/action:SETNAMESACTIVE"))
                _lizenzaktion = "Firmennamen aktivieren";
            else if (_commandString.Contains("/action:SETAULISMODE"))
                _lizenzaktion = "Standard-Lizenzserver verwenden";
            else if (_commandString.Contains("/action:SETFILISMODE"))
                _lizenzaktion = "Firmen-Lizenzserver verwenden";
            else
                _lizenzaktion = "keine gültige Lizenzaktion";
        }
    }
}
