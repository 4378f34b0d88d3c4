// Stand-in for the host program's types that it hands to the plug-in: only the members Obsalin calls.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin;

/// <summary>
/// Host-side types the plug-in calls into. A frame form embeds the plug-in's form as a filling
/// child. Alongside it are console debug logging, per-type singleton settings with English
/// captions, substring and split helpers, and RSA encryption keyed by a key-container name.
/// </summary>
public interface IPlugin2
{
	string Name();

	FrmTemplate PluginForm();

	Task Start();

	void Stop();

	void ResetCount();
}

public class Account
{
	public string Code { get; set; }

	public string Id { get; set; }
}

public class FrmTemplate : Form
{
	public FrmTemplate(Account account, object frmMenu, Form plugin)
	{
		Text = account.Code;
		plugin.TopLevel = false;
		plugin.Dock = DockStyle.Fill;
		Controls.Add(plugin);
		plugin.Show();
	}
}

public static class App
{
	public static readonly List<Form> TranslateForms = new List<Form>();

	public static void Debug(string text, string category)
	{
		Console.WriteLine(category + ": " + text);
	}
}

public class BaseConfig<T> where T : new()
{
	public static T Current { get; } = new T();
}

public class ButtonLabels : BaseConfig<ButtonLabels>
{
	public string Options = "Options", Filters = "Filters", Login = "Login", Username = "Username", Password = "Password",
		IsSaveOnlyHasPhone = "Save only ads with a phone", Interval = "Interval", GetList = "Get list", NextPage = "Next page",
		GetDetail = "Get detail", Seconds = "seconds", FilterBlockedUrls = "Blocked addresses, one a line",
		ResetDefault = "Reset to default", PhoneInitial = "phone initials";
}

public static class StringHelper
{
	public static string Left(string text, int n)
	{
		return text.Length <= n ? text : text.Substring(0, n);
	}

	public static string Right(string text, int n)
	{
		return text.Length <= n ? text : text.Substring(text.Length - n);
	}

	public static string GetBetween(string text, string start, string end)
	{
		int from = text.IndexOf(start, StringComparison.Ordinal);
		int to = from < 0 ? -1 : text.IndexOf(end, from + start.Length, StringComparison.Ordinal);
		return to < 0 ? "" : text.Substring(from + start.Length, to - from - start.Length);
	}
}

public static class Extensions
{
	public static string[] Split(this string text, string separator, StringSplitOptions options)
	{
		return text.Split(new[] { separator }, options);
	}

	public static string EncryptRSA(this string text, string key)
	{
		using var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
		return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
	}

	public static string DecryptRSA(this string text, string key)
	{
		using var rsa = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = key });
		return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), false));
	}
}
