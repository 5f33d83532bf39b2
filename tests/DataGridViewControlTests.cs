/*
 * Xunit tests that drive DataGridViewControl on real, shown forms. They check binding, row
 * numbering, the header and body context menus, mouse selection with Shift, how the current cell
 * is kept when the data source changes, and layout persistence. Each test builds its grid through
 * Grid, which writes or deletes the NeedShowRowNumber value under the per-user registry key before
 * Initialize runs. Protected handlers such as OnCellMouseDown, OnKeyDown, OnKeyUp and OnClick are
 * reached by reflection through Call instead of real input. Selected and Texts read the results
 * back for the asserts.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CustomControls;
using Microsoft.Win32;
using Xunit;

public class DataGridViewControlTests
{
    public class Item
    {
        public string Name { get; set; }
        public int Qty { get; set; }
        public bool Active { get; set; }
    }

    /// <summary>
    /// Every test reads and writes the current user's real registry under this key, so the tests
    /// share one NeedShowRowNumber value.
    /// </summary>
    private static readonly string KeyName = ProductPathInfo.ProductPathInfo.RegisterPath + "\\DataGridView";

    /// <summary>
    /// Items(3) gives n0/0/true, n1/1/false and n2/2/true: Qty is the index and Active is true for
    /// even indices.
    /// </summary>
    private static BindingList<Item> Items(int count)
    {
        var items = new BindingList<Item>();
        for (var i = 0; i < count; i++)
            items.Add(new Item { Name = "n" + i, Qty = i, Active = i % 2 == 0 });
        return items;
    }

    // The grid lives on a shown form, as in the program, so binding and layout run for real.
    private static DataGridViewControl Grid(Form form, object data, int rowNumbers = -1)
    {
        // The setting has to be in place before Initialize reads it. A negative rowNumbers deletes
        // the value, and the false argument keeps that from throwing when the value is absent.
        using (var key = Registry.CurrentUser.CreateSubKey(KeyName))
        {
            if (rowNumbers < 0) key.DeleteValue("NeedShowRowNumber", false);
            else key.SetValue("NeedShowRowNumber", rowNumbers);
        }
        // The grid is added and the form shown before Initialize, so binding and layout run
        // against a created handle.
        var grid = new DataGridViewControl { Dock = DockStyle.Fill };
        form.Controls.Add(grid);
        form.Show();
        grid.Initialize(data);
        return grid;
    }

    /// <summary>
    /// The method is found by the runtime types of args, which must match the parameter types
    /// exactly. A null argument throws in GetType, and a missing method makes GetMethod return
    /// null, so Invoke throws.
    /// </summary>
    private static void Call(object target, string method, params object[] args)
    {
        target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null,
            System.Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);
    }

    /// <summary>
    /// The click goes to column 0 at cell position (1,1), with a click count of 1.
    /// </summary>
    private static void Click(DataGridViewControl grid, int row, MouseButtons button = MouseButtons.Left)
    {
        Call(grid, "OnCellMouseDown", new DataGridViewCellMouseEventArgs(0, row, 1, 1, new MouseEventArgs(button, 1, 1, 1, 0)));
    }

    /// <summary>
    /// Row indices come back in row order, so the asserts can compare whole arrays.
    /// </summary>
    private static int[] Selected(DataGridView grid)
    {
        var rows = new List<int>();
        foreach (DataGridViewRow row in grid.Rows)
            if (row.Selected) rows.Add(row.Index);
        return rows.ToArray();
    }

    /// <summary>
    /// The bool column Active is replaced by a text column with the same DataPropertyName and
    /// display index, so row 0 shows the text "True". With no registry value, Initialize writes
    /// back 0.
    /// </summary>
    [Fact]
    public void InitializeBindsAndSwapsBoolColumnsForTextColumns()
    {
        using (var form = new Form())
        {
            var grid = Grid(form, Items(3));
            Assert.Equal(3, grid.Rows.Count);
            var active = grid.Columns[2];
            Assert.IsType<DataGridViewTextBoxColumn>(active);
            Assert.Equal("Active", active.DataPropertyName);
            Assert.Equal(2, active.DisplayIndex);
            Assert.Equal("True", grid.Rows[0].Cells[2].FormattedValue);
            Assert.Equal(Color.LightGray, grid.AlternatingRowsDefaultCellStyle.BackColor);
            Assert.Equal(DataGridViewContentAlignment.MiddleCenter, grid.DefaultCellStyle.Alignment);
            Assert.False(grid.RowHeadersVisible);
            using (var key = Registry.CurrentUser.OpenSubKey(KeyName))
                Assert.Equal(0, key.GetValue("NeedShowRowNumber"));
        }
    }

    /// <summary>
    /// With the setting 1, the header column is 60 wide and numbers rows from one. A row added
    /// after binding is numbered too: the third item shows "3". Any other value, here 2, keeps the
    /// headers hidden.
    /// </summary>
    [Fact]
    public void RowNumbersShowFromOneOnlyWhenTheSettingIsOne()
    {
        using (var form = new Form())
        {
            var items = Items(2);
            var grid = Grid(form, items, 1);
            Assert.True(grid.RowHeadersVisible);
            Assert.Equal(60, grid.RowHeadersWidth);
            items.Add(new Item());
            Assert.Equal("3", grid.Rows[2].HeaderCell.FormattedValue);
            Assert.False(Grid(form, Items(1), 2).RowHeadersVisible);
        }
    }

    /// <summary>
    /// One menu is shared by the header cells, including columns added after InitHeaderMenu. It
    /// lists every column in order, and an item is checked when its column is visible.
    /// </summary>
    [Fact]
    public void HeaderMenuListsColumnsAndTogglesTheClickedOne()
    {
        using (var form = new Form())
        {
            var grid = Grid(form, Items(2));
            grid.InitHeaderMenu();
            var menu = grid.Columns[0].HeaderCell.ContextMenuStrip;
            Assert.NotNull(menu);
            grid.Columns.Add("Extra", "Extra");
            Assert.Same(menu, grid.Columns["Extra"].HeaderCell.ContextMenuStrip);

            grid.Columns[1].Visible = false;
            menu.Show(grid, Point.Empty);
            Assert.Equal(new[] { "Name", "Qty", "Active", "Extra" }, Texts(menu));
            Assert.False(((ToolStripMenuItem)menu.Items[1]).Checked);
            Assert.True(((ToolStripMenuItem)menu.Items[0]).Checked);

            // The menu is shown first so its items are laid out, and the click lands two pixels
            // inside the item's bounds.
            var bounds = menu.Items[1].Bounds;
            Call(menu, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + 2, 0));
            Assert.True(grid.Columns[1].Visible);
            menu.Close();

            // Only column 0 is left visible, so its item is disabled and clicking it does not hide
            // the last column.
            for (var i = 1; i < grid.Columns.Count; i++)
                grid.Columns[i].Visible = false;
            menu.Show(grid, Point.Empty);
            Assert.False(menu.Items[0].Enabled);
            bounds = menu.Items[0].Bounds;
            Call(menu, "OnClick", new MouseEventArgs(MouseButtons.Left, 1, bounds.X + 2, bounds.Y + 2, 0));
            Assert.True(grid.Columns[0].Visible);
            menu.Close();
        }
    }

    private static string[] Texts(ToolStrip menu)
    {
        var texts = new List<string>();
        foreach (ToolStripItem item in menu.Items)
            texts.Add(item.Text);
        return texts.ToArray();
    }

    /// <summary>
    /// Setting Menu assigns the same strip to every column present at that moment.
    /// </summary>
    [Fact]
    public void BodyMenuIsSetOnEveryPresentColumn()
    {
        using (var form = new Form())
        using (var menu = new ContextMenuStrip())
        {
            var grid = Grid(form, Items(1));
            grid.Menu = menu;
            foreach (DataGridViewColumn column in grid.Columns)
                Assert.Same(menu, column.ContextMenuStrip);
        }
    }

    /// <summary>
    /// A left click toggles a single row. With Shift held, a click selects the range from the last
    /// clicked row, so 4 then 2 gives 2..4. A plain click replaces the selection. A right click
    /// keeps the selection if it hits a selected row; otherwise it selects only that row.
    /// </summary>
    [Fact]
    public void MouseClicksSelectToggleExtendAndKeepForTheContextMenu()
    {
        using (var form = new Form())
        {
            var grid = Grid(form, Items(6));
            Click(grid, 1);
            Assert.Equal(new[] { 1 }, Selected(grid));
            Click(grid, 1);
            Assert.Empty(Selected(grid));

            Click(grid, 4);
            Call(grid, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Click(grid, 2);
            Assert.Equal(new[] { 2, 3, 4 }, Selected(grid));
            Call(grid, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));
            Click(grid, 0);
            Call(grid, "OnKeyDown", new KeyEventArgs(Keys.ShiftKey | Keys.Shift));
            Click(grid, 2);
            Assert.Equal(new[] { 0, 1, 2 }, Selected(grid));
            Call(grid, "OnKeyUp", new KeyEventArgs(Keys.ShiftKey));

            Click(grid, 1, MouseButtons.Right);
            Assert.Equal(new[] { 0, 1, 2 }, Selected(grid));
            Click(grid, 5, MouseButtons.Right);
            Assert.Equal(new[] { 5 }, Selected(grid));
        }
    }

    /// <summary>
    /// ScrollToBegin brings row 0 to the top after the current cell is set on row 39.
    /// </summary>
    [Fact]
    public void CurrentCellIsKeptAcrossADataChangeWhileItStillExists()
    {
        using (var form = new Form())
        {
            var grid = Grid(form, Items(40));
            grid.CurrentCell = grid.Rows[39].Cells[1];
            grid.ScrollToBegin();
            Assert.Equal(0, grid.FirstDisplayedScrollingRowIndex);

            // OnBeforeChange and OnAfterChange wrap the data-source swap. Row 2, column 1 survives
            // a swap to 5 rows. With 1 row, row 2 no longer exists and the current cell falls back
            // to row 0.
            grid.CurrentCell = grid.Rows[2].Cells[1];
            grid.OnBeforeChange();
            grid.DataSource = Items(5);
            grid.OnAfterChange();
            Assert.Equal(2, grid.CurrentCell.RowIndex);
            Assert.Equal(1, grid.CurrentCell.ColumnIndex);

            grid.OnBeforeChange();
            grid.DataSource = Items(1);
            grid.OnAfterChange();
            Assert.Equal(0, grid.CurrentCell.RowIndex);
        }
    }

    /// <summary>
    /// The PersistData text taken from one grid and set on a second grid gives the same width,
    /// visibility and display order for each column.
    /// </summary>
    [Fact]
    public void PersistDataRestoresLayoutAndSkipsUnknownOrBadColumns()
    {
        using (var form = new Form())
        {
            var grid = Grid(form, Items(2));
            grid.Columns[0].Width = 77;
            grid.Columns[2].Visible = false;
            var other = Grid(form, Items(2));
            other.PersistData = grid.PersistData;
            for (var i = 0; i < 3; i++)
            {
                Assert.Equal(grid.Columns[i].Width, other.Columns[i].Width);
                Assert.Equal(grid.Columns[i].Visible, other.Columns[i].Visible);
                Assert.Equal(grid.Columns[i].DisplayIndex, other.Columns[i].DisplayIndex);
            }

            // "Ghost" has no column in the third grid, and its display index 3 is past the end.
            grid.Columns.Add("Ghost", "Ghost");
            // Restoring still applies the known entries: width 77 and the hidden third column
            // reach the third grid despite the extra entry.
            grid.Columns[2].DisplayIndex = 3;
            var third = Grid(form, Items(2));
            third.PersistData = grid.PersistData;
            Assert.Equal(77, third.Columns[0].Width);
            Assert.False(third.Columns[2].Visible);
        }
    }
}
