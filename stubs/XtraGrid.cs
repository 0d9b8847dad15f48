// DevExpress stand-in (no registry serves DevExpress): the XtraGrid members that the dialog calls,
// written on top of a DataGridView that shows the bound table through its DefaultView.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
	/// <summary>
	/// 表格控件: 查找框在上, 表格在下; 按键和右键菜单交给本控件
	/// </summary>
	public class GridControl : UserControl, ISupportInitialize
	{
		internal readonly DataGridView Grid = new DataGridView
		{
			Dock = DockStyle.Fill,
			AutoGenerateColumns = false,
			AllowUserToAddRows = false,
			AllowUserToDeleteRows = false,
			ReadOnly = true,
			RowHeadersVisible = false
		};
		internal readonly TextBox FindBox = new TextBox { Dock = DockStyle.Top, Visible = false };
		private GridView _MainView;
		private object _DataSource;

		public GridControl()
		{
			Controls.Add(Grid);
			Controls.Add(FindBox);
			Grid.KeyDown += (sender, e) => OnKeyDown(e);
		}

		public List<BaseView> ViewCollection { get; } = new List<BaseView>();

		public GridView MainView
		{
			get { return _MainView; }
			set
			{
				_MainView = value;
				value.Attach(this);
			}
		}

		public object DataSource
		{
			get { return _DataSource; }
			set
			{
				_DataSource = value;
				// Only a DataTable binds in this stub; any other source, a DataSet included,
				// leaves the view empty, whereas DevExpress GridControl also binds lists and
				// DataSet members.
				_MainView?.Bind(value as DataTable);
			}
		}

		protected override void OnContextMenuStripChanged(System.EventArgs e)
		{
			base.OnContextMenuStripChanged(e);
			Grid.ContextMenuStrip = ContextMenuStrip;
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public class BaseView : Component, ISupportInitialize
	{
		public string Name { get; set; }

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class FocusedRowChangedEventArgs : System.EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class CellValueChangedEventArgs : System.EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsView
	{
		public bool ShowGroupPanel { get; set; }
	}

	public class GridColumnCollection : KeyedCollection<string, GridColumn>
	{
		protected override string GetKeyForItem(GridColumn item)
		{
			return item.FieldName;
		}
	}

	/// <summary>
	/// 表格视图: 行号即 DefaultView 中的序号
	/// </summary>
	public class GridView : BaseView
	{
		private int _FocusedRow = -1;
		private DataGridView _Grid;

		public GridControl GridControl { get; set; }
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridColumnCollection Columns { get; } = new GridColumnCollection();
		public bool IsFindPanelVisible { get; private set; }

		public object DataSource
		{
			get { return GridControl?.DataSource; }
		}

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event CellValueChangedEventHandler CellValueChanging;

		internal void Attach(GridControl gridControl)
		{
			GridControl = gridControl;
			_Grid = gridControl.Grid;
			_Grid.CurrentCellChanged += (sender, e) =>
			{
				if (_Grid.CurrentCell != null) SetFocusedRow(_Grid.CurrentCell.RowIndex);
			};
			_Grid.CellClick += Grid_CellClick;
			gridControl.FindBox.TextChanged += (sender, e) => Find(gridControl.FindBox.Text);
		}

		/// <summary>
		/// Every bind here replaces the view's columns with new ones from the table, losing
		/// captions, visibility and AllowEdit set earlier; DevExpress keeps columns a view already
		/// has.
		/// </summary>
		internal void Bind(DataTable table)
		{
			_FocusedRow = -1;
			_Grid.DataSource = null;
			_Grid.Columns.Clear();
			Columns.Clear();
			if (table == null) return;
			foreach (DataColumn dataColumn in table.Columns)
			{
				var column = dataColumn.DataType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
				column.Name = column.DataPropertyName = column.HeaderText = dataColumn.ColumnName;
				_Grid.Columns.Add(column);
				Columns.Add(new GridColumn(column));
			}
			_Grid.DataSource = table;
			if (table.DefaultView.Count > 0) SetFocusedRow(0);
		}

		private void SetFocusedRow(int row)
		{
			if (row == _FocusedRow) return;
			var prev = _FocusedRow;
			_FocusedRow = row;
			FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, row));
		}

		/// <summary>
		/// 点击可编辑的勾选列: 先以新值触发 CellValueChanging, 再存值
		/// </summary>
		private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			var column = Columns[e.ColumnIndex];
			if (!(column.Column is DataGridViewCheckBoxColumn) || !column.OptionsColumn.AllowEdit) return;
			var row = ((DataTable)DataSource).DefaultView[e.RowIndex].Row;
			var value = !true.Equals(row[column.FieldName]);
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, column, value));
			row[column.FieldName] = value;
		}

		/// <summary>
		/// 焦点移到显示的单元格含有该文本的第一行; 无此行时不聚焦任何行
		/// </summary>
		private void Find(string text)
		{
			// This find box only moves focus to the first matching cell; the DevExpress find panel
			// filters rows by default.
			if (text == string.Empty) return;
			foreach (DataGridViewRow row in _Grid.Rows)
			{
				foreach (DataGridViewCell cell in row.Cells)
				{
					if (cell.OwningColumn.Visible && System.Convert.ToString(cell.FormattedValue).Contains(text))
					{
						_Grid.CurrentCell = cell;
						return;
					}
				}
			}
			_Grid.CurrentCell = null;
			SetFocusedRow(-1);
		}

		public DataRow GetFocusedDataRow()
		{
			var table = DataSource as DataTable;
			return table != null && _FocusedRow >= 0 && _FocusedRow < table.DefaultView.Count ? table.DefaultView[_FocusedRow].Row : null;
		}

		public object GetFocusedRowCellValue(string fieldName)
		{
			return GetFocusedDataRow()?[fieldName];
		}

		public void BestFitColumns()
		{
			_Grid.AutoResizeColumns();
		}

		public void ShowFindPanel()
		{
			IsFindPanelVisible = GridControl.FindBox.Visible = true;
		}

		public void HideFindPanel()
		{
			IsFindPanelVisible = GridControl.FindBox.Visible = false;
		}
	}
}

namespace DevExpress.XtraGrid.Columns
{
	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
	}

	/// <summary>
	/// 表格列, 包装一个 DataGridView 列
	/// </summary>
	public class GridColumn
	{
		internal readonly DataGridViewColumn Column;

		internal GridColumn(DataGridViewColumn column)
		{
			Column = column;
		}

		public string FieldName
		{
			get { return Column.DataPropertyName; }
		}

		public string Caption
		{
			get { return Column.HeaderText; }
			set { Column.HeaderText = value; }
		}

		public bool Visible
		{
			get { return Column.Visible; }
			set
			{
				Column.Visible = value;
				// Hidden columns go last, else Mono scrolls by their width when a later column is clicked.
				if (!value) Column.DisplayIndex = Column.DataGridView.Columns.Count - 1;
			}
		}

		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
	}
}
