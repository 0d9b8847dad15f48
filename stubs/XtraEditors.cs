// DevExpress stand-in (no registry serves DevExpress): the XtraEditors members that the dialog and
// the product's editors call, written on top of System.Windows.Forms.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
	/// <summary>
	/// 消息框, 交给 MessageBox
	/// </summary>
	public static class XtraMessageBox
	{
		public static DialogResult Show(string text)
		{
			return MessageBox.Show(text);
		}

		public static DialogResult Show(string text, string caption)
		{
			return MessageBox.Show(text, caption);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
		{
			return MessageBox.Show(text, caption, buttons, icon, defaultButton);
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class SimpleButton : Button { }

	public class LabelControl : Label
	{
		public LabelControl()
		{
			AutoSize = true;
		}
	}

	/// <summary>
	/// 文本编辑框的属性
	/// </summary>
	public class RepositoryItemTextEdit : ISupportInitialize
	{
		internal TextBox Owner;

		public bool ReadOnly
		{
			get { return Owner.ReadOnly; }
			set { Owner.ReadOnly = value; }
		}

		public void BeginInit() { }
		public void EndInit() { }
	}

	public class TextEdit : TextBox
	{
		public TextEdit() : this(new RepositoryItemTextEdit()) { }

		protected TextEdit(RepositoryItemTextEdit properties)
		{
			properties.Owner = this;
			Properties = properties;
		}

		public RepositoryItemTextEdit Properties { get; }
	}

	/// <summary>
	/// 按钮编辑框的属性: 按钮就是编辑框内靠右的子控件
	/// </summary>
	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		/// <summary>
		/// Buttons are child controls in this stub; in DevExpress EditorButton is not a control and
		/// Buttons is its own collection.
		/// </summary>
		public Control.ControlCollection Buttons
		{
			get { return Owner.Controls; }
		}

		/// <summary>
		/// TextEditStyle is tied to ReadOnly here: HideTextEditor sets read-only and a read-only
		/// box reads back as HideTextEditor; DevExpress keeps the two apart.
		/// </summary>
		public TextEditStyles TextEditStyle
		{
			get { return ReadOnly ? TextEditStyles.HideTextEditor : TextEditStyles.Standard; }
			set { ReadOnly = value == TextEditStyles.HideTextEditor; }
		}
	}

	/// <summary>
	/// 按钮编辑框: 点击按钮调用 OnClickButton
	/// </summary>
	public class ButtonEdit : TextEdit
	{
		public ButtonEdit() : base(new RepositoryItemButtonEdit()) { }

		public new RepositoryItemButtonEdit Properties
		{
			get { return (RepositoryItemButtonEdit)base.Properties; }
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			var button = e.Control as EditorButton;
			if (button != null) button.Click += (sender, args) => OnClickButton(button);
		}

		protected virtual void OnClickButton(EditorButton button) { }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public class EditorButton : Button
	{
		public EditorButton()
		{
			Text = "...";
			Width = 24;
			Dock = DockStyle.Right;
			Cursor = Cursors.Default;
		}
	}

	public enum TextEditStyles
	{
		Standard,
		HideTextEditor
	}
}
