/*
 * Drives a real MainForm through its toolbar buttons, tabs and binding sources, finding each by
 * its text or position. Each test loads a package built by LoadMsiCommandTests.MakePackage and
 * checks row order, Order values and which buttons are enabled.
 */
using System.Linq;
using System.Windows.Forms;
using SoldeRo;
using Xunit;

public class MainFormTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own window, disposed by its
    /// using block.
    /// </summary>
    private MainForm _form = new MainForm();

    private MainForm Open(string Package)
    {
        // As Program does: the package is loaded into the new window, which is then shown.
        _form.LoadPackage(Package);
        _form.Show();
        return (_form);
    }

    private ToolStripItem Button(string Text)
    {
        // Single throws unless exactly one toolbar item has this text.
        return (_form.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Single(Item => Item.Text == Text));
    }

    private TabControl Tabs
    {
        get { return (_form.Controls.OfType<TabControl>().Single()); }
    }

    private BindingSource Binding(int Tab)
    {
        // Relies on the grid being the page's first control and bound straight to the
        // BindingSource.
        return ((BindingSource)((DataGridView)Tabs.TabPages[Tab].Controls[0]).DataSource);
    }

    private static string[] Commands(BindingSource Binding)
    {
        // Rows as "command@Order", so one check covers both place and number.
        return (Binding.Cast<CommandData>().Select(Data => Data.CommandString + "@" + Data.Order).ToArray());
    }

    [Fact]
    public void UpAndDownSwapRowsAndTheirOrder()
    {
        using (Open(LoadMsiCommandTests.MakePackage("Install\ta;b;c", "Maintenance\tm")))
        {
            BindingSource Install = Binding(0);
            ToolStripItem Up = Button("Nach oben"), Down = Button("Nach unten");
            Assert.Equal(new[] { "Install", "Maintenance", "Uninstall" }, Tabs.TabPages.Cast<TabPage>().Select(Page => Page.Text));
            Assert.False(Up.Enabled);
            Assert.True(Down.Enabled);

            Down.PerformClick();
            // Down swaps the rows and their Order values, so Order still counts positions, and the
            // current row follows the moved command.
            Assert.Equal(new[] { "b@1", "a@2", "c@3" }, Commands(Install));
            Assert.Equal("a", ((CommandData)Install.Current).CommandString);
            Assert.True(Up.Enabled);
            Up.PerformClick();
            Assert.Equal(new[] { "a@1", "b@2", "c@3" }, Commands(Install));
            Assert.Equal(0, Install.Position);

            Install.Position = 2;
            Assert.True(Up.Enabled);
            // On the last row only Up is possible; the one-row Maintenance tab allows neither.
            Assert.False(Down.Enabled);
            Tabs.SelectedIndex = 1;
            Assert.False(Up.Enabled);
            Assert.False(Down.Enabled);
        }
    }

    [Fact]
    public void DeleteRemovesTheCurrentRowOfTheSelectedTabButNoNewRow()
    {
        using (Open(LoadMsiCommandTests.MakePackage("Install\ta;b;c", "Maintenance\tm")))
        {
            BindingSource Install = Binding(0), Maintenance = Binding(1);
            Install.Position = 1;
            Button("Löschen").PerformClick();
            // Deleting does not renumber: c keeps Order 3.
            Assert.Equal(new[] { "a@1", "c@3" }, Commands(Install));

            Tabs.SelectedIndex = 1;
            CommandData Added = (CommandData)Maintenance.AddNew();
            Maintenance.Position = 1;
            Assert.Equal(CommandData.MSIUsage.Maintenance, Added.Usage);
            // AddingNew gives the row the tab's usage and the next Order.
            Assert.Equal(2, Added.Order);
            Assert.False(Button("Nach oben").Enabled);
            Assert.False(Button("Nach unten").Enabled);
            Button("Löschen").PerformClick();
            // With the added row current, up and down are off and delete leaves it in place.
            Assert.Equal(2, Maintenance.Count);

            Maintenance.Position = 0;
            Button("Löschen").PerformClick();
            Assert.Same(Added, Maintenance.Cast<CommandData>().Single());
            Assert.Equal(2, Install.Count);

            Tabs.SelectedIndex = 2;
            // Deleting on an empty tab must neither remove anything nor throw.
            Button("Löschen").PerformClick();
            Assert.Empty(Binding(2));
        }
    }

    [Fact]
    public void ReloadReplacesTheListsAndMovesByOnePlace()
    {
        using (Open(LoadMsiCommandTests.MakePackage("Install\ta;b;c", "Maintenance\tm")))
        {
            _form.LoadPackage(LoadMsiCommandTests.MakePackage("Install\tx;y;z"));
            // Maintenance, absent from the second package, is emptied.
            Assert.Empty(Binding(1));

            Button("Nach unten").PerformClick();
            // Exactly one place: the controller of the first load no longer moves rows.
            Assert.Equal(new[] { "y@1", "x@2", "z@3" }, Commands(Binding(0)));
        }
    }
}
