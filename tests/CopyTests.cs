/*
 * Drives the copy dialog end to end: each test opens it for a module and current record, ticks
 * items and fields, and picks targets through the select dialog. It then presses 复制, answers the
 * message boxes that follow and checks the database rows afterwards. The expected rows show which
 * columns changed and which stayed.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Picking targets and copying to them, read back from the database.
	/// </summary>
	public class CopyTests
	{
		/// <summary>
		/// One line per customer; the LEFT JOIN leaves the option columns empty for a customer
		/// without a ChannelOptions row, and brands join as Brand=Discount.
		/// </summary>
		private const string CustomerData = @"SELECT c.Customer_ID, Abbrev, Contact, Phone, Address, AllowReturn, PriceLevel, AutoAudit,
			(SELECT string_agg(Brand || '=' || Discount, ',' ORDER BY Brand) FROM CustomerBrand b WHERE b.Customer_ID = c.Customer_ID)
			FROM Customer c LEFT JOIN ChannelOptions o ON o.Customer_ID = c.Customer_ID ORDER BY 1";
		private const string Confirm = "确定要把[C001/华东总店]的内容复制到目标渠道吗?";

		public CopyTests()
		{
			Ui.ResetDatabase();
		}

		/// <summary>
		/// Presses 复制 and answers the message boxes that follow.
		/// </summary>
		private static void Duplicate(Form form, string expected, params string[] answers)
		{
			Assert.Equal(expected, Ui.Messages(() => Ui.Find<SimpleButton>(form, "btnDuplication").PerformClick(), answers));
		}


		[Fact]
		public void CopiesCustomerToPickedTargets()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				var items = Ui.Grid(form, "dgItem");
				var fields = Ui.Grid(form, "dgField");
				// Ticking 基本资料 ticks its three fields, so clicking 地址 clears it; ticking 渠道选项 then
				// clearing 允许退货 and 自动审核 leaves only 价格等级, and 品牌折扣 copies whole.
				Ui.Click(items, "Selected", 0);
				Ui.Click(fields, "Selected", 2);
				Ui.Click(items, "Selected", 1);
				Ui.Click(fields, "Selected", 0);
				Ui.Click(fields, "Selected", 2);
				Ui.Click(items, "Selected", 2);
				Ui.Select(form, "bteCustomer", dialog =>
				{
					Ui.Button(dialog, "查询").PerformClick();
					Ui.Tick(dialog, "C002", "C003");
				});
				Assert.Equal("C002,C003", Ui.Find<Control>(form, "bteCustomer").Text);

				Duplicate(form, Confirm, "Yes");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// C002 and C003 get C001's contact, phone, price level and brands but keep their
			// addresses; C003 had no option row, so a new one holds only PriceLevel and shows
			// blanks.
			Assert.Equal(new[]
			{
				"C001|华东总店|张三|021-1111|上海|True|A|True|B01=0.80,B02=0.90",
				"C002|华南分店|张三|021-1111|广州|False|A|False|B01=0.80,B02=0.90",
				"C003|华北分店|张三|021-1111|北京||A||B01=0.80,B02=0.90",
				"C004|西南分店|赵六|028-4444|成都||||"
			}, Ui.Rows(CustomerData));
		}

		[Fact]
		public void CopiesToTypedCustomer()
		{
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				Ui.Click(Ui.Grid(form, "dgItem"), "Selected", 2);
				// Typing C003 without querying still targets it; C002's B03 stays because only
				// C003 is replaced.
				Ui.Select(form, "bteCustomer", dialog => Ui.All(dialog).OfType<TextBox>().First().Text = "C003");
				Duplicate(form, Confirm, "Yes");
			}
			Assert.Equal(new[] { "C001|B01", "C001|B02", "C002|B03", "C003|B01", "C003|B02" }, Ui.Rows("SELECT Customer_ID, Brand FROM CustomerBrand ORDER BY 1, 2"));
		}

		[Fact]
		public void CopiesWarehouseToPickedTargets()
		{
			using (var form = Ui.Open("Warehouse", "仓库", "W01"))
			{
				Ui.Click(Ui.Grid(form, "dgItem"), "Selected", 0);
				Ui.Click(Ui.Grid(form, "dgField"), "Selected", 2);
				Ui.Select(form, "bmsWarehouseNo", dialog => Ui.Tick(dialog, "W02", "W03"));
				Assert.Equal("W02,W03", Ui.Find<Control>(form, "bmsWarehouseNo").Text);
				Duplicate(form, "确定要把[W01/上海仓]的内容复制到目标仓库吗?", "Yes");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// Capacity was unticked, so W02 and W03 keep 500 and 800 while address and manager
			// follow W01.
			Assert.Equal(new[] { "W01|上海仓|上海|钱一|1000", "W02|广州仓|上海|钱一|500", "W03|北京仓|上海|钱一|800", "W04|成都仓|成都|吴四|300" },
				Ui.Rows("SELECT * FROM Warehouse ORDER BY 1"));
		}

		[Fact]
		public void MistakesLeaveDatabaseUnchanged()
		{
			var before = Ui.Rows(CustomerData);
			using (var form = Ui.Open("Warehouse", "仓库", "W01"))
			{
				Ui.Click(Ui.Grid(form, "dgItem"), "Selected", 0);
				Duplicate(form, "请选择目标仓库", "OK");
				Ui.Select(form, "bmsWarehouseNo", dialog => Ui.Tick(dialog));
				Duplicate(form, "请选择目标仓库", "OK");
			}
			using (var form = Ui.Open("Customer", "渠道", "C001"))
			{
				Duplicate(form, "请选择目标渠道", "OK");
				// An unknown ID counts as no target.
				Ui.Select(form, "bteCustomer", dialog => Ui.All(dialog).OfType<TextBox>().First().Text = "C999");
				Duplicate(form, "请选择目标渠道", "OK");
				Ui.Select(form, "bteCustomer", dialog =>
				{
					Ui.All(dialog).OfType<TextBox>().First().Text = string.Empty;
					Ui.Button(dialog, "查询").PerformClick();
					Ui.Tick(dialog, "C001", "C002");
				});
				Duplicate(form, "目标列表中不能包含当前编号[C001]", "OK");

				Ui.Select(form, "bteCustomer", dialog => Ui.Tick(dialog, "C002"));
				Duplicate(form, Confirm + "\n复制无效:请选择复制的项目.", "Yes", "OK");
				Ui.Click(Ui.Grid(form, "dgItem"), "Selected", 2);
				Ui.Select(form, "bteCustomer", dialog => Ui.Tick(dialog, "C002"));
				// Answering No writes nothing, as the next assert checks.
				Duplicate(form, Confirm, "No");
				Assert.Equal(before, Ui.Rows(CustomerData));

				Ui.Select(form, "bteCustomer", dialog => Ui.Tick(dialog, "C002"));
				Duplicate(form, Confirm, "Yes");
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			// Whole-item copy replaced C002's B03 with C001's B01 and B02.
			Assert.Equal(new[] { "C002|B01", "C002|B02" }, Ui.Rows("SELECT Customer_ID, Brand FROM CustomerBrand WHERE Customer_ID = 'C002' ORDER BY 2"));
		}
	}
}
