// Stand-in for the host program: loads the plug-in assembly and drives it from a small menu form.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin;

/// <summary>
/// Loads the first IPlugin2 type from the plug-in assembly and opens its form beside a menu whose
/// buttons drive it.
/// </summary>
public static class Program
{
	[STAThread]
	public static void Main(string[] args)
	{
		var assembly = Assembly.LoadFrom(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Obsalin.dll"));
		var type = assembly.GetTypes().First(t => typeof(IPlugin2).IsAssignableFrom(t));
		var menu = new Form { Width = 300, Height = 80 };
		var plugin = (IPlugin2)Activator.CreateInstance(type, new Account { Code = "demo", Id = "1" }, menu);
		menu.Text = plugin.Name();
		var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill };
		foreach (var (text, action) in new (string, Action)[] { ("Start", () => Task.Run(plugin.Start)), ("Stop", plugin.Stop), ("Reset count", plugin.ResetCount) })
		{
			var button = new Button { Text = text, AutoSize = true };
			button.Click += (s, e) => action();
			buttons.Controls.Add(button);
		}
		menu.Controls.Add(buttons);
		menu.Shown += (s, e) =>
		{
			var form = plugin.PluginForm();
			form.StartPosition = FormStartPosition.Manual;
			form.SetBounds(menu.Right, menu.Top, 800, 500);
			form.Show();
		};
		Application.Run(menu);
	}
}
