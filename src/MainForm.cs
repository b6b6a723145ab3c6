/*
 * Shows an MSI package's commands in three tabs, one per installer usage, each a DataGridView
 * bound to its own BindingSource. Tab i, _bindings[i] and _usages[i] belong together for the
 * form's life. LoadPackage swaps new lists into these same binding sources and builds a fresh
 * PositionUpDownController for the up and down buttons, while the delete button follows the
 * selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace SoldeRo
{
    class MainForm : Form
    {
        // The tab order must match the order of the lists that LoadMsiCommand.LoadMsi returns.
        private CommandData.MSIUsage[] _usages = { CommandData.MSIUsage.Install, CommandData.MSIUsage.Maintenance, CommandData.MSIUsage.Uninstall };
        private TabControl _tabControl = new TabControl();
        private List<BindingSource> _bindings = new List<BindingSource>();
        private ToolStripButton _open = new ToolStripButton("Öffnen...");
        private ToolStripButton _up = new ToolStripButton("Nach oben");
        private ToolStripButton _down = new ToolStripButton("Nach unten");
        private DeleteToolStripButton _delete = new DeleteToolStripButton();
        private PositionUpDownController _controller;

        public MainForm()
        {
            Text = "SoldeRo";
            Width = 800;
            Height = 400;
            _tabControl.Dock = DockStyle.Fill;
            for (int i = 0; i < _usages.Length; i++)
            {
                BindingSource Binding = new BindingSource(new List<CommandData>(), "");
                Binding.AddingNew += new AddingNewEventHandler(binding_AddingNew);
                _bindings.Add(Binding);
                TabPage Page = new TabPage(CommandData.GetStringFromMSIUsage(_usages[i]));
                DataGridView Grid = new DataGridView();
                Grid.Dock = DockStyle.Fill;
                Grid.DataSource = Binding;
                Page.Controls.Add(Grid);
                _tabControl.TabPages.Add(Page);
            }
            _tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            _delete.Text = "Löschen";
            // The tab handler is attached only after the pages are added, so it has not run for
            // the first tab, which starts selected; the delete button is pointed at that tab here.
            _delete.Binding = _bindings[0];
            _open.Click += new EventHandler(btnOpen_Click);
            _delete.Click += new EventHandler(btnDelete_Click);
            // Nothing in this form turns them on; they wait for the PositionUpDownController built
            // in LoadPackage.
            _up.Enabled = false;
            _down.Enabled = false;

            ToolStrip Tools = new ToolStrip();
            // Mono shows no items given to the ToolStrip(ToolStripItem[]) constructor.
            Tools.Items.AddRange(new ToolStripItem[] { _open, _up, _down, _delete });
            Controls.Add(_tabControl);
            Controls.Add(Tools);
        }

        public void LoadPackage(String FileName)
        {
            // Null means the file could not be read as a package; the lists and title already
            // shown then stay as they were.
            List<List<CommandData>> _commandList = new LoadMsiCommand(new ZendadorMsiPackage(FileName)).LoadMsi();
            if (_commandList == null)
            {
                MessageBox.Show("Die Datei " + FileName + " konnte nicht gelesen werden.", "SoldeRo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            for (int i = 0; i < _bindings.Count; i++)
            {
                // Mono's DataGridView throws when a bound list is swapped while a row of it is
                // current, so the old rows go first.
                _bindings[i].Clear();
                // Only the DataSource changes, so each grid keeps its BindingSource, and
                // _commandList needs at least one list per tab.
                _bindings[i].DataSource = _commandList[i];
            }
            if (_controller != null)
                _controller.Clear();
            _controller = new PositionUpDownController(_tabControl, _bindings, _up, _down);
            _controller.AnalyseCurrent();
            Text = "SoldeRo - " + Path.GetFileName(FileName);
        }

        private void binding_AddingNew(object sender, AddingNewEventArgs e)
        {
            BindingSource Binding = (BindingSource)sender;
            // AddingNew comes before the row is added, so Count is the number of rows already
            // there; IndexOf finds the tab and thus the usage. In the tests a tab with one row
            // gives the new row Order 2.
            e.NewObject = new CommandData(Binding.Count, _usages[_bindings.IndexOf(Binding)]);
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            _delete.Binding = _bindings[_tabControl.SelectedIndex];
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();
            Dialog.Filter = "MSI-Pakete (*.msi)|*.msi";
            if (Dialog.ShowDialog(this) == DialogResult.OK)
                LoadPackage(Dialog.FileName);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            _delete.Binding.RemoveCurrent();
        }
    }
}
