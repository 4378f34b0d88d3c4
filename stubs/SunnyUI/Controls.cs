// Stand-in for the SunnyUI control library (not served here): only the controls that Obsalin uses.
using System.Windows.Forms;

namespace Sunny.UI;

/// <summary>
/// Bare WinForms subclasses plus an OK/Cancel form, lacking SunnyUI's own styling.
/// </summary>
public class UIEditForm : Form
{
	protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };

	protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

	public UIEditForm()
	{
		var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
		buttons.Controls.AddRange(new Control[] { btnCancel, btnOK });
		Controls.Add(buttons);
	}
}

public class UITabControl : TabControl
{
}

public class UITextBox : TextBox
{
}

public class UILabel : Label
{
}

public class UISymbolButton : Button
{
}

public class UICheckBox : CheckBox
{
}

public class UIComboBox : ComboBox
{
}
