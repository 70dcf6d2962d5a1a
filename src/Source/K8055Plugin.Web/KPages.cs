/*
 * Builds the plugin's HTML responses and carries out card commands sent in request parameters.
 * KPages makes fixed pages: a status list of card addresses 0 to 3, a 404 page, and success and
 * error pages that wrap a message. KParsers.ParseAndPerform reads CARD, VAL and one
 * function=number pair, checks them against KMain.g_Cards and the card's channel ranges, then
 * calls SetDO, SetAO or ResetCtr. ServePageSSI loads a page from the plugin folder and swaps in
 * live card values for markers of the form <!--#{card}{item}{n} -->.
 */
using System;
using System.Text;
using System.IO;

namespace K8055Plugin
{
	public static class KPages
	{
		/// <summary>
		/// Returns one line per address 0 to 3. The line shows Not Installed when the address has
		/// no card, Installed with Not Enabled when the card is disabled, and Installed with
		/// Enabled when it is on. Only enabled cards get a link.
		/// </summary>
		public static string PageDefault()
		{
			K8055Card card = null;
			string html;
			int i;
			string nl = Environment.NewLine;

			html =
			  "<html>" + nl +
			  "<head>" + nl +
			  "<META http-equiv='Pragma' content='no-cache'>" + nl +
			  "<link rel='stylesheet' href='/include/style.css' type='text/css'>" + nl +
			  "</head>" + nl +
			  "<body>" + nl +
			  "<br><br>" + nl +
			  "<h2>K8055 Plugin Information</h2>" + nl;

			for( i = 0; i <= 3; i++ )
			{
				// The indexer looks cards up by address and yields null for an address with no
				// card.
				card = KMain.g_Cards[i];
				if( card != null )
				{
					if( card.Enabled )
					{
						// For example, card 2 links to /K8055/abel_control.html?c=2. Only the
						// "Card 2: " text sits inside the link.
						html +=
							"<a href='/K8055/abel_control.html?c=" + i + "'>";
					}
					html +=
						"Card " + i + ": ";
					if( card.Enabled )
					{
						html +=
							"</a>";
					}
					html +=
						"<span style='background-color: #aaffaa'>" + "&nbsp;Installed&nbsp;" + "</span>";
					if( card.Enabled )
					{
						html +=
							"<span style='background-color: #aaffaa'>" + "&nbsp;Enabled&nbsp;" + "</span>" +
							"<br>" + nl;
					}
					else
					{
						html +=
							"<span style='background-color: #ffaaaa'>" + "&nbsp;Not Enabled&nbsp;" + "</span>" +
							"<br>" + nl;
					}
				}
				else
				{
					html +=
						"Card " + i + ": <span style='background-color: #ffaaaa'>" + "&nbsp;Not Installed&nbsp;" + "</span>" +
						"<br>" + nl;
				}
			}

			html +=
				"</body>" + nl +
				"</html>" + nl;

			return html;
		}

		public static string Page404()
		{
			string nl = Environment.NewLine;

			string html =
			  "<html>" + nl +
			  "<head>" + nl +
			  "<title>K8055 Plugin - 404 Error</title>" + nl +
			  "</head>" + nl +
			  "<body>" + nl +
			  "<h2>From K8055 Plugin:</h2>" + nl +
			  "<b>404 - Requested Page Does Not Exist</b>" + nl +
			  "</body>" + nl +
			  "</html>" + nl;

			return html;
		}

		/// <summary>
		/// Inserts msg inside bold tags as given, with no change to its text.
		/// </summary>
		public static string PageOkay( string msg)
		{
			string nl = Environment.NewLine;

			string html =
			  "<html>" + nl +
			  "<head>" + nl +
			  "<title>K8055 Plugin " + " - Success</title>" + nl +
			  "</head>" + nl +
			  "<body>" + nl +
			  "<b>" + msg + "</b>" + nl +
			  "</body>" + nl +
			  "</html>" + nl;

			return html;
		}

		public static string PageFail( string msg )
		{
			string nl = Environment.NewLine;

			string html =
			  "<html>" + nl +
			  "<head>" + nl +
			  "<title>K8055 Plugin " + " - Error</title>" + nl +
			  "</head>" + nl +
			  "<body>" + nl +
			  "<b>" + msg + "</b>" + nl +
			  "</body>" + nl +
			  "</html>" + nl;


			return html;
		}
	}

