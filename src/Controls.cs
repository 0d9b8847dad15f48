/*
 * Builds the row-picking UI on WinForms: FormSelect shows a QueryControlBase on top, a result grid
 * and OK/Cancel, and its query button puts the control's Query result into the grid.
 * ButtonEditMultiSelect opens one FormSelect in multi-select mode over all rows of a configured
 * table. It keeps the ticked rows in its MultiSelectProperties, whose first column becomes the
 * editor text.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using Torvoza.Fgs.Agent;

namespace Torvoza.Controls
{
	/// <summary>
	/// 窗体基类
	/// </summary>
	public class Form : System.Windows.Forms.Form
	{
		public Form()
		{
			StartPosition = FormStartPosition.CenterParent;
		}
	}

	/// <summary>
	/// 表格控件
	/// </summary>
	public class DevGridControl : GridControl { }

	/// <summary>
	/// 查询条件控件
	/// </summary>
	public abstract class QueryControlBase : UserControl
	{
		/// <summary>
		/// 条件表(ID, DATA), 每个已填写的条件一行
		/// </summary>
		public abstract DataTable GetConditions();

		/// <summary>
		/// 按条件查询
		/// </summary>
		public abstract DataTable Query();
	}

	/// <summary>
	/// 选择窗体: 上方查询条件, 中间结果(多选时带勾选列), 下方确定/取消
	/// </summary>
	public class FormSelect : Form
	{
		private const string SelectedColumn = "Selected";
		private readonly DataGridView _Grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
		private QueryControlBase _QueryControl;

		public FormSelect()
		{
			var btnOK = new Button { Text = "确定", DialogResult = DialogResult.OK };
			var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
			var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
			panel.Controls.AddRange(new Control[] { btnCancel, btnOK });
			ClientSize = new System.Drawing.Size(480, 360);
			Controls.Add(_Grid);
			Controls.Add(panel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			// Edits are cancelled outside the Selected column, so only ticks change; without that
			// column, as in single-select mode, nothing is editable.
			_Grid.CellBeginEdit += (sender, e) => e.Cancel = _Grid.Columns[e.ColumnIndex].DataPropertyName != SelectedColumn;
		}

		public bool IsMultiSelect { get; set; }

		public QueryControlBase QueryControl
		{
			get { return _QueryControl; }
			set
			{
				// Each assignment adds another 查询 button to the control, so assign a given control
				// once.
				_QueryControl = value;
				var btnQuery = new Button { Text = "查询", Dock = DockStyle.Right };
				btnQuery.Click += (sender, e) => ShowData(value.Query());
				value.Controls.Add(btnQuery);
				value.Dock = DockStyle.Top;
				Controls.Add(value);
			}
		}

		/// <summary>
		/// 显示可选的行
		/// </summary>
		public void ShowData(DataTable table)
		{
			// The column goes into the caller's table at position 0 with DBNull values, which
			// Select treats as unticked; a table that already has Selected throws
			// DuplicateNameException.
			if (IsMultiSelect) table.Columns.Add(SelectedColumn, typeof(bool)).SetOrdinal(0);
			_Grid.DataSource = table;
		}

		/// <summary>
		/// 取得所选的行(多选时为勾选的行, 否则为当前行), 无则为 null
		/// </summary>
		public DataTable GetSelectedData()
		{
			var table = _Grid.DataSource as DataTable;
			if (table == null) return null;
			_Grid.EndEdit();
			// Both commits push a just-clicked tick into the table; without them Select could miss
			// the last one.
			_Grid.BindingContext[table].EndCurrentEdit();
			var rows = IsMultiSelect ? table.Select(SelectedColumn + " = true")
				: _Grid.CurrentRow == null ? new DataRow[0] : new[] { ((DataRowView)_Grid.CurrentRow.DataBoundItem).Row };
			if (rows.Length == 0) return null;
			var result = rows.CopyToDataTable();
			// Dropping Selected leaves the caller only the queried columns.
			if (IsMultiSelect) result.Columns.Remove(SelectedColumn);
			return result;
		}

		/// <summary>
		/// 显示文本: 各行首列以逗号连接
		/// </summary>
		public static string JoinFirstColumn(DataTable table)
		{
			// Rows C002 and C003 give "C002,C003".
			return string.Join(",", table.AsEnumerable().Select(r => r[0]));
		}
	}

	/// <summary>
	/// 多选属性: 从 TableName 取 FieldNames 列, 首列为键
	/// </summary>
	public class MultiSelectProperties
	{
		internal DataTable SelectedTable;

		public string TableName { get; set; }
		public string FieldNames { get; set; }

		/// <summary>
		/// 取得勾选的行, 无则为 null
		/// </summary>
		public DataTable GetSelectedDataTable(bool reserved)
		{
			// A copy, so callers cannot alter the stored selection.
			return SelectedTable?.Copy();
		}
	}

	/// <summary>
	/// 多选编辑框
	/// </summary>
	public class ButtonEditMultiSelect : ButtonEdit
	{
		private FormSelect _FormSelect;

		public string Caption { get; set; }
		public MultiSelectProperties SelectProperties { get; } = new MultiSelectProperties();

		protected override void OnClickButton(EditorButton button)
		{
			// Built and filled on the first click only, so later clicks keep earlier ticks and do
			// not reload the table.
			if (_FormSelect == null)
			{
				_FormSelect = new FormSelect { Text = Caption, IsMultiSelect = true };
				_FormSelect.ShowData(Generic.GetTableData(SelectProperties.TableName, SelectProperties.FieldNames, "").Tables[0]);
			}
			// Cancel keeps the previous selection and text.
			if (_FormSelect.ShowDialog(this) != DialogResult.OK) return;
			SelectProperties.SelectedTable = _FormSelect.GetSelectedData();
			Text = SelectProperties.SelectedTable == null ? string.Empty : FormSelect.JoinFirstColumn(SelectProperties.SelectedTable);
		}
	}

	/// <summary>
	/// 业务控件设置
	/// </summary>
	public static class BusinessControlComm
	{
		/// <summary>
		/// 设为从仓库(Warehouse_No, Warehouse_Na)中多选
		/// </summary>
		public static void InitWarehouseMultiSelectControl(ButtonEditMultiSelect control, bool reserved)
		{
			control.SelectProperties.TableName = "Warehouse";
			// Warehouse_No comes first, so it is the key shown in the text, e.g. "W02,W03".
			control.SelectProperties.FieldNames = "Warehouse_No, Warehouse_Na";
		}
	}
}
