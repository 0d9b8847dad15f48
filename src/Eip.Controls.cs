/*
 * Adds a select editor and a customer condition control: ButtonEditSelect opens an assigned
 * FormSelect and keeps its conditions and chosen rows in one DataSet. QueryCustomer supplies a
 * customer-ID condition and query for such a dialog.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Torvoza.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip.Controls
{
	/// <summary>
	/// 选择编辑框: 点击按钮打开 FormSelect, 确定后保存条件和勾选的行
	/// </summary>
	public class ButtonEditSelect : ButtonEdit
	{
		private DataSet _Data = new DataSet();

		public bool AllowShutOut { get; set; }
		public string Caption { get; set; }
		public FormSelect FormSelect { get; set; }
		public bool IsSingleSelect { get; set; }
		public string ToolTipTitle { get; set; }

		/// <summary>
		/// 保存的选择: Tables[0] 条件(ID, DATA), 有勾选时 Tables[1] 为勾选的行; 未选择时无表
		/// </summary>
		public object GetData()
		{
			return _Data;
		}

		protected override void OnClickButton(EditorButton button)
		{
			if (FormSelect == null) return;
			FormSelect.Text = Caption;
			if (FormSelect.ShowDialog(this) != DialogResult.OK) return;
			// QueryControl must be set on the form, or this throws NullReferenceException.
			var conditions = FormSelect.QueryControl.GetConditions();
			var selected = FormSelect.GetSelectedData();
			// A fresh DataSet per OK replaces the old selection; Cancel leaves it.
			_Data = new DataSet();
			_Data.Tables.Add(conditions);
			if (selected != null) _Data.Tables.Add(selected);
			// Without chosen rows the typed condition shows, e.g. "C003" typed and never queried.
			Text = FormSelect.JoinFirstColumn(selected ?? conditions.DefaultView.ToTable(false, "DATA"));
		}
	}

	/// <summary>
	/// 渠道查询条件: 渠道编号(customer_id)
	/// </summary>
	public class QueryCustomer : QueryControlBase
	{
		private readonly TextBox txtCustomerID = new TextBox { Location = new Point(80, 8), Width = 200 };

		public QueryCustomer()
		{
			Height = 36;
			Controls.Add(new Label { Text = "渠道编号", Location = new Point(8, 11), AutoSize = true });
			Controls.Add(txtCustomerID);
		}

		public override DataTable GetConditions()
		{
			var table = new DataTable("Condition");
			table.Columns.Add("ID");
			table.Columns.Add("DATA");
			// A blank box adds no row, so the conditions table may be empty.
			if (txtCustomerID.Text.Trim() != string.Empty) table.Rows.Add("customer_id", txtCustomerID.Text.Trim());
			return table;
		}

		/// <summary>
		/// 查询渠道(Customer_ID, Abbrev), 未填编号时为全部
		/// </summary>
		public override DataTable Query()
		{
			var customerID = txtCustomerID.Text.Trim();
			// A blank ID returns every customer sorted; otherwise only an exact match.
			var table = customerID == string.Empty ? Generic.GetTableData("Customer", "*", " ORDER BY Customer_ID").Tables[0] : Generic.GetDataTable("Customer", "Customer_ID", customerID);
			// Customer_ID comes first, so JoinFirstColumn shows IDs.
			return table.DefaultView.ToTable(false, "Customer_ID", "Abbrev");
		}
	}
}
