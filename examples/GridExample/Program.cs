using System;
using System.ComponentModel;
using System.Windows.Forms;
using CustomControls;
using Info = ProductPathInfo.ProductPathInfo;

// A window with a DataGridViewControl: right-click a column header to show or hide columns,
// right-click a row for the body menu, which saves and restores the column layout.
internal static class Program
{
    public class Quote
    {
        public string Symbol { get; set; }
        public double Price { get; set; }
        public bool Tradable { get; set; }
    }

    [STAThread]
    private static void Main()
    {
        var quotes = new BindingList<Quote>
        {
            new Quote { Symbol = "EUR/USD", Price = 1.0842, Tradable = true },
            new Quote { Symbol = "GBP/USD", Price = 1.2710, Tradable = true },
            new Quote { Symbol = "USD/JPY", Price = 151.33, Tradable = false },
        };
        var form = new Form { Text = Info.ProductName + " " + Info.ProductVersion, Width = 480, Height = 240 };
        var grid = new DataGridViewControl { Dock = DockStyle.Fill };
        form.Controls.Add(grid);

        DataGridViewControl.ColumnsData layout = null;
        var menu = new ContextMenuStrip();
        menu.Items.Add("Save layout", null, (s, e) => layout = grid.PersistData);
        menu.Items.Add("Restore layout", null, (s, e) =>
        {
            if (layout == null) Info.MessageBox(form, "No layout saved yet.");
            else grid.PersistData = layout;
        });
        // Set up on Load: under Mono the grid binds again when the form is shown, and the columns
        // generated then would come back after the swapped bool column.
        form.Load += (s, e) =>
        {
            grid.Initialize(quotes);
            grid.InitHeaderMenu();
            grid.Menu = menu;
        };
        // Mono's DataGridView opens neither a header cell's nor a column's menu, so the example
        // opens them on a right-click, after the control's own selection rules have run on mouse down.
        if (Type.GetType("Mono.Runtime") != null)
        {
            DataGridViewCellMouseEventHandler openMenu = (s, e) =>
            {
                if (e.Button == MouseButtons.Right && e.ColumnIndex >= 0)
                {
                    var column = grid.Columns[e.ColumnIndex];
                    (e.RowIndex < 0 ? column.HeaderCell.ContextMenuStrip : column.ContextMenuStrip).Show(Cursor.Position);
                }
            };
            grid.ColumnHeaderMouseClick += openMenu;
            grid.CellMouseClick += openMenu;
        }
        Application.Run(form);
    }
}
