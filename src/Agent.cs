/*
 * Runs the PostgreSQL work of record copying through Npgsql: Database opens a connection from the
 * Torvoza connection string and binds values as @p0, @p1..., while table, column and condition
 * text is formatted into the SQL itself. SelectAllByDuplication returns a module's items and
 * fields with an unticked Selected column. CopyInformation takes chosen item and field rows plus a
 * TargetCustomer table and writes every target in one transaction.
 */
using System.Configuration;
using System.Data;
using System.Linq;
using Npgsql;
using Torvoza.Core;

namespace Torvoza.Fgs.Agent
{
	/// <summary>
	/// 数据库连接, 连接串取自程序配置的 Torvoza
	/// </summary>
	internal static class Database
	{
		public static NpgsqlConnection Open()
		{
			// The indexer returns null when no Torvoza entry exists, so a missing setting throws
			// NullReferenceException here.
			var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// 建立命令, 各值依次为参数 @p0, @p1 ...
		/// </summary>
		public static NpgsqlCommand Command(NpgsqlConnection connection, string sql, params object[] values)
		{
			var command = new NpgsqlCommand(sql, connection);
			// The index is the name: values ("C001", "C002") bind p0 = C001 and p1 = C002.
			for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("p" + i, values[i]);
			return command;
		}

		public static DataTable Fill(NpgsqlConnection connection, string sql, params object[] values)
		{
			var table = new DataTable();
			// An open connection stays open after Fill, so CopyInformation's reads share its
			// transaction.
			using (var adapter = new NpgsqlDataAdapter(Command(connection, sql, values))) adapter.Fill(table);
			return table;
		}

		public static DataTable Fill(string sql, params object[] values)
		{
			using (var connection = Open()) return Fill(connection, sql, values);
		}
	}

	/// <summary>
	/// 通用数据访问
	/// </summary>
	public static class Generic
	{
		/// <summary>
		/// 取得表中字段等于某值的行
		/// </summary>
		public static DataTable GetDataTable(string tableName, string fieldName, object value)
		{
			return Database.Fill(string.Format("SELECT * FROM {0} WHERE {1} = @p0", tableName, fieldName), value);
		}

		/// <summary>
		/// 取得表数据: WHERE 1=1 之后接调用者的条件
		/// </summary>
		public static DataSet GetTableData(string tableName, string fields, string where)
		{
			var ds = new DataSet();
			// The condition follows 1=1 directly, so it starts with a space, e.g. " ORDER BY
			// Customer_ID"; an empty string returns every row.
			ds.Tables.Add(Database.Fill(string.Format("SELECT {0} FROM {1} WHERE 1=1{2}", fields, tableName, where)));
			return ds;
		}

		/// <summary>
		/// 取得一个值, 无此行时为 null
		/// </summary>
		public static object GetScaleData(string tableName, string keyField, object key, string field)
		{
			using (var connection = Database.Open())
			{
				return Database.Command(connection, string.Format("SELECT {0} FROM {1} WHERE {2} = @p0", field, tableName, keyField), key).ExecuteScalar();
			}
		}
	}

	/// <summary>
	/// 通用数据处理
	/// </summary>
	public static class GenericCommon
	{
		/// <summary>
		/// 取得某列为 true 的行, 放入不属于任何 DataSet 的同结构表
		/// </summary>
		public static DataTable GetDataTableSelectData(DataTable table, string column)
		{
			var result = table.Clone();
			foreach (DataRow row in table.Select(column + " = true")) result.ImportRow(row);
			return result;
		}
	}

