/*
 * The host-facing entry point, which keeps process-wide state in static fields used by the pages
 * and parsers. startPlugin finds attached cards and gives each one its saved config, and assigning
 * that config opens the cards marked enabled. getHtml sends the bare /K8055 path to the status
 * page, runs commands when parameters are present, then serves a file page or a result page.
 * stopPlugin disables every card and drops the collection.
 */
using System;
using System.IO;
using System.Drawing;


namespace K8055Plugin
{
	public class KMain : AbelCam.IWebPlugin
	{
		private string owner = "";
		private int getUrlCount = 0;
		private decimal interfaceversion = 1.0m;
		public static string configpath = null;
		public static string dllpath = null;
		private bool havelicense = false;
		private KConfigForm form = null;
		/// <summary>
		/// Shared with KPages and KParsers. It is null before startPlugin and after stopPlugin.
		/// </summary>
		public static K8055Cards g_Cards = null;

		public decimal interfaceVersion()
		{
			return interfaceversion;
		}

		public int startPlugin( string configpath, string dllpath )
		{
			KMain.configpath = configpath;
			KMain.dllpath = dllpath;

			int retValue = 0;
			try
			{
				g_Cards = new K8055Cards();
				foreach( K8055Card card in g_Cards )
				{
					// Assigning Config enables the card, which opens it, as soon as the loaded
					// config says Enabled.
					card.Config = KUtil.readConfig(
						card.Address,
						configpath );
				}
			}
			catch
			{
				retValue = -1;
			}

			return retValue;
		}

		public bool mayStopPlugin()
		{
			bool retValue = true;

			// Stopping is refused while the config form is visible, and the form is raised on top
			// so the user notices it.
			if( form != null && form.Visible )
			{
				form.TopMost = true;
				retValue = false;
			}

			return retValue;
		}

		public void stopPlugin()
		{
			try
			{
				foreach( K8055Card card in g_Cards )
				{
					card.Enabled = false;
				}
				g_Cards = null;
			}
			catch
			{ }
		}

		public void getPluginURL( ref string path, ref int type )
		{
			// The first call registers /K8055 as an HTML path. getUrlCount then stays at 1, so
			// every later call returns an empty path of type None.
			switch( getUrlCount )
			{
				case 0:
					path = @"/K8055";
					type = (int)AbelCam.WebPluginType.Html;
					getUrlCount++;
					return;
				case 1:
					path = @"";
					type = (int)AbelCam.WebPluginType.None;
					return;
			}
		}

		public void configurePlugin( string configpath, string dllpath )
		{
			KMain.configpath = configpath;
			KMain.dllpath = dllpath;
			bool formIsLoaded = false;

			try
			{
				if( form != null)
				{
					form.Show();
					form.BringToFront();
					formIsLoaded = true;
				}
			}
			catch( Exception )
			{
			}
			finally
			{
				// A new form is built when none exists or when showing the old one threw, for
				// example because it was already disposed.
				if( !formIsLoaded )
				{
					form = new KConfigForm(
						havelicense,
						owner );
					form.Show();
					form.BringToFront();
				}
			}
		}

		public bool requiresLicense()
		{
			return false;
		}

		public void haveLicense( bool havelicense, string licenseOwner )
		{
			this.havelicense = havelicense;
			this.owner = licenseOwner;
		}

		public string getText( string[] parameters )
		{
			string nl = Environment.NewLine;
			string text = "Nothing here!" + nl;
			return text;
		}

		public string getHtml( string[] parameters )
		{
			// Root Page
			if( parameters[0] == @"/K8055" &&
				parameters.Length == 1 )
			{
				return KPages.PageDefault();
			}

			bool parseFail = false;
			// At least three entries are needed before commands are parsed. For example, a path
			// plus one key=value pair does not trigger ParseAndPerform.
			bool hasParameters = (parameters.Length > 2);
			string resultMsg = "";

			if( hasParameters )
			{
				parseFail = KParsers.ParseAndPerform( parameters, out resultMsg );
			}

			if( parseFail )
			{
				return KPages.PageFail( resultMsg );
			}

			// File Pages
			string urlpath = parameters[0];
			// Searching from index 1 skips the leading slash. For example,
			// "/K8055/abel_control.html" has its next slash at 6, so "abel_control.html" is
			// served.
			int slashloc = urlpath.IndexOf( @"/", 1 );
			if( slashloc > -1 )
			{
				return KParsers.ServePageSSI(
					urlpath.Substring( slashloc + 1 ) );
			}

			// Reached for "/K8055" with a command and no page name. The command's outcome is shown
			// as a plain success page.
			if( hasParameters )
			{
				return KPages.PageOkay( resultMsg );
			}

			return KPages.Page404();
		}

		public Image getImage( string[] parameters )
		{
			return null;
		}

		public string getPluginName()
		{
			return "K8055 Web Plugin";
		}

		public string getPluginDescription()
		{
			return Properties.Resources.PluginDescription;
		}

		public string getPluginDescriptionURL()
		{
			return "http://plugins.example/AbelCam/pluginhelp.html";
		}

		public string getPluginAuthor()
		{
			return "JayDoe (aka.Jay) jaydoe@mail.example";
		}
	}
}
