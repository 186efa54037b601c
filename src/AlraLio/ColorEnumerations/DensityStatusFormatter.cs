/*
 * Maps each density status to a short text label; every STATUS_ member gives its suffix in upper
 * case (STATUS_Txp gives "TXP"), while the two spectral members keep their full names.
 */
using System;

namespace AlraLio.ColorEnumerations
{
	public class DensityStatusFormatter : IDensityStatusFormatter
	{
		#region Public Methods
		public DensityStatusFormatter()
		{}

		public string Status(EDensityStatus status)
		{
			switch (status)
			{
				case EDensityStatus.STATUS_A:
					return "A";
				case EDensityStatus.STATUS_E:
					return "E";
				case EDensityStatus.STATUS_I:
					return "I";
				case EDensityStatus.STATUS_T:
					return "T";
				case EDensityStatus.SPECTRAL:
					return "SPECTRAL";
				case EDensityStatus.SPECTRAL_X:
					return "SPECTRAL_X";
				case EDensityStatus.STATUS_HIFI:
					return "HIFI";
				case EDensityStatus.STATUS_HEXACHROME:
					return "HEXACHROME";
				case EDensityStatus.STATUS_Ex:
					return "EX";
				case EDensityStatus.STATUS_Txp:
					return "TXP";
				// Any value not listed above throws rather than producing a label.
				default:
					throw new ArgumentOutOfRangeException("status");
			}
	    }
		#endregion
	}
}
