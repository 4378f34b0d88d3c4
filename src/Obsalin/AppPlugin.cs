/*
 * Wraps one account as a plugin whose start, stop and count reset are forwarded to a single
 * working form, and whose host-facing form is a template wrapping that same form.
 */
using MapsterMapper;
using Newtonsoft.Json;
using Obsalin;
using Obsalin.ParduoduperkuLt;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Obsalin
{
    public class AppPlugin : IPlugin2
    {
		public readonly FrmParduoduperkuLt FrmPlugin;
		public readonly Account Account;
		public readonly FrmTemplate FrmTemplate;
		public AppPlugin(Account account, dynamic frmMenu)
        {
			this.Account = account;
			this.FrmPlugin = new FrmParduoduperkuLt(account, frmMenu);
			// Must follow the previous line, since the template receives the already built working
			// form.
			this.FrmTemplate = new FrmTemplate(account, frmMenu, this.FrmPlugin);
		}

		public string Name()
		{
            return this.Account.Code + Module1.SERT("혂", 439277103) + this.Account.Id;
        }

		public FrmTemplate PluginForm()
		{
			return this.FrmTemplate;
		}

		public async Task Start()
		{
			this.FrmPlugin.Start();
		}

		public void Stop()
		{
			this.FrmPlugin.Close();
		}

		public void ResetCount()
		{
			this.FrmPlugin.ResetCount();
		}
	}
}