	/// <summary>
	/// Turns request parameters into card commands and fills page templates with card readings.
	/// </summary>
	class KParsers
	{
		/// <summary>
		/// Parse the parameters received by an URL
		/// </summary>
		/// <param name="parameters">URL parameters</param>
		/// <param name="resultMsg">Result Message</param>
		/// <returns>False if parameters are parsed and performed okay;
		/// true otherwise.</returns>
		public static bool ParseAndPerform( string[] parameters,
											out string resultMsg )
		{
			// The -1 and "none" defaults make any value that is never supplied fail the range
			// checks below.
			int cardNr = -1;
			int value = -1;
			K8055Card card = null;
			int address = -1;
			string function = "none";
			bool retVal = false;

			resultMsg = "";

			// Parse parameters
			try
			{
				string[] tempArray;
				char[] delimiters = "=".ToCharArray();

				// Index 0 holds the URL path, so reading starts at 1. The break at i >= 3 limits
				// parsing to entries 1, 2 and 3.
				for( int i = 1; i < parameters.Length; i++ )
				{
					// Break out of the parameters 
					// we need to look at and sanitize them
					parameters[i] =
						Uri.UnescapeDataString( parameters[i] );
					parameters[i] =
						parameters[i].ToUpperInvariant();

					// Splitting at the first '=' only keeps any later '=' in the value. An entry
					// without '=' gives one element, so tempArray[1] throws and the catch reports
					// a syntax error, as does a non-numeric number.
					tempArray = parameters[i].Split( delimiters, 2 );
					tempArray[0] = tempArray[0].Trim();
					tempArray[1] = tempArray[1].Trim();

					switch( tempArray[0] )
					{
						case "CARD":
							cardNr = Convert.ToInt32( tempArray[1] );
							break;
						case "VAL":
							value = Convert.ToInt32( tempArray[1] );
							break;
						default:
							// Any key other than CARD or VAL is taken as the function name and its
							// number as the channel. For example, "do=3" becomes function DO with
							// address 3, because the entry was upper-cased first.
							function = tempArray[0];
							address = Convert.ToInt32( tempArray[1] );
							break;
					}

					if( i >= 3 )
					{
						break;
					}
				}
			}
			catch
			{
				retVal = true;
				resultMsg = "Syntax error in parameters.";
			}

			// Try to perform requested operation
			while( retVal == false )
			{
				// The loop runs at most once and serves as a block that can be left with break.
				// retVal is set to true first so that every break reports failure, and only
				// reaching the end sets it back to false.
				retVal = true;

				// Card numbers 0 to 3 are accepted, matching the four addresses the driver scan
				// covers.
				if( cardNr >= 0 && cardNr <= 3 )
				{
					card = KMain.g_Cards[cardNr];
					if( card == null )
					{
						resultMsg = "Card does not exist.";
						break;
					}
					else
					{
						if( card.Enabled == false )
						{
							resultMsg = "Card is not enabled.";
							break;
						}
					}
				}
				else
				{
					resultMsg = "Card address missing or out of range.";
					break;
				}

				if( function == "DO" )
				{
					if( address < 1 || address > 8 )
					{
						resultMsg = "DO number missing or out of range.";
						break;
					}
					if( value < 0 || value > 1 )
					{
						resultMsg = "Value missing or out of range.";
						break;
					}
					// SetDO repeats the range checks and returns HR codes. Any result other than
					// K_OK counts as a card error.
					if( card.SetDO( address, value ) == HR.K_OK )
					{
						resultMsg = "Set DO" + address + 
							" on Card " + cardNr + 
							" to " + value + ".";
					}
					else
					{
						resultMsg = "K8055 Card returned an error.";
						break;
					}
				}
				else
				if( function == "AO" )
				{
					if( address < 1 || address > 2 )
					{
						resultMsg = "AO number missing or out of range.";
						break;
					}
					if( value < 0 || value > 255 )
					{
						resultMsg = "Value missing or out of range.";
						break;
					}
					if( card.SetAO( address, value ) == HR.K_OK )
					{
						resultMsg = "Set AO" + address +
							" on Card " + cardNr +
							" to " + value + ".";
					}
					else
					{
						resultMsg = "K8055 Card returned an error.";
						break;
					}
				}
				else
				if( function == "CR" )
				{
					if( address < 1 || address > 2 )
					{
						resultMsg = "Counter number missing or out of range.";
						break;
					}
					if( card.ResetCtr( address ) == HR.K_OK )
					{
						resultMsg = "Reset Counter" + address +
							" on Card " + cardNr +
							".";
					}
					else
					{
						resultMsg = "K8055 Card returned an error.";
						break;
					}
				}
				else
				{
					resultMsg = "Function missing or invalid.";
					break;
				}
				retVal = false;
				break;
			}
			return retVal;
		}

