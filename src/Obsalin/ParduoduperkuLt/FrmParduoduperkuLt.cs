/*
 * Crawls listing pages, opens each ad's page, pulls a title and a phone number from it, and adds
 * the ads that pass the session's filters to a grid with a running count. Start blocks for a whole
 * pass. It follows next-page links with random pauses and touches controls only through Ui.
 * Disposing the form sets Stopped, which ends any pending pause and so ends the pass.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Obsalin.ParduoduperkuLt;

public class FrmParduoduperkuLt : Form
{
	private readonly AppSession Session = new AppSession();

	private readonly TextBox Address = new TextBox { Width = 400 };

	private readonly DataGridView Ads = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };

	private readonly Label LblCount = new Label { Text = "0", AutoSize = true };

	/// <summary>
	/// Never reset, so once the form is disposed every later Wait returns false at once.
	/// </summary>
	private readonly ManualResetEvent Stopped = new ManualResetEvent(false);

	private readonly Random Random = new Random();

	private int Count;

	public FrmParduoduperkuLt(Account account, object frmMenu)
	{
		var options = new Button { Text = BaseConfig<ButtonLabels>.Current.Options, AutoSize = true };
		// The dialog edits this form's own session, so settings saved there are what the next
		// Start reads.
		options.Click += (s, e) => new FrmIndonetworkCoIdSetting(this.Session).ShowDialog(this);
		var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
		bar.Controls.AddRange(new Control[] { this.Address, options, this.LblCount });
		this.Ads.Columns.Add("Name", "Name");
		this.Ads.Columns.Add("Phone", "Phone");
		this.Ads.Columns.Add("Address", "Address");
		this.Controls.AddRange(new Control[] { this.Ads, bar });
		this.Disposed += (s, e) => this.Stopped.Set();
	}

	public void Start()
	{
		try
		{
			AppSettings cfg = this.Session.Cfg;
			using var client = new WebClient { Encoding = Encoding.UTF8 };
			if (!string.IsNullOrEmpty(cfg.Username))
			{
				client.Credentials = new NetworkCredential(cfg.Username, cfg.Password.DecryptRSA(Module1.SERT("ᎯᎺᎬᎽᎏᏯᏭᎺᏬ᎒Ꮇᎈ᎗᎕ᏯᎊᎭᎷᎃ᎕", 1646138331)));
			}
			// Each nonblank line is a substring, and an ad whose absolute address contains any of
			// them is skipped.
			string[] blocked = cfg.FilterUrls.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			string[] prefixes = null;
			if (!string.IsNullOrEmpty(cfg.FilterPhoneInitial))
			{
				string prefix = StringHelper.GetBetween(cfg.PhoneFormat, Module1.SERT("遅", 756387949), Module1.SERT("蟡", 992774088));
				// Each initial gets the part of PhoneFormat between two markers put in front of
				// it. If prefixes stays null, this filter is off.
				prefixes = Extensions.Split(cfg.FilterPhoneInitial, Module1.SERT("欃", 639265592), StringSplitOptions.None).Select(initial => prefix + initial).ToArray();
			}
			Uri url = null;
			this.Ui(() => url = new Uri(this.Address.Text));
			if (!this.Wait(cfg.IntervalListMin, cfg.IntervalListMax))
			{
				return;
			}
			while (true)
			{
				string html = client.DownloadString(url);
				foreach (Match link in Regex.Matches(html, "<a class=\"ad\" href=\"([^\"]+)\""))
				{
					var ad = new Uri(url, link.Groups[1].Value);
					if (blocked.Any(ad.AbsoluteUri.Contains))
					{
						continue;
					}
					if (!this.Wait(cfg.IntervalDetailMin, cfg.IntervalDetailMax))
					{
						return;
					}
					string detail = client.DownloadString(ad);
					string name = StringHelper.GetBetween(detail, "<h1>", "</h1>");
					string phone = StringHelper.GetBetween(detail, "href=\"tel:", "\"");
					// Only used for the prefix test: "698-765-43" becomes "69876543", while the
					// grid keeps the raw phone.
					string digits = phone.Replace(" ", "").Replace("-", "");
					if ((cfg.IsSaveOnlyHasPhone && phone == "") || (prefixes != null && !prefixes.Any(digits.StartsWith)))
					{
						continue;
					}
					this.Ui(() =>
					{
						this.Ads.Rows.Add(name, phone, ad.AbsoluteUri);
						this.LblCount.Text = (++this.Count).ToString();
					});
				}
				string next = StringHelper.GetBetween(html, "<a class=\"next\" href=\"", "\"");
				if (next == "" || !this.Wait(cfg.IntervalNextPageMin, cfg.IntervalNextPageMax))
				{
					return;
				}
				url = new Uri(url, next);
			}
		}
		catch (Exception ex)
		{
			// Any failure ends the pass, and rows already added stay in the grid.
			App.Debug(ex.Message, Module1.SERT("ᆘᆯᆯᆲᆯ", 1321341405));
		}
	}

	public void ResetCount()
	{
		this.Ui(() => this.LblCount.Text = (this.Count = 0).ToString());
	}

	private bool Wait(int min, int max)
	{
		// The upper bound of Next is exclusive, hence max + 1: with min 2 and max 5 the wait is 2,
		// 3, 4 or 5 whole seconds. WaitOne is true only when Stopped is set.
		return !this.Stopped.WaitOne(this.Random.Next(min, max + 1) * 1000);
	}

	private void Ui(Action action)
	{
		if (this.InvokeRequired)
		{
			this.Invoke(action);
		}
		else
		{
			action();
		}
	}
}
