/*
 * Models the attached K8055 cards and their driver calls. K8055Cards asks the driver which of
 * addresses 0 to 3 hold a card and creates a K8055Card for each. Each card keeps the last known
 * CardStatus, an eight-slot table of auto-off delays and one one-shot timer per digital output.
 * Assigning Config copies the enabled flag and delays; enabling opens and initializes the card,
 * and disabling initializes then closes it. Setting a digital output to 1 starts its timer, which
 * later drives that output back to 0.
 */
using System;
using System.Windows.Forms;
using System.Timers;

namespace K8055Plugin
{
	public class K8055Cards : System.Collections.CollectionBase
	{
		public K8055Cards()
		{
			this.InnerList.Clear();

			// The driver fills one slot per address 0 to 3. A value above 0 marks a card at that
			// address, so the list holds at most four cards.
			int[] pFound = new int[4];
			int retVal = KInterop.K8055FindCards( pFound );

			if( retVal == HR.K_OK )
			{
				for( int i = 0; i < pFound.Length; i++ )
				{
					if( pFound[i] > 0 )
					{
						this.InnerList.Add( new K8055Card( i ) );
					}
				}
			}
		}

		/// <summary>
		/// Looks a card up by its address rather than its list position, and returns null when no
		/// card has that address.
		/// </summary>
		public K8055Card this[int address]
		{
			get
			{
				foreach( K8055Card card in this.InnerList )
				{
					if( card.Address == address )
					{
						return card;
					}
				}

				return null;
			}
		}
	}

	public class K8055Card
	{
		private KInterop.CardStatus status;
		private K8055Config config;
		private int address;
		/// <summary>
		/// Each output has one timer, and the Elapsed handler finds which output to clear by
		/// matching the sender against this array.
		/// </summary>
		private System.Timers.Timer[] doOfftimers;
		private int[] doOffintervals;

		public K8055Card( int address )
		{
			this.address = address;
			doOffintervals = new int[8];
			doOfftimers = new System.Timers.Timer[8];
			for( int i = 0; i < doOfftimers.Length; i++ )
			{
				doOfftimers[i] = new System.Timers.Timer();
				// With AutoReset off, each timer fires once per Start. The output goes off once
				// instead of being switched off again and again.
				doOfftimers[i].AutoReset = false;
				doOfftimers[i].Elapsed +=
					new System.Timers.ElapsedEventHandler( doOffTmr_Elapsed );
			}
		}

		public int Address
		{
			get
			{
				return address;
			}
		}

		public KInterop.CardStatus Status
		{
			get
			{ 
				return status;
			}
		}

		/// <summary>
		/// config must be set before Enabled or any DOnOffDelay is read or written, since those
		/// read and write it directly.
		/// </summary>
		public K8055Config Config
		{
			get
			{
				return this.config;
			}
			set
			{
				config = value;

				// Enabled is set before the delays, so the card is opened and initialized while
				// the delay table still holds earlier values.
				this.Enabled = config.Enabled;

				DO1OffDelay = config.DO1OffDelay;
				DO2OffDelay = config.DO2OffDelay;
				DO3OffDelay = config.DO3OffDelay;
				DO4OffDelay = config.DO4OffDelay;
				DO5OffDelay = config.DO5OffDelay;
				DO6OffDelay = config.DO6OffDelay;
				DO7OffDelay = config.DO7OffDelay;
				DO8OffDelay = config.DO8OffDelay;
			}
		}

		public bool Enabled
		{
			get
			{
				return this.config.Enabled;
			}
			set
			{
				config.Enabled = value;

				if( value )
				{
					int retVal = this.Open();
					if( retVal == HR.K_OK )
					{
						retVal = this.Initialize();
					}
					// When Open or Initialize fails, the setter runs again with false, so
					// config.Enabled ends up false.
					if( retVal != HR.K_OK )
					{
						this.Enabled = false;
					}
				}
				else
				{
					// Initialize's result is used to check whether the card is open. Close is
					// called for any result other than K_NOT_OPEN.
					int retVal = this.Initialize();
					if( retVal != HR.K_NOT_OPEN )
					{
						this.Close();
					}
				}
			}
		}

		public int DO1OffDelay
		{
			get
			{
				return this.config.DO1OffDelay;
			}
			set
			{
				config.DO1OffDelay = value;
				// Delays are stored in seconds and the timer table in milliseconds. For example, 5
				// seconds gives 5000 ms, and 0 means the output stays on.
				doOffintervals[0] = value * 1000;
			}
		}

