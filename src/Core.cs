using System;
using System.Data;

namespace Torvoza.Core
{
	/// <summary>
	/// 类型转换
	/// </summary>
	public static class ConvertExtensions
	{
		/// <summary>
		/// 转为布尔值: 空值为 false, 数字非零为 true
		/// </summary>
		public static bool ConvertToBool(this object value)
		{
			if (value is bool) return (bool)value;
			var text = value.ConvertToString().Trim();
			bool result;
			decimal number;
			return bool.TryParse(text, out result) ? result : decimal.TryParse(text, out number) && number != 0;
		}

		/// <summary>
		/// 转为 Guid: 无法转换时为 Guid.Empty
		/// </summary>
		public static Guid ConvertToGuid(this object value)
		{
			if (value is Guid) return (Guid)value;
			Guid result;
			return Guid.TryParse(value.ConvertToString(), out result) ? result : Guid.Empty;
		}

		/// <summary>
		/// 转为字符串: 空值为空字符串
		/// </summary>
		public static string ConvertToString(this object value)
		{
			return value == null || value is DBNull ? string.Empty : value.ToString();
		}
	}
}

namespace Torvoza.Common
{
	/// <summary>
	/// 数据表扩展
	/// </summary>
	public static class DataExtensions
	{
		/// <summary>
		/// 表是否有行: 空表或无行为 false
		/// </summary>
		public static bool IsHasRow(this DataTable table)
		{
			return table != null && table.Rows.Count > 0;
		}
	}
}
