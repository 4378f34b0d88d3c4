/*
 * xUnit tests that reach private fields by reflection to drive the plug-in and its settings
 * dialog. Plugin points the address box at a local HTML page under stubs/site, and NoWait zeroes
 * all six interval bounds so no pass pauses. The tests check which ads each filter keeps and that
 * a pass ends on stop or on error. They also check that the dialog saves, encrypts, reloads and
 * resets settings, and rejects bad numbers.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;

namespace Obsalin.Tests;

public class ObsalinTests
{
	/// <summary>
	/// Each name is both a dialog text box field and an AppSettings property.
	/// </summary>
	private static readonly string[] Intervals = { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };

	private static T Get<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	private static AppSettings NoWait()
	{
		return new AppSettings { IntervalListMin = 0, IntervalListMax = 0, IntervalNextPageMin = 0, IntervalNextPageMax = 0, IntervalDetailMin = 0, IntervalDetailMax = 0 };
	}

	private static AppPlugin Plugin(AppSettings cfg, string page = "list1.html")
	{
		var plugin = new AppPlugin(new Account { Code = "C1", Id = "42" }, new Form());
		Get<AppSession>(plugin.FrmPlugin, "Session").Cfg = cfg;
		// Going four levels up from the test output folder reaches the repository root.
		Get<TextBox>(plugin.FrmPlugin, "Address").Text = new Uri(Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/site", page))).AbsoluteUri;
		return plugin;
	}

	private static string[] Rows(AppPlugin plugin)
	{
		// Each row reads as the name and the phone joined by a space.
		return Get<DataGridView>(plugin.FrmPlugin, "Ads").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).ToArray();
	}

	[Fact]
	public async Task StartSavesTheAdsThatPassTheFilters()
	{
		AppSettings cfg = NoWait();
		cfg.IsSaveOnlyHasPhone = true;
		cfg.FilterUrls = "spam";
		cfg.FilterPhoneInitial = "6";
		var plugin = Plugin(cfg);
		await plugin.Start();
		// Lamp's digits 870012345 fail the initial 6. Cheap watches, whose digits start with 6,
		// can only have been dropped by the spam address filter.
		Assert.Equal(new[] { "Bicycle 612 345 67", "Desk 698-765-43" }, Rows(plugin));
		var count = Get<Label>(plugin.FrmPlugin, "LblCount");
		Assert.Equal("2", count.Text);
		Assert.StartsWith("C1", plugin.Name());
		Assert.EndsWith("42", plugin.Name());
		plugin.ResetCount();
		Assert.Equal("0", count.Text);
		plugin.Stop();
		// Stop disposes the plug-in's form.
		Assert.True(plugin.FrmPlugin.IsDisposed);
	}

	[Fact]
	public async Task SaveOnlyHasPhoneAloneDropsJustTheAdWithoutPhone()
	{
		AppSettings cfg = NoWait();
		cfg.IsSaveOnlyHasPhone = true;
		var plugin = Plugin(cfg);
		await plugin.Start();
		Assert.Equal(new[] { "Bicycle 612 345 67", "Lamp 8-700-123-45", "Desk 698-765-43", "Cheap watches 611 111 11" }, Rows(plugin));
	}

	[Fact]
	public void APassEndsWhenStoppedOrOnAnError()
	{
		AppSettings cfg = NoWait();
		// A 60-second detail pause keeps the pass waiting until Stop disposes the form and sets
		// Stopped.
		cfg.IntervalDetailMin = cfg.IntervalDetailMax = 60;
		var plugin = Plugin(cfg);
		Task pass = Task.Run(plugin.Start);
		Thread.Sleep(500);
		plugin.Stop();
		Assert.True(pass.Wait(5000));
		var output = new StringWriter();
		// App.Debug writes to the console, so errors are captured here.
		Console.SetOut(output);
		plugin = Plugin(NoWait(), "missing.html");
		// The missing page makes the download throw, and the message names the file.
		plugin.Start().Wait();
		Assert.Contains("missing.html", output.ToString());
		Assert.Empty(Rows(plugin));
	}

	[Fact]
	public void DialogSavesTheSettingsAndOpensThemAgain()
	{
		var session = new AppSession();
		session.Cfg.Username = "old";
		session.Cfg.IntervalDetailMax = 9;
		var dialog = new FrmIndonetworkCoIdSetting(session);
		dialog.Show();
		Assert.Equal("old", Get<UITextBox>(dialog, "Username").Text);
		Assert.Equal("9", Get<UITextBox>(dialog, "IntervalDetailMax").Text);
		Get<UITextBox>(dialog, "Username").Text = "user";
		Get<UITextBox>(dialog, "Password").Text = "secret";
		for (int i = 0; i < Intervals.Length; i++)
		{
			Get<UITextBox>(dialog, Intervals[i]).Text = (10 + i).ToString();
		}
		var info = Get<UILabel>(dialog, "FilterPhoneInitialInfo");
		string before = info.Text;
		Get<UIComboBox>(dialog, "PhoneFormat").SelectedIndex = 1;
		Get<UITextBox>(dialog, "FilterPhoneInitial").Text = "6";
		// Changing the format and the initials rewrites the info text.
		Assert.NotEqual(before, info.Text);
		Get<Button>(dialog, "btnOK").PerformClick();
		Assert.Equal(new object[] { 10, 11, 12, 13, 14, 15 }, Intervals.Select(n => typeof(AppSettings).GetProperty(n).GetValue(session.Cfg)));
		Assert.Equal("user", session.Cfg.Username);
		// The password is stored encrypted, and the reopened dialog below decrypts it back.
		Assert.NotEqual("secret", session.Cfg.Password);
		Assert.NotEqual(default, session.LastUpdate);
		var again = new FrmIndonetworkCoIdSetting(session);
		again.Show();
		Assert.Equal("secret", Get<UITextBox>(again, "Password").Text);
		Get<UISymbolButton>(again, "BtnReset").PerformClick();
		Assert.Equal(Intervals.Select(n => typeof(AppSettings).GetProperty(n).GetValue(new AppSettings()).ToString()), Intervals.Select(n => Get<UITextBox>(again, n).Text));
	}

	[Fact]
	public void DialogReportsANonNumberAndKeepsLastUpdate()
	{
		var session = new AppSession();
		var dialog = new FrmIndonetworkCoIdSetting(session);
		dialog.Show();
		Get<UITextBox>(dialog, "IntervalNextPageMax").Text = "ten";
		var output = new StringWriter();
		Console.SetOut(output);
		Get<Button>(dialog, "btnOK").PerformClick();
		// Convert's own message for "ten" must reach the log. LastUpdate staying at its default
		// shows nothing was saved.
		Assert.Contains(Assert.Throws<FormatException>(() => Convert.ToInt32("ten")).Message, output.ToString());
		Assert.Equal(default, session.LastUpdate);
	}
}
