/*
 * Holds the saved settings for one card and moves them between memory and an XML file with
 * XmlSerializer. K8055Config is a plain record: the card's enabled flag and an off delay in
 * seconds for each of the eight digital outputs. KUtil.readConfig and saveConfig both use the file
 * {cfgPath}\K8055\card{address}\config.xml. Read and write errors are shown in a message box
 * instead of being thrown.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.IO;

namespace K8055Plugin
{
	/// <summary>
	/// XmlSerializer needs the implicit public parameterless constructor and the public read/write
	/// properties. A new instance has Enabled false and every delay 0.
	/// </summary>
	public class K8055Config
	{
		private bool enabled;
		private int do1offdelay;
		private int do2offdelay;
		private int do3offdelay;
		private int do4offdelay;
		private int do5offdelay;
		private int do6offdelay;
		private int do7offdelay;
		private int do8offdelay;

		public bool Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}

		public int DO1OffDelay
		{
			get
			{
				return do1offdelay;
			}
			set
			{
				do1offdelay = value;
			}
		}

		public int DO2OffDelay
		{
			get
			{
				return do2offdelay;
			}
			set
			{
				do2offdelay = value;
			}
		}

		public int DO3OffDelay
		{
			get
			{
				return do3offdelay;
			}
			set
			{
				do3offdelay = value;
			}
		}

		public int DO4OffDelay
		{
			get
			{
				return do4offdelay;
			}
			set
			{
				do4offdelay = value;
			}
		}

		public int DO5OffDelay
		{
			get
			{
				return do5offdelay;
			}
			set
			{
				do5offdelay = value;
			}
		}

		public int DO6OffDelay
		{
			get
			{
				return do6offdelay;
			}
			set
			{
				do6offdelay = value;
			}
		}

		public int DO7OffDelay
		{
			get
			{
				return do7offdelay;
			}
			set
			{
				do7offdelay = value;
			}
		}

		public int DO8OffDelay
		{
			get
			{
				return do8offdelay;
			}
			set
			{
				do8offdelay = value;
			}
		}
	}

	public static class KUtil
	{
		/// <summary>
		/// Read K8055 configuration file for one K8055 Card into
		/// a K8055Config object.
		/// </summary>
		/// <param name="cardAddr">K8055 Card address.</param>
		/// <param name="cfgPath">Config Path.</param>
		/// <returns>
		/// The K8055Config filled from a configuration file
		/// found, or a new K8055Config with default values if
		/// a configuration file is not found.
		/// </returns>
		public static K8055Config readConfig( int cardAddr, string cfgPath )
		{
			K8055Config config = new K8055Config();
			// For example, cfgPath C:\cfg and address 1 give C:\cfg\K8055\card1\config.xml.
			string filename =
				cfgPath + @"\K8055\card" + cardAddr + "\\config.xml";

			if( File.Exists( filename ) )
			{
				FileStream stream = null;
				XmlSerializer serializer = null;

				try
				{
					serializer = new XmlSerializer( config.GetType() );
					stream = new FileStream( filename, FileMode.Open );
					// When deserialization throws, config keeps the defaults created above. A
					// broken file therefore leaves the card disabled with no off delays.
					config = (K8055Config)serializer.Deserialize( stream );
				}
				catch( Exception e )
				{
					string nl = Environment.NewLine;
					MessageBox.Show( Properties.Resources.ConfigReadErrorMsg +
						nl + nl + "{" + e.Message + "}",
						Properties.Resources.ConfigReadErrorMsgTitle,
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				}
				finally
				{
					if( stream != null )
					{
						// The stream is disposed in finally so the file is released whether or not
						// reading worked.
						stream.Dispose();
					}
				}
			}
			return config;
		}

		public static void saveConfig( int cardAddr,
									   K8055Config cfgObject,
									   string cfgPath )
		{
			// cfgPath is reused to hold the card's folder, which is created first so the writer
			// can create config.xml inside it.
			cfgPath = cfgPath + @"\K8055\card" + cardAddr;
			string filename = cfgPath + "\\config.xml";
			XmlTextWriter writer = null;
			XmlSerializer serializer = null;

			try
			{
				if( !Directory.Exists( cfgPath ) )
				{
					Directory.CreateDirectory( cfgPath );
				}

				serializer = new XmlSerializer( typeof( K8055Config ) );
				writer = new XmlTextWriter( filename, System.Text.Encoding.UTF8 );
				// Indented output keeps the XML readable and editable by hand. readConfig accepts
				// it unchanged.
				writer.Formatting = Formatting.Indented;
				serializer.Serialize( writer, cfgObject );
			}
			catch( Exception e )
			{
				MessageBox.Show( "Can not save configuration file for K8055 Card " +
					cardAddr + ".\n{" + e.Message + "}",
					"Configuration Save Error",
					MessageBoxButtons.OK, MessageBoxIcon.Hand );
			}
			finally
			{
				if( writer != null )
				{
					// Closing in finally flushes and releases the file, even when Serialize throws
					// halfway through.
					writer.Close();
				}
			}
		}
	}
}
