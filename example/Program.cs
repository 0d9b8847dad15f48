using System;
using System.Windows.Forms;
using Torvoza.Eip;

namespace Example
{
	/// <summary>
	/// 打开资料复制窗体: Example.exe 模块ID 模块名称 当前编号, 如 Customer 渠道 C001
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			using (var form = new DuplicationBatchForm(args[0], args[1], args[2]))
			{
				Console.WriteLine(form.ShowDialog());
			}
		}
	}
}