		public int DO2OffDelay
		{
			get
			{
				return this.config.DO2OffDelay;
			}
			set
			{
				config.DO2OffDelay = value;
				doOffintervals[1] = value * 1000;
			}
		}

		public int DO3OffDelay
		{
			get
			{
				return this.config.DO3OffDelay;
			}
			set
			{
				config.DO3OffDelay = value;
				doOffintervals[2] = value * 1000;
			}
		}

		public int DO4OffDelay
		{
			get
			{
				return this.config.DO4OffDelay;
			}
			set
			{
				config.DO4OffDelay = value;
				doOffintervals[3] = value * 1000;
			}
		}

		public int DO5OffDelay
		{
			get
			{
				return this.config.DO5OffDelay;
			}
			set
			{
				config.DO5OffDelay = value;
				doOffintervals[4] = value * 1000;
			}
		}

		public int DO6OffDelay
		{
			get
			{
				return this.config.DO6OffDelay;
			}
			set
			{
				config.DO6OffDelay = value;
				doOffintervals[5] = value * 1000;
			}
		}

		public int DO7OffDelay
		{
			get
			{
				return this.config.DO7OffDelay;
			}
			set
			{
				config.DO7OffDelay = value;
				doOffintervals[6] = value * 1000;
			}
		}

		public int DO8OffDelay
		{
			get
			{
				return this.config.DO8OffDelay;
			}
			set
			{
				config.DO8OffDelay = value;
				doOffintervals[7] = value * 1000;
			}
		}

		public int Open()
		{
			return KInterop.K8055OpenCard( this.address );
		}

		public int Close()
		{
			return KInterop.K8055CloseCard( this.address );
		}

		public int Initialize()
		{
			return KInterop.K8055InitCard( this.address, out this.status );
		}

		public int Read()
		{
			return KInterop.K8055ReadCard( this.address, out this.status );
		}

		public int SetDO( int doNr, int val )
		{
			if( doNr < 1 || doNr > 8 )
			{
				return HR.K_INVALID_OUTPUT;
			}
			if( val < 0 || val > 1 )
			{
				return HR.K_INVALID_VALUE;
			}

			// Turning an output on restarts its timer whenever a delay is set. Turning it off
			// stops a pending timer, so it cannot fire later.
			if( val == 1 )
			{
				// Kick-off the 'off' timer
				if( doOffintervals[doNr - 1] > 0 )
				{
					doOfftimers[doNr - 1].Interval = doOffintervals[doNr - 1];
					doOfftimers[doNr - 1].Start();
				}
			}
			else
			{
				// Cancel the 'off' timer
				if( doOfftimers[doNr - 1].Enabled )
				{
					doOfftimers[doNr - 1].Stop();
				}
			}

			// The driver numbers outputs from 0. For example, output 3 is sent as index 2. The
			// cached Status only changes when the driver reports K_OK.
			int retVal = KInterop.K8055SetDO( this.address, doNr-1, val );
			if( retVal == HR.K_OK )
			{
				status.DO[doNr - 1] = val;
			}
			return retVal;
		}

		public int SetAO( int aoNr, int val )
		{
			if( aoNr < 1 || aoNr > 2 )
			{
				return HR.K_INVALID_OUTPUT;
			}
			if( val < 0 || val > 255 )
			{
				return HR.K_INVALID_VALUE;
			}

			int retVal = KInterop.K8055SetAO( this.address, aoNr-1, val );
			if( retVal == HR.K_OK )
			{
				status.AO[aoNr - 1] = val;
			}
			return retVal;
		}

		public int ResetCtr( int ctrNr )
		{
			if( ctrNr < 1 || ctrNr > 2 )
			{
				return HR.K_INVALID_OUTPUT;
			}

			int retVal = KInterop.K8055ResetCTR( this.address, ctrNr-1 );
			if( retVal == HR.K_OK )
			{
				status.CTR[ctrNr - 1] = 0;
			}
			return retVal;
		}

		/// <summary>
		/// Runs when an output's off timer fires. The timer that raised the event is located by
		/// reference, and its index is the 0-based output number sent to the driver.
		/// </summary>
		private void doOffTmr_Elapsed( object sender, ElapsedEventArgs e )
		{
			int doNr = 0;
			for( int i = 0; i < doOfftimers.Length; i++ )
			{
				if( Object.ReferenceEquals( sender, doOfftimers[i] ) )
				{
					doNr = i;
					break;
				}
			}

			int retVal = KInterop.K8055SetDO( this.address, doNr, 0 );
			if( retVal == HR.K_OK )
			{
				status.DO[doNr] = 0;
			}
		}
	}
}
