/*
 * Drives the configuration dialog that configurePlugin leaves open, through its named controls.
 * Each check reads the card's state back through KInterop or KMain.g_Cards. K8055_CARDS sets which
 * cards are present before the plugin starts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace K8055Plugin.Tests
{
	/// <summary>
	/// Opens the configuration dialog through KMain.configurePlugin
	/// and presses its controls as a user would.
	/// </summary>
	public class KConfigFormTests : PluginTest
	{
		private Form form;

		public override void Dispose()
		{
			if( form != null )
			{
				form.Close();
			}
			base.Dispose();
		}

		private void OpenDialog()
		{
			Assert.Equal( 0, plugin.startPlugin( configpath, dllpath ) );
			plugin.configurePlugin( configpath, dllpath );
			// Single fails the test unless exactly one KConfigForm is open. DoEvents lets it
			// finish showing before controls are read.
			form = Application.OpenForms.OfType<KConfigForm>().Single();
			Application.DoEvents();
		}

		/// <summary>
		/// Searches nested containers too. A missing or duplicate name, or the wrong control type,
		/// throws.
		/// </summary>
		private T Find<T>( string name ) where T : Control
		{
			return (T)form.Controls.Find( name, true ).Single();
		}

		private void Click( string name )
		{
			// PerformClick raises Click only on a button that can be selected, so a disabled one
			// does nothing.
			Find<Button>( name ).PerformClick();
		}

		[Fact]
		public void DialogDrivesTheCardAndSavesItsSettings()
		{
			Environment.SetEnvironmentVariable( "K8055_CARDS", "0" );
			OpenDialog();
			Assert.Equal( "Card Addr. 0", Find<ListBox>( "listBox1" ).SelectedItem );

			Find<CheckBox>( "chkEnableCard" ).Checked = true;
			Assert.True( Find<Button>( "bttnTestDO2" ).Enabled );
			Click( "bttnTestDO2" );
			Assert.Equal( 1, Read( 0 ).DO[1] );
			Click( "bttnTestDO2" );
			Assert.Equal( 0, Read( 0 ).DO[1] );
			Find<NumericUpDown>( "nudAO2" ).Value = 100;
			Click( "bttnTestAO2" );
			Assert.Equal( 100, Read( 0 ).AO[1] );
			Find<NumericUpDown>( "nudDO3" ).Value = 5;
			// The new delay reaches g_Cards[0] as soon as the value changes, without Save.
			Assert.Equal( 5, KMain.g_Cards[0].DO3OffDelay );

			WriteInputs( "0 1 0 0 0 1 33 44" );
			// The labels change only when the dialog's timer runs, so WaitUntil keeps pumping
			// messages.
			WaitUntil( () => Find<Label>( "valAI2" ).Text == "44" &&
				Find<Label>( "valCtr1" ).Text == "1" );
			Click( "bttnClearCtr1" );
			Assert.Equal( "0", Find<Label>( "valCtr1" ).Text );
			Assert.Equal( 0, Read( 0 ).CTR[0] );

			Click( "bttnSave" );
			Find<CheckBox>( "chkEnableCard" ).Checked = false;
			KInterop.CardStatus status;
			Assert.Equal( HR.K_NOT_OPEN, KInterop.K8055ReadCard( 0, out status ) );
			Assert.False( Find<Button>( "bttnTestDO2" ).Enabled );

			Assert.False( plugin.mayStopPlugin() );
			Click( "bttnOK" );
			Assert.True( plugin.mayStopPlugin() );

			plugin.stopPlugin();
			Assert.Equal( 0, plugin.startPlugin( configpath, dllpath ) );
			// The restart reads what Save wrote: Enabled is still true although the box was
			// unchecked after Save.
			Assert.True( KMain.g_Cards[0].Enabled );
			Assert.Equal( 5, KMain.g_Cards[0].DO3OffDelay );
		}

		[Fact]
		public void DialogWithoutCardsDisablesItsControls()
		{
			Environment.SetEnvironmentVariable( "K8055_CARDS", "none" );
			OpenDialog();

			Assert.Equal( "No Cards Found", Find<ListBox>( "listBox1" ).Items[0] );
			Assert.False( Find<ListBox>( "listBox1" ).Enabled );
			Assert.False( Find<CheckBox>( "chkEnableCard" ).Enabled );
			Assert.False( Find<Button>( "bttnSave" ).Enabled );
		}
	}
}