	/// <summary>
	/// 资料复制
	/// </summary>
	public static class CopyRecord
	{
		/// <summary>
		/// 取得模块的复制项目(ModuleDuplicationItem)和项目字段(ModuleDuplicationFields), 均未选择
		/// </summary>
		public static DataSet SelectAllByDuplication(string moduleID)
		{
			var ds = new DataSet();
			using (var connection = Database.Open())
			{
				// Quoted aliases keep this casing, since PostgreSQL folds unquoted names to lower
				// case.
				var items = Database.Fill(connection, @"SELECT false AS ""Selected"", MDItemID AS ""MDItemID"", ItemID AS ""ItemID"", ItemName AS ""ItemName"", IsField AS ""IsField""
					FROM ModuleDuplicationItem WHERE ModuleID = @p0 ORDER BY SortNo", moduleID);
				items.TableName = "ModuleDuplicationItem";
				var fields = Database.Fill(connection, @"SELECT false AS ""Selected"", f.MDItemID AS ""MDItemID"", f.FieldID AS ""FieldID"", f.FieldName AS ""FieldName"", f.isDefault AS ""isDefault""
					FROM ModuleDuplicationFields f JOIN ModuleDuplicationItem i ON i.MDItemID = f.MDItemID WHERE i.ModuleID = @p0 ORDER BY f.SortNo", moduleID);
				fields.TableName = "ModuleDuplicationFields";
				ds.Tables.Add(items);
				ds.Tables.Add(fields);
			}
			return ds;
		}

		/// <summary>
		/// 在一个事务中把当前记录的所选项目复制到每个目标(TargetCustomer.TargetCID):
		/// 字段项目更新目标行的所选字段(无行时先新增), 整体项目以当前记录的行替换目标的行.
		/// 表名, 键名和字段名只取自设置表和 ChannelOptionsSet.
		/// </summary>
		public static void CopyInformation(string moduleID, string currentID, string reserved, DataSet source)
		{
			using (var connection = Database.Open())
			using (var transaction = connection.BeginTransaction())
			{
				foreach (DataRow item in source.Tables["ModuleDuplicationItem"].Rows)
				{
					var mdItemID = item["MDItemID"].ConvertToGuid();
					var setup = Database.Fill(connection, "SELECT ItemID, TableName, KeyField, IsField FROM ModuleDuplicationItem WHERE MDItemID = @p0 AND ModuleID = @p1", mdItemID, moduleID);
					// Unparsable IDs become Guid.Empty and, like items of other modules, find no
					// setup row and are skipped.
					if (setup.Rows.Count == 0) continue;
					string table = setup.Rows[0]["TableName"].ToString(), key = setup.Rows[0]["KeyField"].ToString(), sql;
					if (setup.Rows[0]["IsField"].ConvertToBool())
					{
						var ticked = source.Tables["ModuleDuplicationFields"].Select(string.Format("MDItemID = '{0}'", mdItemID)).Select(r => r["FieldID"].ToString()).ToList();
						// Kept names are the item's FieldIDs plus, only when ItemID is
						// ChannelOptions, this module's ChannelOptionsSet names, and only when
						// they are also passed in for this item.
						var fields = Database.Fill(connection, "SELECT FieldID FROM ModuleDuplicationFields WHERE MDItemID = @p0 UNION SELECT Name FROM ChannelOptionsSet WHERE OptionType = @p1 AND @p2 = 'ChannelOptions'",
							mdItemID, moduleID, setup.Rows[0]["ItemID"].ToString()).AsEnumerable().Select(r => r[0].ToString()).Where(ticked.Contains).ToList();
						if (fields.Count == 0) continue;
						// With fields [PriceLevel], a missing target row is inserted holding only
						// the key, then PriceLevel is copied from the @p0 row; other columns keep
						// their values or defaults.
						sql = string.Format("INSERT INTO {0} ({1}) SELECT @p1 WHERE NOT EXISTS (SELECT 1 FROM {0} WHERE {1} = @p1); UPDATE {0} t SET {2} FROM {0} s WHERE t.{1} = @p1 AND s.{1} = @p0",
							table, key, string.Join(", ", fields.Select(f => f + " = s." + f)));
					}
					else
					{
						// Deleting first means a target equal to currentID would lose its rows
						// before the copy; LIKE keeps the column order that SELECT * relies on.
						sql = string.Format("DELETE FROM {0} WHERE {1} = @p1; CREATE TEMP TABLE dup_rows (LIKE {0}); INSERT INTO dup_rows SELECT * FROM {0} WHERE {1} = @p0; UPDATE dup_rows SET {1} = @p1; INSERT INTO {0} SELECT * FROM dup_rows; DROP TABLE dup_rows", table, key);
					}
					foreach (DataRow target in source.Tables["TargetCustomer"].Rows)
					{
						// @p0 is currentID and @p1 each TargetCID; with no targets nothing is
						// written.
						Database.Command(connection, sql, currentID, target["TargetCID"].ToString()).ExecuteNonQuery();
					}
				}
				transaction.Commit();
			}
		}
	}
}
