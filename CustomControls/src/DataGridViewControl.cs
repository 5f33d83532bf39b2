/*
 * A DataGridView subclass that binds a data source and shows boolean columns as plain text. It can
 * number rows in the header, using a flag kept in the current user's registry. A header context
 * menu, rebuilt each time it opens, lets the user hide or show columns. It also handles mouse and
 * modifier-key row selection, restores the current cell after a data change, and saves and reloads
 * column visibility, order and width.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;
using ProductPathInfo;
using DataGridViewCellStyle = System.Windows.Forms.DataGridViewCellStyle;
using DataGridViewColumn = System.Windows.Forms.DataGridViewColumn;
using DataGridViewContentAlignment = System.Windows.Forms.DataGridViewContentAlignment;
using DataGridViewHeaderBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle;
using DataGridViewRow = System.Windows.Forms.DataGridViewRow;
using DataGridViewRowHeaderCell = System.Windows.Forms.DataGridViewRowHeaderCell;
using DataGridViewTextBoxColumn = System.Windows.Forms.DataGridViewTextBoxColumn;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using NotifyParentPropertyAttribute = System.ComponentModel.NotifyParentPropertyAttribute;

#endregion

namespace CustomControls
{
  public sealed class DataGridViewControl : DataGridView
  {
    public DataGridViewControl()
    {
      // Double buffering is set before InitializeComponent so the style is already in place when
      // the designer-built menu, header style and event handlers are attached.
      SetStyle(ControlStyles.DoubleBuffer, true);
      InitializeComponent();
    }

    public void Initialize(object _DataSource)
    {
      AutoGenerateColumns = true;
      AllowUserToOrderColumns = true;
      AllowUserToResizeColumns = true;
      AllowUserToResizeRows = false;
      AllowUserToAddRows = false;
      AllowUserToDeleteRows = false;
      SelectionMode = DataGridViewSelectionMode.FullRowSelect;

      // DataSource is assigned before the column loop because, with AutoGenerateColumns on,
      // binding is what creates the columns that the loop inspects.
      DataSource = _DataSource;

      AlternatingRowsDefaultCellStyle = new DataGridViewCellStyle {BackColor = Color.LightGray};

      for (var i = 0; i < Columns.Count; i++)
      {
        var Column = Columns[i];
        // A bound bool column is swapped, at the same index, for a text box column with the same
        // header, property name and display index, so the value shows as text rather than a check
        // box.
        if (Column.ValueType == typeof (bool))
        {
          DataGridViewTextBoxColumn NewColumn = new DataGridViewTextBoxColumn
          {
            HeaderText = Column.HeaderText,
            DataPropertyName = Column.DataPropertyName,
            DisplayIndex = Column.DisplayIndex
          };
          Columns.RemoveAt(i);
          Columns.Insert(i, NewColumn);
        }
      }
      SetDefaultAlignment();
      // The row template gets the numbering header cell only when the registry flag asks for it,
      // and the header is widened to 60 pixels for the numbers.
      RowHeadersVisible = IsNeedShowRowNumber();
      if (RowHeadersVisible)
      {
        RowHeadersWidth = 60;
        DataGridViewRow row = RowTemplate;
        MyDataGridViewRowHeaderCell header = new MyDataGridViewRowHeaderCell
        {
          Style = { Alignment = DataGridViewContentAlignment.MiddleLeft }
        };
        row.HeaderCell = header;
      }
      // The handler is attached after the bool columns are replaced, so the columns that exist now
      // get the header menu only through an explicit InitHeaderMenu call; later additions or
      // removals reassign it automatically.
      Columns.CollectionChanged += (sender, args) => InitHeaderMenu();
    }

    public void InitHeaderMenu()
    {
      foreach (DataGridViewColumn column in Columns)
        column.HeaderCell.ContextMenuStrip = HeaderMenu;
    }

    [Category("Menu")]
    [DisplayName("Grid Body Menu")]
    public ContextMenuStrip Menu
    {
      get { return null; }
      set
      {
        // Only the columns present at assignment time get the menu.
        foreach (DataGridViewColumn column in Columns)
          column.ContextMenuStrip = value; // устанавливаем контекстное меню
      }
    }

    private void HeaderMenu_Opening(object sender, CancelEventArgs e)
    {
      e.Cancel = false;
      // Items are rebuilt on each opening, so their check marks always reflect current visibility.
      HeaderMenu.Items.Clear();

      // When exactly one column is visible, its checked item is disabled, so the user cannot hide
      // the last column; for example, with three columns and one visible, only that one item is
      // greyed out.
      bool allUnwantedPrevent = 1 == VisibleColumnsCount();

      foreach (DataGridViewColumn dgvColumn in Columns)
      {
        var item = new ToolStripMenuItem {CheckOnClick = true, Checked = dgvColumn.Visible, Text = dgvColumn.HeaderText};
        if (item.Checked && allUnwantedPrevent)
        {
          item.Enabled = false;
        }
        HeaderMenu.Items.Add(item);
      }
    }

    private void HeaderMenu_Click(object sender, EventArgs e)
    {
      var menu = (ContextMenuStrip) sender;
      var eventArgs = (MouseEventArgs) e;
      // The item is found from the click coordinates, and the column is matched by header text, so
      // only the first column with that text is toggled.
      var item = menu.GetItemAt(eventArgs.X, eventArgs.Y);

      if (null != item && item.Enabled)
      {
        foreach (DataGridViewColumn column in Columns)
        {
          if (column.HeaderText == item.Text)
          {
            column.Visible = !column.Visible;
            return;
          }
        }
      }
    }

    private int VisibleColumnsCount()
    {
      var colCount = 0;
      foreach (DataGridViewColumn column in Columns)
      {
        if (column.Visible) colCount++;
      }
      return colCount;
    }

    #region event handlers

    private void DataGridViewControl_KeyDown(object sender, KeyEventArgs e)
    {
      // The flags are set on KeyDown and cleared on KeyUp once the modifier is no longer held;
      // CellMouseDown reads them to choose the selection mode.
      if (e.Control) ctrl_mod = true;
      if (e.Shift) shift_mod = true;
    }

    private void DataGridViewControl_KeyUp(object sender, KeyEventArgs e)
    {
      if (!e.Control) ctrl_mod = false;
      if (!e.Shift) shift_mod = false;
    }

    private void DataGridViewControl_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        // RowIndex -1 is the column header row, which never changes the selection.
        if (-1 != e.RowIndex)
        {
          if (!(ctrl_mod || shift_mod)) // если вообще не модификатор
          {
            ChangeSelection(e);
          }
          else if (shift_mod && SelectedRows.Count > 0) // если есть ранее выбранные строки
          {
            ExtendSelection(e);
          }
        }
      }
      else
      {
        // For any other button, a row that is already selected keeps the existing selection;
        // otherwise the selection moves to that row alone.
        if (e.RowIndex < 0)
          return;
        if (SelectedRows.Count > 0 && SelectedRows.Contains(Rows[e.RowIndex]))
          return;

        ClearSelection();
        Rows[e.RowIndex].Selected = true;
      }
    }

    private void ExtendSelection(DataGridViewCellMouseEventArgs e)
    {
      // The range runs from the first entry in SelectedRows to the clicked row in either
      // direction; for example, anchor 7 and click 3 give start 3, end 7, and rows 3 to 7 become
      // selected.
      var start = SelectedRows[0].Index;
      var end = e.RowIndex;
      if (start > e.RowIndex)
      {
        end = start;
        start = e.RowIndex;
      }
      for (var i = start; i <= end; i++)
      {
        Rows[i].Selected = true;
      }
    }

    private void ChangeSelection(DataGridViewCellMouseEventArgs e)
    {
      // Clicking a row that is already selected toggles it off; clicking any other row replaces
      // the whole selection with that row.
      if (SelectedRows.Count > 0 && SelectedRows.Contains(Rows[e.RowIndex]))
      {
        Rows[e.RowIndex].Selected = !Rows[e.RowIndex].Selected;
      }
      else
      {
        ClearSelection();
        Rows[e.RowIndex].Selected = true;
      }
    }

    #endregion

    private void SetDefaultAlignment()
    {
      DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
    }

    /// <summary>
    /// Supplies the header value from the row index instead of stored data, so numbers stay in
    /// sequence after sorting or rebinding.
    /// </summary>
    private class MyDataGridViewRowHeaderCell : DataGridViewRowHeaderCell
    {
      protected override object GetValue(int rowIndex)
      {
        // Row numbers count from 1, so the first row shows 1.
        return (rowIndex + 1).ToString(CultureInfo.CurrentUICulture);
      }
    }

    public void ScrollToBegin()
    {
      try
      {
        // An empty or not-yet-ready grid makes this setter throw; those exceptions are swallowed
        // so the call does nothing.
        FirstDisplayedScrollingRowIndex = 0;
      }
      catch (ArgumentOutOfRangeException)
      {
      }
      catch (InvalidOperationException)
      {
      }
    }

    /// <summary>
    /// Pair with OnBeforeChange: call that before the data changes and this afterwards. The saved
    /// row and column are restored only if both still fit; for example, a saved (5, 2) with three
    /// rows left is ignored.
    /// </summary>
    public void OnAfterChange()
    {
      if (Rows.Count == 0 || Columns.Count == 0)
        return;
      if (!m_prev_CurCell.HasValue)
        return;
      KeyValuePair<int, int> Pos = m_prev_CurCell.Value;
      if (Pos.Key >= Rows.Count || Pos.Value >= Columns.Count)
        return;
      CurrentCell = Rows[Pos.Key].Cells[Pos.Value];
    }

    /// <summary>
    /// Records the current cell as a (row, column) pair, or no value when there is no current cell;
    /// an empty grid leaves the previous record untouched.
    /// </summary>
    public void OnBeforeChange()
    {
      if (Rows.Count == 0)
        return;
      try
      {
        m_prev_CurCell = CurrentCell == null
                           ? new KeyValuePair<int, int>?()
                           : new KeyValuePair<int, int>(CurrentCell.RowIndex, CurrentCell.ColumnIndex);
      }
      catch (ApplicationException)
      {
      }
    }

    /// <summary>
    /// Opens the subkey for writing, or creates it if absent. A missing value is written as 0 and
    /// yields false; otherwise only a stored integer 1 turns numbering on.
    /// </summary>
    private static bool IsNeedShowRowNumber()
    {
      using var Key = Registry.CurrentUser.OpenSubKey(KeyName, true) ??
                Registry.CurrentUser.CreateSubKey(KeyName, RegistryKeyPermissionCheck.ReadWriteSubTree);

      if (Key != null)
      {
        var ShowRowNumber = Key.GetValue("NeedShowRowNumber");
        if (null != ShowRowNumber)
        {
          return 1 == (int) ShowRowNumber;
        }
        Key.SetValue("NeedShowRowNumber", 0);
      }
      return false;
    }

    private static string KeyName
    {
      get { return ProductPathInfo.ProductPathInfo.RegisterPath + "\\DataGridView"; }
    }

    #region Persist data to save and restore columns position and width

    /// <summary>
    /// Reading takes a fresh snapshot of every column; assigning applies a snapshot to this grid's
    /// current columns.
    /// </summary>
    public ColumnsData PersistData
    {
      get
      {
        return ColumnsData.Save(this);
      }
      set
      {
        ColumnsData.Load(value, this);
      }
    }

    [Serializable]
    public sealed class ColumnsData
    {
      /// <summary>
      /// Keyed by column Name, so a snapshot only applies to columns with the same names.
      /// </summary>
      readonly Dictionary<string, ColumnData> Columns = new Dictionary<string, ColumnData>();

      [Serializable]
      public class ColumnData
      {
        public bool Visible;
        public int DisplayIndex;
        public int Width;

        public void Init(DataGridViewColumn _Column)
        {
          if (null == _Column) return;
          // Visibility, display position and width are applied in that order.
          _Column.Visible = Visible;
          _Column.DisplayIndex = DisplayIndex;
          _Column.Width = Width;
        }

        public static ColumnData Make(DataGridViewColumn _Column)
        {
          var M = new ColumnData();
          M.Visible = _Column.Visible;
          M.DisplayIndex = _Column.DisplayIndex;
          M.Width = _Column.Width;
          return M;
        }
      }

      public static ColumnsData Save(DataGridView view)
      {
        var M = new ColumnsData();
        foreach (DataGridViewColumn column in view.Columns)
        {
          M.Columns[column.Name] = ColumnData.Make(column);
        }
        return M;
      }

      public static void Load(ColumnsData _this, DataGridView view)
      {
        // A stored name with no usable column is skipped, through Init's null check or the caught
        // ArgumentException, and the remaining entries still load.
        foreach (var it in _this.Columns)
        {
          try
          {
            it.Value.Init(view.Columns[it.Key]);
          }
          catch (ArgumentException)
          {
          }
        }
      }
    }

    #endregion

    #region Protected members

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds the header menu with a check margin and wires its opening and click handlers. It also
    /// sets the column header style, turns MultiSelect off and attaches the key and mouse handlers
    /// that drive the selection logic.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      DataGridViewCellStyle CellStyle1 = new DataGridViewCellStyle();
      this.HeaderMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      ((System.ComponentModel.ISupportInitialize) (this)).BeginInit();
      this.SuspendLayout();
      // 
      // HeaderMenu
      // 
      this.HeaderMenu.AllowMerge = false;
      this.HeaderMenu.LayoutStyle = ToolStripLayoutStyle.Table;
      this.HeaderMenu.Name = "HeaderMenu";
      this.HeaderMenu.RenderMode = ToolStripRenderMode.Professional;
      this.HeaderMenu.ShowCheckMargin = true;
      this.HeaderMenu.ShowImageMargin = false;
      this.HeaderMenu.ShowItemToolTips = false;
      this.HeaderMenu.Size = new System.Drawing.Size(61, 4);
      this.HeaderMenu.Opening += new CancelEventHandler(HeaderMenu_Opening);
      this.HeaderMenu.Click += new EventHandler(HeaderMenu_Click);
      // 
      // DataGridViewControl
      // 
      CellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
      CellStyle1.BackColor = SystemColors.Control;
      CellStyle1.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
      CellStyle1.ForeColor = SystemColors.WindowText;
      CellStyle1.SelectionBackColor = SystemColors.Highlight;
      CellStyle1.SelectionForeColor = SystemColors.HighlightText;
      CellStyle1.WrapMode = DataGridViewTriState.False;
      this.ColumnHeadersDefaultCellStyle = CellStyle1;
      this.MultiSelect = false;
      this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
      this.KeyDown += new KeyEventHandler(DataGridViewControl_KeyDown);
      this.KeyUp += new KeyEventHandler(DataGridViewControl_KeyUp);
      this.CellMouseDown += new DataGridViewCellMouseEventHandler(DataGridViewControl_CellMouseDown);
      ((System.ComponentModel.ISupportInitialize) (this)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    #region Data members

    private bool ctrl_mod = false;
    private bool shift_mod = false;
    /// <summary>
    /// Row index paired with column index, filled by OnBeforeChange and read by OnAfterChange.
    /// </summary>
    private KeyValuePair<int, int>? m_prev_CurCell;
    private ContextMenuStrip HeaderMenu;
    private System.ComponentModel.IContainer components = null;

    #endregion
  }

  public delegate void ColorChangedHandler(object sender, ColorChangeArgs e);
}
