/*
 * Copies chosen items and fields from one current record to several target records, for either a
 * customer or a warehouse depending on the module ID. On load, InitControls fills the header and
 * loads the item and field tables into _DsMain once, then shows the target picker for that module.
 * The item grid drives the field grid: focusing an item filters the field view to that item's
 * MDItemID, and ticking an item ticks its field rows and unlocks field editing. The copy button
 * collects target IDs and rejects an empty list or one holding the current ID. After confirmation
 * it packs the selected items, their selected fields and the targets into one DataSet for
 * CopyRecord.CopyInformation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Torvoza.Common;
using Torvoza.Controls;
using Torvoza.Core;
using Torvoza.Eip.Controls;
using Torvoza.Fgs.Agent;

namespace Torvoza.Eip
{
	public class DuplicationBatchForm : Torvoza.Controls.Form
	{
		#region 构造函数
		/// <summary>
		/// The copy step also looks the item table up by this name in the outgoing DataSet, so the
		/// selected-row table put there must keep it.
		/// </summary>
		private const string ItemTable = "ModuleDuplicationItem";
		private const string FieldTable = "ModuleDuplicationFields";

		private string _ModuleID;
        private string _ModuleName;
        private string _BillID;
		/// <summary>
		/// Null until the form's Load runs ShowItem; the select-all handlers return early while it
		/// is still null.
		/// </summary>
		private DataSet _DsMain = null;
		/// <summary>
		/// 构造函数
		/// </summary>
		public DuplicationBatchForm(string ModuleID, string ModuleName , string BillID)
		{
			InitializeComponent();

			Load += DuplicationForm_Load;

			_ModuleID = ModuleID;
			_ModuleName = ModuleName;
			_BillID = BillID;
		}
		#endregion

		#region 初始化数据
		/// <summary>
		/// 初始化数据
		/// </summary>
		private void InitControls()
		{
			// Prefixes the module name to the designer title rather than replacing it.
			Text = Text.Insert(0, _ModuleName);

			lblCurrent.Text = "当前" + _ModuleName;
			label1.Text = "目标" + _ModuleName;

			txtCurrentChannelID.Properties.ReadOnly = true;
			txtCurrentChannelID.Text = _BillID;

			ShowItem();

			if (_ModuleID == "Customer")
			{
				bteCustomer.Visible = true;
				bteCustomer.Caption = "渠道选择";
				bteCustomer.FormSelect = new FormSelect { QueryControl = new QueryCustomer(), IsMultiSelect = true };

				//批量复制暂时不增加库位档案
				bmsWarehouseNo.Visible = false;
			}
			else if (_ModuleID == "Warehouse")
			{
				bteCustomer.Visible = false;
				bmsWarehouseNo.Visible = true;
				BusinessControlComm.InitWarehouseMultiSelectControl(bmsWarehouseNo, false);
			}
		}
		/// <summary>
		/// 设置数据
		/// </summary>
		private void SetGridViewCaptionColumn()
		{
			// With the hide flag set, every column missing from a dictionary is hidden, so each
			// grid shows only its check column and its name column.
			var itemCaptionDictionary = new Dictionary<string, string>
			{
				{"Selected","选择"},
				{"ItemName","项目名称"}
			};
			SetGridViewCaptionColumn(gvItem, _ModuleID, itemCaptionDictionary,true);
			gvItem.Columns["ItemName"].OptionsColumn.AllowEdit = false;
			gvItem.BestFitColumns();

			var fieldcaptionDictionary = new Dictionary<string, string>
			{
				{"Selected","选择"},
				{"FieldName","字段名称"}
			};
			SetGridViewCaptionColumn(gvField, _ModuleID, fieldcaptionDictionary,true);
			gvField.Columns["FieldName"].OptionsColumn.AllowEdit = false;
			gvField.BestFitColumns();

			// Fields can be ticked only while the focused item is ticked; this sets the starting
			// state before any focus change.
			gvField.Columns["Selected"].OptionsColumn.AllowEdit = gvItem.GetFocusedRowCellValue("Selected").ConvertToBool();
		}
		/// <summary>
		/// 设置列名字典
		/// </summary>
		/// <param name="gridView">视图</param>
		/// <param name="languageModuleID">模块ID</param>
		/// <param name="captions">字典视图</param>
		/// <param name="inVisibleNoCaptionField">不可见字段中是否存在未在表格中显示的字段</param>
		public static void SetGridViewCaptionColumn(GridView gridView, string languageModuleID, Dictionary<string, string> captions, bool inVisibleNoCaptionField)
		{
			// A null or empty dictionary leaves every column as it is, and hides none of them.
			if (captions == null || captions.Count == 0) return;

			foreach (GridColumn column in gridView.Columns)
			{
				if (captions.ContainsKey(column.FieldName))
				{
					column.Caption = captions[column.FieldName];
				}
				else
				{
					if (inVisibleNoCaptionField)
					{
						column.Visible = false;
					}
				}
			}
		}

		/// <summary>
		/// 项目表格显示
		/// </summary>
		private void ShowItem()
		{
			// The data is fetched only on the first call; later calls only accept changes and
			// reapply the captions.
			if (_DsMain == null)
			{
				_DsMain = CopyRecord.SelectAllByDuplication(_ModuleID);
				dgItem.DataSource = _DsMain.Tables[ItemTable];

				// For customers, the stored field rows of the ChannelOptions item are replaced by
				// one row per ChannelOptionsSet entry, each marked isDefault = 1.
				if (_DsMain.Tables[FieldTable] != null && _ModuleID== "Customer")
				{
					DataRow[] dr = _DsMain.Tables[ItemTable].Select(string.Format("ItemID = '{0}'","ChannelOptions"));
					if (dr.Length != 0)
					{
						DataTable dt = Generic.GetDataTable("ChannelOptionsSet", "OptionType", "Customer");

						Guid mdItemID = (Guid)dr[0]["MDItemID"];
						// Walks backwards so a removal does not shift an unvisited row into the
						// current index. For example, if rows 2 and 3 both match, a forward loop
						// would remove row 2, move row 3 into slot 2, and then skip it.
						for (int i = _DsMain.Tables[FieldTable].Rows.Count-1; i >= 0; i--)
						{
							if(_DsMain.Tables[FieldTable].Rows[i]["MDItemID"].ToString().Trim() ==mdItemID.ToString()) _DsMain.Tables[FieldTable].Rows.Remove(_DsMain.Tables[FieldTable].Rows[i]);
						}
						for (int i = 0; i < dt.Rows.Count; i++)
						{
							DataRow ndr = _DsMain.Tables[FieldTable].NewRow();
							ndr["MDItemID"] = mdItemID.ToString();
							ndr["FieldID"] = dt.Rows[i]["Name"].ToString();
							ndr["FieldName"] = dt.Rows[i]["Caption"].ToString();
							ndr["isDefault"] = 1;
							_DsMain.Tables[FieldTable].Rows.Add(ndr);
						}
					}

					// Marks the replaced rows as unchanged, so they look like loaded data rather
					// than pending edits.
					_DsMain.Tables[FieldTable].AcceptChanges();
				}
				dgField.DataSource = _DsMain.Tables[FieldTable];
			}

			_DsMain.AcceptChanges();
			SetGridViewCaptionColumn();
		}
		/// <summary>
		/// 字段表格显示
		/// </summary>
		private void ShowField()
		{
			// With no item row focused the Guid is empty and no field rows show; the field grid
			// shows only rows of the focused item.
			var currentMDItemID = gvItem.GetFocusedRowCellValue("MDItemID").ConvertToGuid(); 
			// A grid bound to a DataTable shows its DefaultView, so this filter limits the field
			// grid without touching the rows that Select and the copy step read.
			_DsMain.Tables[FieldTable].DefaultView.RowFilter = string.Format("MDItemID = '{0}'", currentMDItemID);
		}
		#endregion

		#region 窗体事件
		private void DuplicationForm_Load(object sender, EventArgs e)
		{
			// Data is loaded only at run time, so the designer never calls CopyRecord.
			if (!DesignMode)
			{
				InitControls();
			}

			gvItem.ShowFindPanel();
			gvField.ShowFindPanel();
		}
		private void gvItem_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			ShowField();
			// The guard keeps the Selected column from being read before the field grid has data.
			if (gvField.DataSource != null) gvField.Columns["Selected"].OptionsColumn.AllowEdit = gvItem.GetFocusedRowCellValue("Selected").ConvertToBool();
		}
		/// <summary>
		/// CellValueChanging fires before the edit is committed, so e.Value holds the new tick.
		/// DataTable.Select ignores the view filter, so every field row of the item is updated.
		/// </summary>
		private void gvItem_CellValueChanging(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "Selected")
			{
				//根据项目是否选中设置字段列明细是否可编辑
				gvField.Columns["Selected"].OptionsColumn.AllowEdit = e.Value.ConvertToBool();
				//根据项目是否选中增加字段，或去掉字段
				var dr = gvItem.GetFocusedDataRow();
				if (dr["IsField"].ConvertToBool())
				{
					var mdItemID = dr["MDItemID"].ConvertToGuid();
					DataRow[] drs = _DsMain.Tables[FieldTable].Select(string.Format("MDItemID = '{0}'", mdItemID));
					foreach (DataRow row in drs)
					{
						row["Selected"] = e.Value.ConvertToBool();
					}
				}
			}
		}

		private void btnDuplication_Click(object sender, EventArgs e)
		{
			DataTable targetTable = null;
			// Warehouse targets come from the multi-select control. Customer targets come either
			// from a single customer_id condition queried from the Customer table, or from the
			// picker's second table. Either way the ID column is renamed to TargetCID.
			bool isWarehouse = _ModuleID == "Warehouse";
			if (isWarehouse)
			{
				targetTable = bmsWarehouseNo.SelectProperties.GetSelectedDataTable(false);
				if (targetTable != null) targetTable.Columns[0].ColumnName = "TargetCID";
			}
			else
			{
				var ds = (DataSet)bteCustomer.GetData();
				if (ds.Tables.Count == 1 && ds.Tables[0].Select("ID='customer_id'").Length != 0)
				{
					string customerID = ds.Tables[0].Select("ID='customer_id'").FirstOrDefault()["DATA"].ConvertToString();
					// Single quotes are doubled so the ID stays one SQL string literal; for
					// example, A'B becomes A''B.
					targetTable = Generic.GetTableData("Customer", "Customer_ID", string.Format(" AND Customer_ID = '{0}' ", (customerID ?? string.Empty).Replace("'", "''"))).Tables[0];
				}
				else if (ds.Tables.Count > 1)
				{
					targetTable = ds.Tables[1];
				}
				if (targetTable != null)
				{
					if (targetTable.Columns["Customer_ID"] != null) targetTable.Columns["Customer_ID"].ColumnName = "TargetCID";
					// Dropping Abbrev leaves the target table holding the TargetCID column that
					// the rest of this method uses.
					if (targetTable.Columns["Abbrev"] != null) targetTable.Columns.Remove("Abbrev");
				}
			}
			if (!targetTable.IsHasRow())
			{
				XtraMessageBox.Show("请选择目标" + _ModuleName, "提示");
				return;
			}

			var skey = txtCurrentChannelID.Text.Trim();

			foreach (DataRow dr in targetTable.Rows)
			{
				if (dr["TargetCID"].ToString().Trim() == skey)
				{
					// Renames the column back to Customer_ID before leaving, since the picker may
					// hand back the same table on the next click and the rename above looks for
					// Customer_ID.
					if (targetTable.Columns["TargetCID"] != null) targetTable.Columns["TargetCID"].ColumnName = "Customer_ID";

					XtraMessageBox.Show("目标列表中不能包含当前编号[" + skey + "]", "提示");
					return;
				}
			}

			// Warehouses show Warehouse_Na and customers show Abbrev as the current record's name
			// in the confirmation.
			var currentChannelName = Generic.GetScaleData(isWarehouse ? "Warehouse" : "Customer", isWarehouse ? "Warehouse_No" : "Customer_ID", skey, isWarehouse ? "Warehouse_Na" : "Abbrev").ConvertToString().Trim();

			// Button2 makes No the default, so pressing Enter does not start the copy.
			if (XtraMessageBox.Show("确定要把[" + skey + "/" + currentChannelName + "]的内容复制到目标" + _ModuleName + "吗?", "",
				  MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			var targetSource = new DataSet();

			//复制资料需要带出数据
			targetSource.Tables.Add(GenericCommon.GetDataTableSelectData(_DsMain.Tables[ItemTable], "Selected"));

			var dtField = GenericCommon.GetDataTableSelectData(_DsMain.Tables[FieldTable], "Selected");

			targetSource.Tables.Add(dtField.Clone());
			if (!targetSource.Tables[0].IsHasRow())
			{
				XtraMessageBox.Show("复制无效:请选择复制的项目.");
				return;
			}

			foreach (DataRow dr in targetSource.Tables[ItemTable].Rows)
			{
				// Equals(true) matches only a boxed bool true; DBNull or an integer 1 does not
				// count.
				if (dr["IsField"].Equals(true))
				{
					var mdItemID = (Guid)dr["MDItemID"];
					DataRow[] drs = dtField.Select(string.Format("MDItemID = '{0}'", mdItemID));
					foreach (DataRow row in drs)
					{
						targetSource.Tables[FieldTable].ImportRow(row);
					}
				}
			}

			// A DataTable can belong to only one DataSet, so it is detached first; otherwise
			// Tables.Add below would throw.
			if (targetTable.DataSet != null) targetTable.DataSet.Tables.Remove(targetTable);
			targetTable.TableName = "TargetCustomer";
			// This second filter is case-insensitive. A target "AB01" passes the exact check above
			// when the current ID is "ab01", and it is dropped here.
			var currentRows = targetTable.AsEnumerable().Where(r => r.Field<string>("TargetCID").Trim().ToUpper() == txtCurrentChannelID.Text.Trim().ToUpper()).ToArray();
			foreach (var row in currentRows)
			{
				targetTable.Rows.Remove(row);
			}

			targetSource.Tables.Add(targetTable);
			CopyRecord.CopyInformation(_ModuleID, skey, "", targetSource);
			// Setting DialogResult closes a modal form and reports OK to the caller.
			DialogResult = DialogResult.OK;
		}

		#endregion

		#region 按钮事件
		private void btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		private void ItemAllSelect_Click(object sender, EventArgs e)
		{
			ChangeAllSeleteStatusByItem(true);
		}
		private void ItemAllClear_Click(object sender, EventArgs e)
		{
			ChangeAllSeleteStatusByItem(false);
		}
		/// <summary>
		/// Sets every item and every field row, across all items, and sets field editability to
		/// match.
		/// </summary>
		private void ChangeAllSeleteStatusByItem(bool isSelect)
		{
			if (_DsMain == null) return;

			gvField.Columns["Selected"].OptionsColumn.AllowEdit = isSelect;
			foreach (DataRow dr in _DsMain.Tables[ItemTable].Rows)
			{
				dr["Selected"] = isSelect;
			}
			foreach (DataRow dr in _DsMain.Tables[FieldTable].Rows)
			{
				dr["Selected"] = isSelect;
			}
		}
		private void FieldAllSelect_Click(object sender, EventArgs e)
		{
			ChangeAllSeleteStatusByField(true);
		}
		private void FieldAllClear_Click(object sender, EventArgs e)
		{
			ChangeAllSeleteStatusByField(false);
		}
		private void ChangeAllSeleteStatusByField(bool isSelect)
		{
			// Does nothing unless the focused item is ticked, and then changes only that item's
			// field rows when its IsField flag is set.
			if (_DsMain == null || !gvField.Columns["Selected"].OptionsColumn.AllowEdit) return;

			//根据项目是否选中设置相应的字段列的相应状态
			var dr = gvItem.GetFocusedDataRow();
			if (dr["IsField"].ConvertToBool())
			{
				var mdItemID = dr["MDItemID"].ConvertToGuid();
				DataRow[] drs = _DsMain.Tables[FieldTable].Select(string.Format("MDItemID = '{0}'", mdItemID));
				foreach (DataRow row in drs)
				{
					row["Selected"] = isSelect;
				}
			}
		}
		#endregion

		#region 快捷键
		private void dgItem_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+F toggles the find panel, and SuppressKeyPress keeps the F from reaching the
			// grid's cell editor.
			if (e.Control && e.KeyCode == Keys.F)
			{
				if (gvItem.IsFindPanelVisible)
				{
					gvItem.HideFindPanel();
				}
				else
				{
					gvItem.ShowFindPanel();
				}
				e.SuppressKeyPress = true;
			}
		}

		private void dgField_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.F)
			{
				if (gvField.IsFindPanelVisible)
				{
					gvField.HideFindPanel();
				}
				else
				{
					gvField.ShowFindPanel();
				}
				e.SuppressKeyPress = true;
			}
		}
		#endregion

		#region 窗体设计
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.SimpleButton btnDuplication;
		private System.Windows.Forms.GroupBox groupBox3;
		private DevExpress.XtraEditors.LabelControl lblCurrent;
		private DevExpress.XtraGrid.Views.Grid.GridView gvItem;
		private DevExpress.XtraEditors.TextEdit txtCurrentChannelID;
		private System.Windows.Forms.Label label1;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private System.Windows.Forms.GroupBox groupBox4;
		private DevExpress.XtraGrid.Views.Grid.GridView gvField;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.ContextMenuStrip cmsItem;
		private System.Windows.Forms.ToolStripMenuItem tslAllSelect;
		private System.Windows.Forms.ToolStripMenuItem tslAllClear;
		private System.Windows.Forms.ContextMenuStrip cmsField;
		private System.Windows.Forms.ToolStripMenuItem tslAllSelectField;
		private System.Windows.Forms.ToolStripMenuItem tslAllClearField;
		private Torvoza.Eip.Controls.ButtonEditSelect bteCustomer;
		private Torvoza.Controls.DevGridControl dgItem;
		private Torvoza.Controls.DevGridControl dgField;
		private Torvoza.Controls.ButtonEditMultiSelect bmsWarehouseNo;

		/// <summary>
		/// Disposing the components container also disposes the two context menus created with it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out the current ID and the target pickers across the top, the item grid on the
		/// left, the field grid on the right and the buttons at the bottom. Both pickers share one
		/// location, and InitControls decides which one shows.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btnDuplication = new DevExpress.XtraEditors.SimpleButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dgItem = new Torvoza.Controls.DevGridControl();
			this.cmsItem = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tslAllSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.tslAllClear = new System.Windows.Forms.ToolStripMenuItem();
			this.gvItem = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.dgField = new Torvoza.Controls.DevGridControl();
			this.cmsField = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tslAllSelectField = new System.Windows.Forms.ToolStripMenuItem();
			this.tslAllClearField = new System.Windows.Forms.ToolStripMenuItem();
			this.gvField = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.bteCustomer = new Torvoza.Eip.Controls.ButtonEditSelect();
			this.bmsWarehouseNo = new Torvoza.Controls.ButtonEditMultiSelect();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCurrentChannelID = new DevExpress.XtraEditors.TextEdit();
			this.lblCurrent = new DevExpress.XtraEditors.LabelControl();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
			this.cmsItem.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvItem)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgField)).BeginInit();
			this.cmsField.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gvField)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bteCustomer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bmsWarehouseNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCurrentChannelID.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.Controls.Add(this.panelControl2);
			this.panelControl1.Controls.Add(this.tableLayoutPanel1);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(802, 588);
			this.panelControl1.TabIndex = 0;
			// 
			// panelControl2
			// 
			this.panelControl2.Controls.Add(this.btnCancel);
			this.panelControl2.Controls.Add(this.btnDuplication);
			this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelControl2.Location = new System.Drawing.Point(2, 556);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(798, 30);
			this.panelControl2.TabIndex = 1;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnCancel.Location = new System.Drawing.Point(713, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "取消(&C)";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnDuplication
			// 
			this.btnDuplication.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.btnDuplication.Location = new System.Drawing.Point(632, 2);
			this.btnDuplication.Name = "btnDuplication";
			this.btnDuplication.Size = new System.Drawing.Size(75, 26);
			this.btnDuplication.TabIndex = 0;
			this.btnDuplication.Text = "复制(&D)";
			this.btnDuplication.Click += new System.EventHandler(this.btnDuplication_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 39.52321F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60.47679F));
			this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.groupBox4, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelControl3, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(798, 584);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.dgItem);
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox3.Location = new System.Drawing.Point(3, 83);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(308, 468);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "选择项目";
			// 
			// dgItem
			// 
			this.dgItem.ContextMenuStrip = this.cmsItem;
			this.dgItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgItem.Location = new System.Drawing.Point(3, 18);
			this.dgItem.MainView = this.gvItem;
			this.dgItem.Name = "dgItem";
			this.dgItem.Size = new System.Drawing.Size(302, 447);
			this.dgItem.TabIndex = 0;
			this.dgItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvItem});
			this.dgItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgItem_KeyDown);
			// 
			// cmsItem
			// 
			this.cmsItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslAllSelect,
			this.tslAllClear});
			this.cmsItem.Name = "cmsItem";
			this.cmsItem.ShowImageMargin = false;
			this.cmsItem.Size = new System.Drawing.Size(76, 48);
			// 
			// tslAllSelect
			// 
			this.tslAllSelect.Name = "tslAllSelect";
			this.tslAllSelect.Size = new System.Drawing.Size(75, 22);
			this.tslAllSelect.Text = "全选";
			this.tslAllSelect.Click += new System.EventHandler(this.ItemAllSelect_Click);
			// 
			// tslAllClear
			// 
			this.tslAllClear.Name = "tslAllClear";
			this.tslAllClear.Size = new System.Drawing.Size(75, 22);
			this.tslAllClear.Text = "清空";
			this.tslAllClear.Click += new System.EventHandler(this.ItemAllClear_Click);
			// 
			// gvItem
			// 
			this.gvItem.GridControl = this.dgItem;
			this.gvItem.Name = "gvItem";
			this.gvItem.OptionsView.ShowGroupPanel = false;
			this.gvItem.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItem_FocusedRowChanged);
			this.gvItem.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvItem_CellValueChanging);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.dgField);
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox4.Location = new System.Drawing.Point(318, 83);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(477, 468);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "选择字段";
			// 
			// dgField
			// 
			this.dgField.ContextMenuStrip = this.cmsField;
			this.dgField.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgField.Location = new System.Drawing.Point(3, 18);
			this.dgField.MainView = this.gvField;
			this.dgField.Name = "dgField";
			this.dgField.Size = new System.Drawing.Size(471, 447);
			this.dgField.TabIndex = 0;
			this.dgField.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gvField,
			this.gridView1});
			this.dgField.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgField_KeyDown);
			// 
			// cmsField
			// 
			this.cmsField.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tslAllSelectField,
			this.tslAllClearField});
			this.cmsField.Name = "cmsItem";
			this.cmsField.ShowImageMargin = false;
			this.cmsField.Size = new System.Drawing.Size(76, 48);
			// 
			// tslAllSelectField
			// 
			this.tslAllSelectField.Name = "tslAllSelectField";
			this.tslAllSelectField.Size = new System.Drawing.Size(75, 22);
			this.tslAllSelectField.Text = "全选";
			this.tslAllSelectField.Click += new System.EventHandler(this.FieldAllSelect_Click);
			// 
			// tslAllClearField
			// 
			this.tslAllClearField.Name = "tslAllClearField";
			this.tslAllClearField.Size = new System.Drawing.Size(75, 22);
			this.tslAllClearField.Text = "清空";
			this.tslAllClearField.Click += new System.EventHandler(this.FieldAllClear_Click);
			// 
			// gvField
			// 
			this.gvField.GridControl = this.dgField;
			this.gvField.Name = "gvField";
			this.gvField.OptionsView.ShowGroupPanel = false;
			// 
			// gridView1
			// 
			this.gridView1.GridControl = this.dgField;
			this.gridView1.Name = "gridView1";
			// 
			// panelControl3
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.panelControl3, 3);
			this.panelControl3.Controls.Add(this.bteCustomer);
			this.panelControl3.Controls.Add(this.bmsWarehouseNo);
			this.panelControl3.Controls.Add(this.label1);
			this.panelControl3.Controls.Add(this.txtCurrentChannelID);
			this.panelControl3.Controls.Add(this.lblCurrent);
			this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl3.Location = new System.Drawing.Point(3, 3);
			this.panelControl3.Name = "panelControl3";
			this.panelControl3.Size = new System.Drawing.Size(792, 74);
			this.panelControl3.TabIndex = 4;
			// 
			// bteCustomer
			// 
			this.bteCustomer.AllowShutOut = false;
			this.bteCustomer.Caption = null;
			this.bteCustomer.FormSelect = null;
			this.bteCustomer.IsSingleSelect = false;
			this.bteCustomer.Location = new System.Drawing.Point(110, 45);
			this.bteCustomer.Name = "bteCustomer";
			this.bteCustomer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.bteCustomer.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.bteCustomer.Size = new System.Drawing.Size(453, 20);
			this.bteCustomer.TabIndex = 4;
			this.bteCustomer.ToolTipTitle = "条件";
			// 
			// bmsWarehouseNo
			// 
			this.bmsWarehouseNo.Caption = "选择项目";
			this.bmsWarehouseNo.Location = new System.Drawing.Point(110, 45);
			this.bmsWarehouseNo.Name = "bmsWarehouseNo";
			this.bmsWarehouseNo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.bmsWarehouseNo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.bmsWarehouseNo.Size = new System.Drawing.Size(453, 20);
			this.bmsWarehouseNo.TabIndex = 3;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 46);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 14);
			this.label1.TabIndex = 0;
			this.label1.Text = "目标渠道:";
			// 
			// txtCurrentChannelID
			// 
			this.txtCurrentChannelID.Location = new System.Drawing.Point(110, 15);
			this.txtCurrentChannelID.Name = "txtCurrentChannelID";
			this.txtCurrentChannelID.Size = new System.Drawing.Size(453, 20);
			this.txtCurrentChannelID.TabIndex = 1;
			// 
			// lblCurrent
			// 
			this.lblCurrent.Location = new System.Drawing.Point(28, 18);
			this.lblCurrent.Name = "lblCurrent";
			this.lblCurrent.Size = new System.Drawing.Size(60, 14);
			this.lblCurrent.TabIndex = 0;
			this.lblCurrent.Text = "当前渠道：";
			// 
			// DuplicationBatchForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(802, 588);
			this.Controls.Add(this.panelControl1);
			this.Name = "DuplicationBatchForm";
			this.Text = "资料复制";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
			this.cmsItem.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvItem)).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgField)).EndInit();
			this.cmsField.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gvField)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bteCustomer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bmsWarehouseNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtCurrentChannelID.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
