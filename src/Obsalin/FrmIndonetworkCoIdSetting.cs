/*
 * A settings dialog that copies Session.Cfg into its controls on Load, updates the phone format,
 * filter phone initial and phone-only flag in the config as they change, and writes every field
 * back when OK is clicked. SdhInit stays false until SetCfg has filled the controls, so the change
 * handlers do not rebuild the phone preview from half-loaded values. SetFilterPhoneInitial
 * rebuilds that preview by combining the text taken from the chosen phone format with each entered
 * initial. Reset loads a fresh AppSettings into the controls, and only OK copies the interval,
 * login and URL fields back to Session.Cfg.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin;

public partial class FrmIndonetworkCoIdSetting : UIEditForm
{
	private AppSession Session;

	/// <summary>
	/// Set true at the end of Load's SetCfg call and never cleared, so the preview handlers stay
	/// inactive while the form is being populated.
	/// </summary>
	private bool SdhInit;

	private IContainer components;

	private UITabControl Tab1;

	private TabPage TabOptions;

	private TabPage TabFilters;

	private UITextBox FilterUrls;

	private UILabel LblFilterUrls;

	private UILabel LblSecond1;

	private UITextBox IntervalListMin;

	private UILabel LblIntervalList;

	private UILabel LblTo1;

	private UITextBox IntervalListMax;

	private UILabel LblTo2;

	private UITextBox IntervalNextPageMax;

	private UILabel LblSecond2;

	private UITextBox IntervalNextPageMin;

	private UILabel LblIntervalNextPage;

	private UILabel LblTo3;

	private UITextBox IntervalDetailMax;

	private UILabel LblSecond3;

	private UITextBox IntervalDetailMin;

	private UILabel LblIntervalDetail;

	private UISymbolButton BtnReset;

	private UITextBox Password;

	private UILabel LblPassword;

	private UITextBox Username;

	private UILabel LblUsername;

	private UILabel LblLogin;

	private UILabel LblInterval;

	private UILabel LblOptions;

	private UICheckBox IsSaveOnlyHasPhone;

	private UILabel FilterPhoneInitialInfo;

	private UITextBox FilterPhoneInitial;

	private UILabel LblPhoneFormat;

	private UILabel LblFilterPhoneInitial;

	private UIComboBox PhoneFormat;

	public FrmIndonetworkCoIdSetting(AppSession session)
	{
		SdhInit = false;
		components = null;
		InitializeComponent();
		Session = session;
		// The tab pages take the form's own background colour so they blend with it.
		TabOptions.BackColor = base.BackColor;
		TabFilters.BackColor = base.BackColor;
		// Registers the form in App.TranslateForms and applies the current labels now.
		App.TranslateForms.Add(this);
		TranslateForm();
	}

	private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
	{
		Session.Cfg.PhoneFormat = PhoneFormat.Text;
		// Session.Cfg.PhoneFormat is updated even before Load finishes, but the preview is only
		// rebuilt once SdhInit is true.
		if (SdhInit)
		{
			SetFilterPhoneInitial();
		}
	}

	private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
	{
		SetCfg(Session.Cfg);
		SdhInit = true;
		SetFilterPhoneInitial();
	}

	private void BtnReset_Click(object sender, EventArgs e)
	{
		// A new AppSettings supplies the default values, and they reach Session.Cfg only if OK is
		// clicked afterwards.
		AppSettings cfg = new AppSettings();
		SetCfg(cfg);
	}

	private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
	{
		Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		// Records how far the save got (0, 2 or 3) so the logged error shows which stage threw.
		int step = 0;
		try
		{
			Session.Cfg.PhoneFormat = PhoneFormat.Text;
			Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
			step = 2;
			// Each interval box whose text equals one fixed value is given a replacement value
			// before Convert.ToInt32 runs below.
			if (IntervalListMin.Text == Module1.SERT("㖢", 1067464082))
			{
				IntervalListMin.Text = Module1.SERT("ຆ", 1607143095);
			}
			if (IntervalListMax.Text == Module1.SERT("㤙", 557136169))
			{
				IntervalListMax.Text = Module1.SERT("⬟", 1475226410);
			}
			if (IntervalNextPageMin.Text == Module1.SERT("咝", 1348818093))
			{
				IntervalNextPageMin.Text = Module1.SERT("큑", 1972883552);
			}
			if (IntervalNextPageMax.Text == Module1.SERT("秇", 661944823))
			{
				IntervalNextPageMax.Text = Module1.SERT("걼", 1310633033);
			}
			if (IntervalDetailMin.Text == Module1.SERT("䆌", 478364092))
			{
				IntervalDetailMin.Text = Module1.SERT("\uE263", 877322834);
			}
			if (IntervalDetailMax.Text == Module1.SERT("鱀", 1956879472))
			{
				IntervalDetailMax.Text = Module1.SERT("颟", 337680554);
			}
			// Drops a single trailing separator character from the URL list, and only one
			// character per click.
			if (StringHelper.Right(FilterUrls.Text, 1) == Module1.SERT("\uED50", 366931244))
			{
				FilterUrls.Text = StringHelper.Left(FilterUrls.Text, FilterUrls.Text.Length - 1);
			}
			step = 3;
			Session.Cfg.Username = Username.Text;
			// Stored encrypted with the same key argument that SetCfg passes to DecryptRSA, so the
			// two calls must stay matched.
			Session.Cfg.Password = Password.Text.EncryptRSA(Module1.SERT("ᎯᎺᎬᎽᎏᏯᏭᎺᏬ᎒Ꮇᎈ᎗᎕ᏯᎊᎭᎷᎃ᎕", 1646138331));
			Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
			// A non-numeric box makes Convert.ToInt32 throw, and the catch only logs it. Fields
			// already assigned keep their new values, while the later fields and LastUpdate are
			// not written.
			Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
			Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
			Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
			Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
			Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
			Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
			Session.Cfg.FilterUrls = FilterUrls.Text;
			// Stamped only after every field converted without error.
			Session.LastUpdate = DateTime.Now;
		}
		catch (Exception ex)
		{
			App.Debug(string.Format(Module1.SERT("ޥޗހޓߖޅޓނނޟޘޑߖޅނޓކߖލ߆ދߖߌߖލ߇ދ", 1011222518), step, ex.Message), Module1.SERT("쑌쑫쑣쑪", 1581499397));
		}
	}

	private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
	{
		if (SdhInit)
		{
			SetFilterPhoneInitial();
		}
	}

	public void SetCfg(AppSettings cfg)
	{
		Username.Text = cfg.Username;
		// Cleared first, so an empty stored password leaves the box blank instead of keeping the
		// previous text.
		Password.Text = "";
		FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
		// The combo is matched on its exact item text, which sets SelectedIndex and can raise
		// PhoneFormat_SelectedIndexChanged.
		PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
		if (!string.IsNullOrEmpty(cfg.Password))
		{
			Password.Text = cfg.Password.DecryptRSA(Module1.SERT("ᎯᎺᎬᎽᎏᏯᏭᎺᏬ᎒Ꮇᎈ᎗᎕ᏯᎊᎭᎷᎃ᎕", 1646138331));
		}
		IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
		IntervalListMin.Text = cfg.IntervalListMin.ToString();
		IntervalListMax.Text = cfg.IntervalListMax.ToString();
		IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
		IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
		IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
		IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
		FilterUrls.Text = cfg.FilterUrls;
	}

	public void TranslateForm()
	{
		ButtonLabels current = BaseConfig<ButtonLabels>.Current;
		Text = current.Options;
		TabOptions.Text = current.Options;
		TabFilters.Text = current.Filters;
		LblLogin.Text = current.Login;
		LblUsername.Text = current.Username;
		LblPassword.Text = current.Password;
		LblOptions.Text = current.Options;
		IsSaveOnlyHasPhone.Text = current.IsSaveOnlyHasPhone;
		LblInterval.Text = current.Interval;
		LblIntervalList.Text = current.GetList;
		LblIntervalNextPage.Text = current.NextPage;
		LblIntervalDetail.Text = current.GetDetail;
		LblSecond1.Text = current.Seconds;
		LblSecond2.Text = current.Seconds;
		LblSecond3.Text = current.Seconds;
		LblFilterUrls.Text = current.FilterBlockedUrls;
		BtnReset.Text = current.ResetDefault;
	}

	public void SetFilterPhoneInitial()
	{
		string info = Module1.SERT("⤠⤽⤹⤳⥳⥳", 1988897035);
		try
		{
			// Assigning the cleaned text can raise TextChanged, which re-enters this method once
			// SdhInit is true.
			FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace(Module1.SERT("軲", 1693552341), "");
			Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
			if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
			{
				// The prefix is the part of the format text between two marker characters and is
				// used in front of every initial.
				string prefix = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("遅", 756387949), Module1.SERT("蟡", 992774088));
				if (!string.IsNullOrEmpty(FilterPhoneInitial.Text))
				{
					// For example, two initials joined by the separator give two entries, each
					// being prefix, initial and the fixed suffix, and these are joined into one
					// line.
					string[] initials = Extensions.Split(FilterPhoneInitial.Text, Module1.SERT("欃", 639265592), StringSplitOptions.None);
					List<string> list = new List<string>();
					foreach (string initial in initials)
					{
						list.Add(string.Concat(prefix, initial, Module1.SERT("龈龈", 1002020848)));
					}
					info = string.Join(Module1.SERT("\uF176\uF17A", 1135866202), list);
				}
			}
		}
		catch (Exception ex)
		{
			// On any error the preview keeps the default text assigned above.
			App.Debug(Module1.SERT("", 737667098) + ex.Message, Module1.SERT("ᆘᆯᆯᆲᆯ", 1321341405));
		}
		// The PhoneInitial label is appended after the preview whether or not it was built.
		FilterPhoneInitialInfo.Text = info + Module1.SERT("沬沢", 1310878850) + BaseConfig<ButtonLabels>.Current.PhoneInitial;
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer container only for an explicit dispose, then lets the base form
		// release the rest.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
}