		public static string ServePageSSI( string pagename )
		{
			string mark = "<!--#";
			string close = " -->";
			string markup, markitem;
			string pageFullPath;

			try
			{
				// The page name is joined to the plugin's page folder and resolved. The StartsWith
				// test returns 404 when the resolved path ends up outside that folder, for example
				// through "..\".
				string pageBasePath =
					Path.GetFullPath( KMain.dllpath + @"\K8055Plugin\" );
				pageFullPath =
					Path.GetFullPath( pageBasePath + pagename );
				if( !pageFullPath.StartsWith( pageBasePath,
						StringComparison.OrdinalIgnoreCase ) )
				{
					return KPages.Page404();
				}
			}
			catch( Exception )
			{
				return KPages.Page404();
			}

			if( !File.Exists( pageFullPath ) )
			{
				return KPages.Page404();
			}

			StreamReader rdr = new StreamReader( pageFullPath );
			string html = rdr.ReadToEnd();
			rdr.Close();

			// A page with no "<!--#" marker is returned exactly as read, without touching any
			// card.
			if( html.IndexOf( mark ) < 0 )
			{
				return html;
			}

			StringBuilder sb = new StringBuilder( html );

			// For each address, the card is only read when the page names it. For example, the
			// page must contain "<!--#1" before card 1 is read, after which "<!--#1DI3 -->"
			// becomes DI[2].
			for( int cardnum = 0; cardnum < 4; cardnum++ )
			{
				// Do we have a card with this address?
				markup =
					mark + cardnum;
				if( html.IndexOf( markup ) >= 0 )
				{
					K8055Card crd = KMain.g_Cards[cardnum];
					// A missing or disabled card still gets its markers replaced. Digital items
					// show "*" and analog and counter items show "***", so raw markers never reach
					// the browser.
					bool enabled = (crd != null && crd.Enabled);
					if( enabled )
					{
						// Read refreshes Status from the hardware, so the values swapped in below
						// are the ones at request time.
						crd.Read();
					}
					for( int i = 1; i <= 8; i++ )
					{
						markitem =
							markup + "DO" + i + close;
						if( enabled )
						{
							sb.Replace( markitem,
								crd.Status.DO[i - 1].ToString() );
						}
						else
						{
							sb.Replace( markitem, "*" );
						}
					}
					for( int i = 1; i <= 5; i++ )
					{
						markitem =
							markup + "DI" + i + close;
						if( enabled )
						{
							sb.Replace( markitem,
								crd.Status.DI[i - 1].ToString() );
						}
						else
						{
							sb.Replace( markitem, "*" );
						}
					}
					for( int i = 1; i <= 2; i++ )
					{
						markitem =
							markup + "AO" + i + close;
						if( enabled )
						{
							sb.Replace( markitem,
								crd.Status.AO[i - 1].ToString() );
						}
						else
						{
							sb.Replace( markitem, "***" );
						}
					}
					for( int i = 1; i <= 2; i++ )
					{
						markitem =
							markup + "AI" + i + close;
						if( enabled )
						{
							sb.Replace( markitem,
								crd.Status.AI[i - 1].ToString() );
						}
						else
						{
							sb.Replace( markitem, "***" );
						}
					}
					for( int i = 1; i <= 2; i++ )
					{
						markitem =
							markup + "CT" + i + close;
						if( enabled )
						{
							sb.Replace( markitem,
								crd.Status.CTR[i - 1].ToString() );
						}
						else
						{
							sb.Replace( markitem, "***" );
						}
					}
				}
			}
			return sb.ToString();
		}

	}
}
