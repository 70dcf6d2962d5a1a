using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using AbelCam;
using Xunit;

namespace K8055Plugin.Tests
{
	/// <summary>
	/// Drives KMain as AbelCam does, against the stand-in driver with
	/// cards 0 and 2 present; Start enables card 0 by its settings.
	/// </summary>
	public abstract class PluginTest : IDisposable
	{
		/// <summary>
		/// A fresh folder for each test. It only exists once something writes to it.
		/// </summary>
		protected readonly string configpath =
			Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
		protected readonly string dllpath = AppDomain.CurrentDomain.BaseDirectory;
		/// <summary>
		/// A new KMain for each test, but g_Cards is static and shared.
		/// </summary>
		protected readonly IWebPlugin plugin = new KMain();

		protected PluginTest()
		{
			// Environment variables are process-wide, so each test resets what earlier tests
			// changed.
			Environment.SetEnvironmentVariable( "K8055_CARDS", "0,2" );
			Environment.SetEnvironmentVariable( "K8055_INPUTS", null );
		}

		public virtual void Dispose()
		{
			// Stopped first, so the plugin no longer uses the folder when it is deleted.
			plugin.stopPlugin();
			Environment.SetEnvironmentVariable( "K8055_INPUTS", null );
			if( Directory.Exists( configpath ) )
			{
				Directory.Delete( configpath, true );
			}
		}

		protected void Start( int do1OffDelay = 0 )
		{
			K8055Config config = new K8055Config();
			config.Enabled = true;
			config.DO1OffDelay = do1OffDelay;
			// The settings must exist before startPlugin reads them.
			KUtil.saveConfig( 0, config, configpath );
			Assert.Equal( 0, plugin.startPlugin( configpath, dllpath ) );
		}

		protected void WriteInputs( string lines )
		{
			string inputs = Path.Combine( configpath, "inputs.txt" );
			Directory.CreateDirectory( configpath );
			File.WriteAllText( inputs, lines );
			// Set last, so the path only points at a file that has already been written.
			Environment.SetEnvironmentVariable( "K8055_INPUTS", inputs );
		}

		/// <summary>
		/// Pumps the window messages (the dialog's refresh timer) until
		/// done is true, for 5 seconds at the most.
		/// </summary>
		protected static void WaitUntil( Func<bool> done )
		{
			Stopwatch watch = Stopwatch.StartNew();
			while( !done() && watch.ElapsedMilliseconds < 5000 )
			{
				Application.DoEvents();
				Thread.Sleep( 20 );
			}
			// Fails the test on timeout instead of going on quietly.
			Assert.True( done() );
		}

		protected static KInterop.CardStatus Read( int cardAddr )
		{
			KInterop.CardStatus status;
			// Fails unless the card is open.
			Assert.Equal( HR.K_OK, KInterop.K8055ReadCard( cardAddr, out status ) );
			return status;
		}
	}
}
