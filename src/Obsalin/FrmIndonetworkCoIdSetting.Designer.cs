using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin;

public partial class FrmIndonetworkCoIdSetting
{
	private void InitializeComponent()
	{
		void Row(int y, params (Control control, int width)[] cells)
		{
			int x = 15;
			foreach (var (control, width) in cells)
			{
				control.SetBounds(x, y, width, 23);
				TabOptions.Controls.Add(control);
				x += width + 5;
			}
		}
		ClientSize = new System.Drawing.Size(600, 470);
		Controls.Add(Tab1 = new UITabControl { Dock = DockStyle.Fill });
		Tab1.BringToFront();
		Tab1.TabPages.AddRange(new[] { TabOptions = new TabPage(), TabFilters = new TabPage() });
		Row(10, (LblLogin = new UILabel(), 300));
		Row(40, (LblUsername = new UILabel(), 120), (Username = new UITextBox(), 200));
		Row(70, (LblPassword = new UILabel(), 120), (Password = new UITextBox { PasswordChar = '*' }, 200));
		Row(105, (LblOptions = new UILabel(), 300));
		Row(135, (IsSaveOnlyHasPhone = new UICheckBox(), 400));
		Row(165, (LblPhoneFormat = new UILabel { Text = "Phone format" }, 120), (PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 200));
		PhoneFormat.Items.AddRange(new object[] { "+370 6XX XXXXX", "8 6XX XXXXX", "06XX XXXXX" });
		Row(195, (LblFilterPhoneInitial = new UILabel { Text = "Phone initials" }, 120), (FilterPhoneInitial = new UITextBox(), 80), (FilterPhoneInitialInfo = new UILabel(), 350));
		Row(230, (LblInterval = new UILabel(), 300));
		Row(260, (LblIntervalList = new UILabel(), 120), (IntervalListMin = new UITextBox(), 50), (LblTo1 = new UILabel { Text = "-" }, 15), (IntervalListMax = new UITextBox(), 50), (LblSecond1 = new UILabel(), 100));
		Row(290, (LblIntervalNextPage = new UILabel(), 120), (IntervalNextPageMin = new UITextBox(), 50), (LblTo2 = new UILabel { Text = "-" }, 15), (IntervalNextPageMax = new UITextBox(), 50), (LblSecond2 = new UILabel(), 100));
		Row(320, (LblIntervalDetail = new UILabel(), 120), (IntervalDetailMin = new UITextBox(), 50), (LblTo3 = new UILabel { Text = "-" }, 15), (IntervalDetailMax = new UITextBox(), 50), (LblSecond3 = new UILabel(), 100));
		Row(360, (BtnReset = new UISymbolButton(), 160));
		TabFilters.Controls.AddRange(new Control[] { FilterUrls = new UITextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill }, LblFilterUrls = new UILabel { Dock = DockStyle.Top } });
		Load += FrmIndonetworkCoIdSetting_Load;
		PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
		FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
		IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
		BtnReset.Click += BtnReset_Click;
		btnOK.Click += btnOK_Click;
	}
}
