using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Npgsql;
using Torvoza.Eip;

namespace Tests
{
	/// <summary>
	/// Drives the dialog as a user would and reads the database back.
	/// </summary>
	internal static class Ui
	{
		public static void ResetDatabase()
		{
			var schema = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Ui).Assembly.CodeBase).LocalPath), "schema.sql");
			Execute(File.ReadAllText(schema));
		}

		public static void Execute(string sql)
		{
			using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString))
			{
				connection.Open();
				new NpgsqlCommand(sql, connection).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Each row of the query as its values joined by '|'.
		/// </summary>
		public static List<string> Rows(string sql)
		{
			var table = new DataTable();
			using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Torvoza"].ConnectionString))
			{
				new NpgsqlDataAdapter(sql, connection).Fill(table);
			}
			return table.AsEnumerable().Select(r => string.Join("|", r.ItemArray)).ToList();
		}

		public static DuplicationBatchForm Open(string moduleID, string moduleName, string currentID)
		{
			var form = new DuplicationBatchForm(moduleID, moduleName, currentID);
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static IEnumerable<Control> All(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static Button Button(Control parent, string text)
		{
			return All(parent).OfType<Button>().First(b => b.Text == text);
		}

		/// <summary>
		/// The DataGridView inside a grid control.
		/// </summary>
		public static DataGridView Grid(Control form, string name)
		{
			return Find<Control>(form, name).Controls.OfType<DataGridView>().First();
		}

		public static List<string> Shown(DataGridView grid, string column)
		{
			return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToList();
		}

		public static List<string> Headers(DataGridView grid)
		{
			return grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToList();
		}

		/// <summary>
		/// Focuses the row's cell and clicks it.
		/// </summary>
		public static void Click(DataGridView grid, string column, int row)
		{
			grid.CurrentCell = grid[column, row];
			Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
		}

		public static bool Ticked(DataGridView grid, int row)
		{
			return true.Equals(grid["Selected", row].Value);
		}

		/// <summary>
		/// Raises an input event as the control's own handling of a mouse or key does.
		/// </summary>
		public static void Raise(Control control, string method, EventArgs e)
		{
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Runs trigger and hands each of the first count modal dialogs that it opens to answer.
		/// </summary>
		public static void Answer(Action trigger, Action<Form> answer, int count = 1)
		{
			var handled = new List<Form>();
			var timer = new Timer { Interval = 50 };
			timer.Tick += (sender, e) =>
			{
				var dialog = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.Modal && f.Visible && !handled.Contains(f));
				if (dialog == null) return;
				handled.Add(dialog);
				if (handled.Count == count) timer.Stop();
				answer(dialog);
			};
			timer.Start();
			trigger();
			timer.Stop();
		}

		/// <summary>
		/// Runs trigger, answers its message boxes with the buttons in turn and returns their messages, one a line.
		/// </summary>
		public static string Messages(Action trigger, params string[] buttons)
		{
			var texts = new List<string>();
			Answer(trigger, dialog =>
			{
				texts.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
				Button(dialog, buttons[texts.Count - 1]).PerformClick();
			}, buttons.Length);
			return string.Join("\n", texts);
		}

		/// <summary>
		/// Opens the target selector, runs pick on its dialog and presses 确定.
		/// </summary>
		public static void Select(Form form, string editor, Action<Form> pick)
		{
			Answer(() => All(Find<Control>(form, editor)).OfType<Button>().First().PerformClick(), dialog =>
			{
				pick(dialog);
				Button(dialog, "确定").PerformClick();
			});
		}

		/// <summary>
		/// Ticks the selector rows whose first data column is one of keys.
		/// </summary>
		public static void Tick(Form dialog, params string[] keys)
		{
			var table = (DataTable)All(dialog).OfType<DataGridView>().First().DataSource;
			foreach (DataRow row in table.Rows) row["Selected"] = keys.Contains(row[1].ToString());
		}
	}
}
