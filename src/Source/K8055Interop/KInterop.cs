/*
 * Declares the calls into the native K8055 driver library and the fixed-layout status record that
 * the driver fills. K8055Card wraps these calls, passing its own card address and a 0-based
 * channel index, and compares each int result against the codes in HR (K_OK is 0). InitCard and
 * ReadCard copy the card's inputs and outputs into a CardStatus. The DLL is loaded from a path
 * relative to the process's search location.
 */
using System.Runtime.InteropServices;

namespace K8055Plugin
{
	/// <summary>
	/// Velleman K8055 USB Interface Kit driver
	/// API Wrapper
	/// </summary>
	public class KInterop
	{
		/// <summary>
		/// The field order, Pack = 1 and each SizeConst must match the native record byte for byte,
		/// or the marshalled arrays land at the wrong offsets.
		/// </summary>
		[StructLayout( LayoutKind.Sequential, Pack = 1 )]
		public struct CardStatus
		{
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 2 ) ]
			public int[] AI;

			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 5 ) ]
			public int[] DI;

			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 2 ) ]
			public int[] CTR;

			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 2 ) ]
			public int[] AO;

			/// <summary>
			/// Holds eight digital outputs in one int slot each, index 0 being output 1.
			/// </summary>
			[MarshalAs( UnmanagedType.ByValArray, SizeConst = 8 ) ]
			public int[] DO;
		};

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055FindCards( int[] pFound );

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055OpenCard( int cardAddr );

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055CloseCard( int cardAddr );

		/// <summary>
		/// Fills pCardData with the card's current state, as ReadCard does; K8055Card.Enabled calls
		/// it right after OpenCard.
		/// </summary>
		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055InitCard( int cardAddr, out CardStatus pCardData );

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055ReadCard( int cardAddr, out CardStatus pCardData );

		/// <summary>
		/// doNr is 0-based here; K8055Card.SetDO turns its 1..8 numbering into 0..7 before calling.
		/// </summary>
		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055SetDO( int cardAddr, int doNr, int value );

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055SetAO( int cardAddr, int aoNr, int value );

		[DllImport( "k8055plugin//k8055core.dll", SetLastError = true ) ]
		public static extern
		int K8055ResetCTR( int cardAddr, int ctrNr );

		/// <summary>
		/// The private constructor stops instances, since every member is static or a nested type.
		/// </summary>
		private KInterop() { }
	}
}
