/*
 * Tests KMain through IWebPlugin against cards 0 and 2, with card 0 enabled by Start. The assembly
 * attribute turns off parallel runs because the tests share process-wide environment variables and
 * the static g_Cards.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using AbelCam;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace K8055Plugin.Tests
{
	public class KMainTests : PluginTest
	{
		[Fact]
		public void StartOpensTheCardsWhoseSettingsSayEnabled()
		{
			Start();

			KInterop.CardStatus status;
			Assert.Equal( HR.K_OK, KInterop.K8055ReadCard( 0, out status ) );
			// Card 2 is present but stays closed because its settings were never saved as enabled.
			Assert.Equal( HR.K_NOT_OPEN, KInterop.K8055ReadCard( 2, out status ) );
			Assert.NotNull( KMain.g_Cards[2] );
			Assert.Null( KMain.g_Cards[1] );
		}

		[Fact]
		public void RegistersOneHtmlPathThenNone()
		{
			string path = null;
			int type = -1;

			plugin.getPluginURL( ref path, ref type );
			Assert.Equal( "/K8055", path );
			Assert.Equal( (int)WebPluginType.Html, type );
			plugin.getPluginURL( ref path, ref type );
			// This None is what ends the host's registration loop.
			Assert.Equal( (int)WebPluginType.None, type );
			Assert.Contains( "K8055", plugin.getPluginDescription() );
		}

		[Fact]
		public void StatusPageShowsEachCardsState()
		{
			Start();

			string[] cards = Array.FindAll(
				plugin.getHtml( new[] { "/K8055" } ).Split( '\n' ),
				line => line.Contains( "Card " ) );
			// Addresses 0 to 3 each get a line. Only the enabled card links to the control page.
			Assert.Equal( 4, cards.Length );
			Assert.Contains( "<a href='/K8055/abel_control.html?c=0'>Card 0: </a>", cards[0] );
			Assert.Contains( "&nbsp;Enabled&nbsp;", cards[0] );
			Assert.Contains( "Card 1: <span style='background-color: #ffaaaa'>&nbsp;Not Installed", cards[1] );
			Assert.Contains( "&nbsp;Installed&nbsp;", cards[2] );
			Assert.Contains( "&nbsp;Not Enabled&nbsp;", cards[2] );
			Assert.DoesNotContain( "<a href", cards[2] );
			Assert.Contains( "Not Installed", cards[3] );
		}

		[Fact]
		public void CommandsSetOutputsAndResetCounters()
		{
			Start();
			WriteInputs( "0 1 0 0 0 0 10 20" );
			// The counter starts at 1 so the reset below can be observed.
			Assert.Equal( 1, Read( 0 ).CTR[0] );

			Assert.Contains( "<b>Set DO3 on Card 0 to 1.</b>",
				plugin.getHtml( new[] { "/K8055", "card=0", "do=3", "val=1" } ) );
			// The undecoded "%20" before the value is accepted, and AO2 reads back as 200.
			Assert.Contains( "<b>Set AO2 on Card 0 to 200.</b>",
				plugin.getHtml( new[] { "/K8055", "card=0", "ao=2", "val=%20200" } ) );
			// Upper-case names and any parameter order are accepted. DO3 lands in DO[2] because
			// command numbers are 1-based.
			Assert.Contains( "<b>Reset Counter1 on Card 0.</b>",
				plugin.getHtml( new[] { "/K8055", "CR=1", "card=0" } ) );

			KInterop.CardStatus status = Read( 0 );
			Assert.Equal( 1, status.DO[2] );
			Assert.Equal( 200, status.AO[1] );
			Assert.Equal( 0, status.CTR[0] );
		}

		/// <summary>
		/// Each row gives the expected message, then the query. Examples: "do" without "=" is a
		/// syntax error, DO 9, AO 0 and counter 3 are out of range, and AO 256 or DO value 2 are
		/// rejected.
		/// </summary>
		[Theory]
		[InlineData( "Syntax error in parameters.", "card=0", "do", "val=1" )]
		[InlineData( "Card address missing or out of range.", "do=1", "val=1" )]
		[InlineData( "Card does not exist.", "card=1", "do=1", "val=1" )]
		[InlineData( "Card is not enabled.", "card=2", "do=1", "val=1" )]
		[InlineData( "DO number missing or out of range.", "card=0", "do=9", "val=1" )]
		[InlineData( "Value missing or out of range.", "card=0", "do=1", "val=2" )]
		[InlineData( "AO number missing or out of range.", "card=0", "ao=0", "val=1" )]
		[InlineData( "Value missing or out of range.", "card=0", "ao=1", "val=256" )]
		[InlineData( "Counter number missing or out of range.", "card=0", "cr=3" )]
		[InlineData( "Function missing or invalid.", "card=0", "dx=1", "val=1" )]
		public void BadCommandAnswersTheFailPage( string message, params string[] query )
		{
			Start();

			string[] parameters = new string[query.Length + 1];
			parameters[0] = "/K8055";
			query.CopyTo( parameters, 1 );
			string html = plugin.getHtml( parameters );

			Assert.Contains( " - Error</title>", html );
			Assert.Contains( "<b>" + message + "</b>", html );
			// Card 0's outputs stay all zero, so a rejected command changes nothing.
			Assert.Equal( new int[8], Read( 0 ).DO );
			Assert.Equal( new int[2], Read( 0 ).AO );
		}

		private static string Row( string html, int cardAddr )
		{
			// Single fails unless exactly one line starts that card's row. The lazy pattern takes
			// each cell on the line separately.
			string row = html.Split( '\n' ).Single(
				line => line.StartsWith( "<tr><th>Card " + cardAddr + "</th>" ) );
			return string.Join( " ", Regex.Matches( row, "<td>(.*?)</td>" )
				.Cast<Match>().Select( cell => cell.Groups[1].Value ) );
		}

		[Fact]
		public void ControlPagePerformsTheCommandAndShowsLiveValues()
		{
			Start();
			WriteInputs( "0 0 1 0 0 1 77 88" );

			string html = plugin.getHtml(
				new[] { "/K8055/abel_control.html", "card=0", "do=2", "val=1" } );

			Assert.Equal( "0 1 0 0 0 0 0 0 0 1 0 0 1 0 0 77 88 0 1", Row( html, 0 ) );
			// Card 1 is missing and card 2 is not enabled, yet both show the same asterisk
			// placeholders.
			Assert.Equal( "* * * * * * * * * * * * * *** *** *** *** *** ***", Row( html, 1 ) );
			Assert.Equal( Row( html, 1 ), Row( html, 2 ) );
			Assert.DoesNotContain( "<!--#", html );
		}

		[Theory]
		[InlineData( "/K8055/nothing.html" )]
		[InlineData( "/K8055/../K8055Plugin.dll" )]
		public void PageOutsideThePluginFolderIsNotFound( string path )
		{
			Start();

			Assert.Contains( "404 - Requested Page Does Not Exist",
				plugin.getHtml( new[] { path } ) );
		}

		[Fact]
		public void DigitalOutputTurnsOffAfterItsDelay()
		{
			Start( 1 );

			plugin.getHtml( new[] { "/K8055", "card=0", "do=1", "val=1" } );
			Assert.Equal( 1, Read( 0 ).DO[0] );
			Stopwatch watch = Stopwatch.StartNew();
			WaitUntil( () => Read( 0 ).DO[0] == 0 );
			// A delay of 1 must switch DO1 off after about a second. The upper bound is
			// WaitUntil's own 5-second limit.
			Assert.InRange( watch.ElapsedMilliseconds, 800, 5000 );
		}

		[Fact]
		public void StopSetsOutputsToZeroAndClosesTheCards()
		{
			Start();
			plugin.getHtml( new[] { "/K8055", "card=0", "do=3", "val=1" } );

			plugin.stopPlugin();

			Assert.Equal( HR.K_OK, KInterop.K8055OpenCard( 0 ) );
			Assert.Equal( new int[8], Read( 0 ).DO );
			// The test opened this card itself, so it closes it again for the next test.
			KInterop.K8055CloseCard( 0 );
		}
	}
}
