/*
 * Keeps an up and a down toolbar button in step with the selected row of the list on the current
 * tab, and moves that row one place when they are clicked. Each tab index picks the BindingSource
 * at the same index, so the bindings list must follow tab order. Tab changes and current-row
 * changes re-run GetCurrent to set the buttons' Enabled state; Clear detaches every handler the
 * constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SoldeRo
{
    class PositionUpDownController
    {
        private TabControl _tabControl;
        private List<BindingSource> _bindings;
        private ToolStripButton _up;
        private ToolStripButton _down;

        public PositionUpDownController(TabControl TabControl, List<BindingSource> Bindings, ToolStripButton Up, ToolStripButton Down)
        {
            _tabControl = TabControl;
            _bindings = Bindings;
            _up = Up;
            _down = Down;

            _tabControl.SelectedIndexChanged += new EventHandler(GetCurrent);
            for(int i = 0; i < _bindings.Count; i++)
            {
                _bindings[i].CurrentChanged += new EventHandler(GetCurrent);
            }

            _up.Click += new EventHandler(btnUp_Click);
            _down.Click +=new EventHandler(btnDown_Click);
        }
        /// <summary>
        /// Sets the initial button state, since GetCurrent otherwise runs only when the tab or
        /// current row changes.
        /// </summary>
        public void AnalyseCurrent()
        {
            GetCurrent(null, null);
        }
        private void GetCurrent(object sender, EventArgs e)
        {
            // With fewer than two rows, or a current CommandString of null, nothing can move;
            // short-circuiting skips the cast on lists of zero or one rows.
            if (_bindings[_tabControl.SelectedIndex].Count < 2 || ((CommandData)_bindings[_tabControl.SelectedIndex].Current).CommandString == null)
            {
                _up.Enabled = false;
                _down.Enabled = false;
            }
            else
            {
                if (_bindings[_tabControl.SelectedIndex].Position > 0)
                    _up.Enabled = true;
                else
                    _up.Enabled = false;

                if (_bindings[_tabControl.SelectedIndex].Position < _bindings[_tabControl.SelectedIndex].Count - 1)
                    _down.Enabled = true;
                else
                    _down.Enabled = false;
            }
        }
        private void btnUp_Click(object sender, EventArgs e)
        {
            CommandData Data = (CommandData)_bindings[_tabControl.SelectedIndex].Current;
            int Order = Data.Order;
            int Position = _bindings[_tabControl.SelectedIndex].Position;
            // After removing the row at Position, the previous row is still at Position - 1; it
            // takes the old Order and the moved row one less, e.g. Position 2, Order 3 becomes
            // Order 2 at index 1.
            _bindings[_tabControl.SelectedIndex].Remove(Data);
            Data.Order = Order - 1;

            ((CommandData)_bindings[_tabControl.SelectedIndex][Position - 1]).Order = Order;
            _bindings[_tabControl.SelectedIndex].Insert(Position - 1, Data);
            _bindings[_tabControl.SelectedIndex].Position = (Position - 1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            CommandData Data = (CommandData)_bindings[_tabControl.SelectedIndex].Current;
            int Order = Data.Order;
            int Position = _bindings[_tabControl.SelectedIndex].Position;
            // After the removal the following row has shifted into Position, so it is read there;
            // e.g. from Position 0, Order 1, that row gets Order 1 and the moved row goes to index
            // 1 with Order 2.
            _bindings[_tabControl.SelectedIndex].Remove(Data);
            Data.Order = Order + 1;

            ((CommandData)_bindings[_tabControl.SelectedIndex][Position]).Order = Order;
            _bindings[_tabControl.SelectedIndex].Insert(Position + 1, Data);
            _bindings[_tabControl.SelectedIndex].Position = (Position + 1);
        }

        public void Clear()
        {
            // A new delegate for the same instance method compares equal to the one added, so
            // these removals detach the original handlers.
            _tabControl.SelectedIndexChanged -= new EventHandler(GetCurrent);
            for (int i = 0; i < _bindings.Count; i++)
            {
                _bindings[i].CurrentChanged -= new EventHandler(GetCurrent);
            }

            _up.Click -= new EventHandler(btnUp_Click);
            _down.Click -= new EventHandler(btnDown_Click);
        }
    }
}
