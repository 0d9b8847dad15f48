/*
 * Checks the copy dialog's layout and tick rules without writing data: captions and which target
 * editor shows per module, and the item and field grids. It also covers how ticks on items and
 * fields depend on each other, the grids' menus and find boxes, and closing by Cancel.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Opening the dialog and its item and field grids.
	/// </summary>
	public class DialogTests
	{
		[Fact]
		public void OpensForCustomer()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				Assert.Equal("渠道资料复制", form.Text);
				Assert.Equal("当前渠道", Ui.Find<LabelControl>(form, "lblCurrent").Text);
				Assert.Equal("目标渠道", Ui.Find<Label>(form, "label1").Text);
				var current = Ui.Find<TextEdit>(form, "txtCurrentChannelID");
				Assert.Equal("C001", current.Text);
				Assert.True(current.ReadOnly);
				Assert.True(Ui.Find<Control>(form, "bteCustomer").Visible);
				Assert.False(Ui.Find<Control>(form, "bmsWarehouseNo").Visible);

				var items = Ui.Grid(form, "dgItem");
				var fields = Ui.Grid(form, "dgField");
				// Item names come in sort order, and the field grid shows only the focused item's
				// fields, here 基本资料.
				Assert.Equal(new[] { "基本资料", "渠道选项", "品牌折扣" }, Ui.Shown(items, "ItemName"));
				Assert.Equal(new[] { "选择", "项目名称" }, Ui.Headers(items));
				Assert.Equal(new[] { "联系人", "电话", "地址" }, Ui.Shown(fields, "FieldName"));
				Assert.Equal(new[] { "选择", "字段名称" }, Ui.Headers(fields));

				Ui.Click(items, "ItemName", 1);
				Assert.Equal(new[] { "允许退货", "价格等级", "自动审核" }, Ui.Shown(fields, "FieldName"));
			}
		}

		[Fact]
		public void OpensForWarehouse()
		{
			using (var form = Ui.Open("Warehouse", "仓库", "W01"))
			{
				Assert.Equal("仓库资料复制", form.Text);
				Assert.False(Ui.Find<Control>(form, "bteCustomer").Visible);
				Assert.True(Ui.Find<Control>(form, "bmsWarehouseNo").Visible);
				Assert.Equal(new[] { "基本资料" }, Ui.Shown(Ui.Grid(form, "dgItem"), "ItemName"));
				Assert.Equal(new[] { "地址", "负责人", "容量" }, Ui.Shown(Ui.Grid(form, "dgField"), "FieldName"));
			}
		}

		[Fact]
		public void FieldTicksOnlyUnderTickedItem()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				var items = Ui.Grid(form, "dgItem");
				var fields = Ui.Grid(form, "dgField");
				// 品牌折扣 is copied whole and has no fields to show.
				Ui.Click(items, "ItemName", 2);
				Assert.Empty(Ui.Shown(fields, "FieldName"));

				Ui.Click(items, "ItemName", 0);
				// A field of an unticked item cannot be ticked.
				Ui.Click(fields, "Selected", 1);
				Assert.False(Ui.Ticked(fields, 1));

				Ui.Click(items, "Selected", 0);
				// Ticking item 0 ticked all its fields, so the first click clears 电话 and the
				// second ticks it again.
				Ui.Click(fields, "Selected", 1);
				Assert.False(Ui.Ticked(fields, 1));
				Ui.Click(fields, "Selected", 1);
				Assert.True(Ui.Ticked(fields, 1));

				Ui.Click(items, "ItemName", 1);
				// 渠道选项 is still unticked, so its field stays clear.
				Ui.Click(fields, "Selected", 0);
				Assert.False(Ui.Ticked(fields, 0));
			}
		}

		[Fact]
		public void TickingItemTicksAndClearsItsFields()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				var items = Ui.Grid(form, "dgItem");
				var fields = Ui.Grid(form, "dgField");
				Ui.Click(items, "Selected", 0);
				Assert.True(Ui.Ticked(items, 0));
				Assert.All(Enumerable.Range(0, 3), i => Assert.True(Ui.Ticked(fields, i)));
				Ui.Click(items, "Selected", 0);
				Assert.All(Enumerable.Range(0, 3), i => Assert.False(Ui.Ticked(fields, i)));
			}
		}

		[Fact]
		public void MenusTickAndClear()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				var items = Ui.Grid(form, "dgItem");
				var fields = Ui.Grid(form, "dgField");
				// Menu item 0 ticks and item 1 clears; with no item ticked the field menu changes
				// nothing.
				fields.ContextMenuStrip.Items[0].PerformClick();
				Assert.False(Ui.Ticked(fields, 0));

				items.ContextMenuStrip.Items[0].PerformClick();
				Assert.All(Enumerable.Range(0, 3), i => Assert.True(Ui.Ticked(items, i)));
				// Clearing fields acts on the focused item only: 基本资料's fields clear, while 渠道选项's
				// stay ticked from its item.
				fields.ContextMenuStrip.Items[1].PerformClick();
				Assert.All(Enumerable.Range(0, 3), i => Assert.False(Ui.Ticked(fields, i)));
				Ui.Click(items, "ItemName", 1);
				Assert.All(Enumerable.Range(0, 3), i => Assert.True(Ui.Ticked(fields, i)));

				fields.ContextMenuStrip.Items[1].PerformClick();
				// After clear and tick-all on the focused item, its 自动审核 is ticked; clearing all
				// items then clears every field too.
				fields.ContextMenuStrip.Items[0].PerformClick();
				Assert.True(Ui.Ticked(fields, 2));
				items.ContextMenuStrip.Items[1].PerformClick();
				Assert.All(Enumerable.Range(0, 3), i => Assert.False(Ui.Ticked(items, i) || Ui.Ticked(fields, i)));
			}
		}

		[Fact]
		public void CtrlFTogglesFindPanelThatFindsRows()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				foreach (var name in new[] { "dgItem", "dgField" })
				{
					var grid = Ui.Grid(form, name);
					var findBox = Ui.Find<Control>(form, name).Controls.OfType<TextBox>().First();
					Assert.True(findBox.Visible);
					// The find box starts visible and Ctrl+F toggles it.
					Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F));
					Assert.False(findBox.Visible);
					Ui.Raise(grid, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.F));
					Assert.True(findBox.Visible);
				}

				// Finding 选项 focuses 渠道选项, so the field grid follows it; a text matching nothing
				// leaves no item focused and the field grid empty.
				Ui.Find<Control>(form, "dgItem").Controls.OfType<TextBox>().First().Text = "选项";
				Assert.Equal(new[] { "允许退货", "价格等级", "自动审核" }, Ui.Shown(Ui.Grid(form, "dgField"), "FieldName"));
				Ui.Find<Control>(form, "dgField").Controls.OfType<TextBox>().First().Text = "审核";
				// 审核 first appears in 自动审核, row 2.
				Assert.Equal(2, Ui.Grid(form, "dgField").CurrentCell.RowIndex);

				Ui.Find<Control>(form, "dgItem").Controls.OfType<TextBox>().First().Text = "无此项目";
				Assert.Empty(Ui.Shown(Ui.Grid(form, "dgField"), "FieldName"));
			}
		}

		[Fact]
		public void CancelCloses()
		{
			var form = Ui.Open("Customer", "渠道", "C001");
			Ui.Find<SimpleButton>(form, "btnCancel").PerformClick();
			Assert.Equal(DialogResult.Cancel, form.DialogResult);
			// Cancel closes and disposes the form, so no using block is needed.
			Assert.True(form.IsDisposed);
		}
	}
}
