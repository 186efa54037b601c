/*
 * Splits one combined illuminant/observer value into two text parts: Illuminant gives the light
 * source name, Observer gives the observer angle as a bare number. The two switches must cover the
 * same enum members, or one method throws where the other succeeds.
 */
using System;

namespace AlraLio.ColorEnumerations
{
	public class IllumObsFormatter : IIllumObsFormatter
	{
		#region Public Methods
		public IllumObsFormatter() { }

		/// <summary>
		/// Each illuminant has a 2° and a 10° member that share one label; for example both D65_2
		/// and D65_10 give "D65".
		/// </summary>
		public string Illuminant(EIllumObs illumObs)
		{
			switch (illumObs)
			{
				case EIllumObs.A_2:
				case EIllumObs.A_10:
					return "A";
				case EIllumObs.C_2:
				case EIllumObs.C_10:
					return "C";
				case EIllumObs.D50_2:
				case EIllumObs.D50_10:
					return "D50";
				case EIllumObs.D65_2:
				case EIllumObs.D65_10:
					return "D65";
				case EIllumObs.F2_2:
				case EIllumObs.F2_10:
					return "F2";
				case EIllumObs.F7_2:
				case EIllumObs.F7_10:
					return "F7";
				case EIllumObs.F11_2:
				case EIllumObs.F11_10:
					return "F11";
				case EIllumObs.F12_2:
				case EIllumObs.F12_10:
					return "F12";
				case EIllumObs.D75_2:
				case EIllumObs.D75_10:
					return "D75";
				default:
					throw new ArgumentOutOfRangeException("illumObs");
			}
		}

		public string Observer(EIllumObs illumObs)
		{
			// Returns only the digits, with no degree sign; any member outside the two angle
			// groups throws.
			switch (illumObs)
			{
				// Observer Angle 2°
				case EIllumObs.A_2:
				case EIllumObs.C_2:
				case EIllumObs.D50_2:
				case EIllumObs.D65_2:
				case EIllumObs.F2_2:
				case EIllumObs.F7_2:
				case EIllumObs.F11_2:
				case EIllumObs.F12_2:
				case EIllumObs.D75_2:
					return "2";
				// Observer Angle 10°
				case EIllumObs.A_10:
				case EIllumObs.C_10:
				case EIllumObs.D50_10:
				case EIllumObs.D65_10:
				case EIllumObs.F2_10:
				case EIllumObs.F7_10:
				case EIllumObs.F11_10:
				case EIllumObs.F12_10:
				case EIllumObs.D75_10:
					return "10";
				default:
					throw new ArgumentOutOfRangeException("illumObs");
			}
		}
		#endregion
	}
}
