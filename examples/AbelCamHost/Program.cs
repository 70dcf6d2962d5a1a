/*
 * Hosts the KMain web plugin as a small program. Main starts the plugin, collects the URL paths it
 * registers, and answers requests for them on a background HttpListener thread, while a window
 * stays open. Serve hands each request to getHtml or getText by prefix match. HostForm's close
 * handler stops the plugin, and only once mayStopPlugin allows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AbelCam;

namespace AbelCamHost
{
	/// <summary>
	/// Example host: does AbelCam's part for the K8055 plugin. It starts the
	/// plugin, serves its pages on http://127.0.0.1:port/ and opens its
	/// configuration dialog from a small main window.
	/// </summary>
	public static class Program
	{
		[STAThread]
		public static int Main( string[] args )
		{
			// The exit code is 2 for a usage error, 1 when startPlugin returns non-zero and 0
			// after a normal close.
			if( args.Length < 1 )
			{
				Console.Error.WriteLine( "usage: AbelCamHost.exe <configpath> [port]" );
				return 2;
			}
			string configpath = Path.GetFullPath( args[0] );
			// A non-numeric port makes Convert.ToInt32 throw before the plugin is created.
			int port = ( args.Length > 1 ) ? Convert.ToInt32( args[1] ) : 8055;
			string dllpath =
				Path.GetDirectoryName( typeof( K8055Plugin.KMain ).Assembly.Location );

			IWebPlugin plugin = new K8055Plugin.KMain();
			if( plugin.requiresLicense() )
			{
				plugin.haveLicense( false, "" );
			}
			int retValue = plugin.startPlugin( configpath, dllpath );
			if( retValue != 0 )
			{
				Console.Error.WriteLine( plugin.getPluginName() + " did not start: " + retValue );
				return 1;
			}

			// Each getPluginURL call yields one path, and the type None ends the list. path and
			// type are reset every round because they come back by ref. A repeated path overwrites
			// its earlier type.
			Dictionary<string, int> paths = new Dictionary<string, int>();
			while( true )
			{
				string path = "";
				int type = (int)WebPluginType.None;
				plugin.getPluginURL( ref path, ref type );
				if( type == (int)WebPluginType.None )
				{
					break;
				}
				paths[path] = type;
			}

			HttpListener listener = new HttpListener();
			listener.Prefixes.Add( "http://127.0.0.1:" + port + "/" );
			listener.Start();
			Thread server = new Thread( () => Serve( listener, plugin, paths ) );
			server.IsBackground = true;
			server.Start();
			Console.WriteLine( "Serving http://127.0.0.1:" + port + "/K8055" );

			// Blocks until HostForm closes. Closing the listener afterwards makes the waiting
			// GetContext throw, so Serve returns.
			Application.Run( new HostForm( plugin, configpath, dllpath ) );
			listener.Close();
			return 0;
		}

		private static void Serve( HttpListener listener,
								   IWebPlugin plugin,
								   Dictionary<string, int> paths )
		{
			while( true )
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch( Exception )
				{
					return;
				}

				try
				{
					string html = null;
					string urlpath = context.Request.Url.AbsolutePath;
					string rawUrl = context.Request.RawUrl;
					// The query is cut from RawUrl undecoded, so the plugin sees "val=%20200" as
					// typed, and empty parts from "&&" are dropped.
					int queryloc = rawUrl.IndexOf( '?' );
					List<string> parameters = new List<string>();
					// The first entry is always the path, so the registered prefix "/K8055" also
					// routes "/K8055/abel_control.html", and the plugin tells pages apart by it.
					parameters.Add( urlpath );
					if( queryloc > -1 )
					{
						parameters.AddRange( rawUrl.Substring( queryloc + 1 ).Split(
							new[] { '&' }, StringSplitOptions.RemoveEmptyEntries ) );
					}

					// Every matching prefix calls the plugin, and html keeps the last result.
					// Types other than Html and Text leave it null, which gives a 404.
					foreach( KeyValuePair<string, int> path in paths )
					{
						if( urlpath.StartsWith( path.Key ) )
						{
							if( path.Value == (int)WebPluginType.Html )
							{
								html = plugin.getHtml( parameters.ToArray() );
							}
							else if( path.Value == (int)WebPluginType.Text )
							{
								html = plugin.getText( parameters.ToArray() );
							}
						}
					}

					if( html == null )
					{
						context.Response.StatusCode = 404;
						html = "404 - Not Found";
					}
					byte[] body = Encoding.UTF8.GetBytes( html );
					context.Response.ContentType = "text/html; charset=utf-8";
					context.Response.ContentLength64 = body.Length;
					context.Response.OutputStream.Write( body, 0, body.Length );
					context.Response.Close();
				}
				catch( Exception )
				{
					// The browser went away, or the plugin failed on this request: drop it, serve the next.
					context.Response.Abort();
				}
			}
		}
	}

	public class HostForm : Form
	{
		private IWebPlugin plugin;

		public HostForm( IWebPlugin plugin, string configpath, string dllpath )
		{
			this.plugin = plugin;
			this.Text = "AbelCam Host - " + plugin.getPluginName();
			this.ClientSize = new Size( 384, 120 );

			Label info = new Label();
			info.Text = plugin.getPluginName() + Environment.NewLine +
				plugin.getPluginDescription();
			info.Location = new Point( 12, 12 );
			info.Size = new Size( 360, 60 );

			Button configure = new Button();
			configure.Text = "Configure";
			configure.AutoSize = true;
			configure.Location = new Point( 12, 80 );
			configure.Click += delegate { plugin.configurePlugin( configpath, dllpath ); };

			this.Controls.Add( info );
			this.Controls.Add( configure );
			this.FormClosing += new FormClosingEventHandler( HostForm_FormClosing );
		}

		/// <summary>
		/// Cancelling keeps Application.Run, and so the server, going. The tests show mayStopPlugin
		/// is false while the configuration dialog is open.
		/// </summary>
		private void HostForm_FormClosing( object sender, FormClosingEventArgs e )
		{
			if( !plugin.mayStopPlugin() )
			{
				e.Cancel = true;
				return;
			}
			plugin.stopPlugin();
		}
	}
}
