/*
 * Turns color-setting enum values into the text tokens written into CGATS output. One
 * illuminant/observer value is split in two: GetIlluminantString gives the illuminant and
 * GetObserverString the observer angle, so D50_2 yields "D50" and "2". A measurement condition
 * yields three tokens: filter, polarization and the condition name. Each method throws
 * ApplicationException for a value it has no case for, so a new enum member must be added here
 * before it can be written.
 */
using System;
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
    internal class CgatsLexicon
    {
        /// <summary>
        /// All members are static, so an instance is never needed to call them.
        /// </summary>
        public CgatsLexicon() { }

        /// <summary>
        /// The 2 and 10 variants of each illuminant fall through to the same return, so A_2 and
        /// A_10 both give "A"; the observer part is recovered separately.
        /// </summary>
        public static string GetIlluminantString(AlraLio.ColorEnumerations.EIllumObs illumObs)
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
                case EIllumObs.D75_2:
                case EIllumObs.D75_10:
                    return "D75";
               case EIllumObs.F11_2:
                case EIllumObs.F11_10:
                    return "F11";
                case EIllumObs.F12_2:
                case EIllumObs.F12_10:
                    return "F12";
                case EIllumObs.F2_2:
                case EIllumObs.F2_10:
                    return "F2";
                case EIllumObs.F7_2:
                case EIllumObs.F7_10:
                    return "F7";
                default:
                    // Reached for any EIllumObs value not listed, including an integer cast to the
                    // enum that matches no named member.
                    throw new ApplicationException(String.Format("The Illuminant/Observer [{0}] is not a recognized Illuminant/Observer", illumObs));
            }
        }

        /// <summary>
        /// Groups by observer instead of illuminant: all nine _10 members return "10" and all nine
        /// _2 members return "2".
        /// </summary>
        public static string GetObserverString(AlraLio.ColorEnumerations.EIllumObs illumObs)
        {
            switch (illumObs)
            {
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
                default:
                    throw new ApplicationException(String.Format("The Illuminant/Observer [{0}] is not a recognized Illuminant/Observer", illumObs));
            }
        }

        /// <summary>
        /// Each of the four conditions gets its own filter token. M0 gives "no" while M3 gives
        /// "none", so the two are distinct values in the output.
        /// </summary>
        public static string GetFilterString(AlraLio.ColorEnumerations.EMeasurementCondition measurementCondition)
        {
            switch (measurementCondition)
            {
                case EMeasurementCondition.M0:
                    return "no";
                case EMeasurementCondition.M1:
                    return "D50";
                case EMeasurementCondition.M2:
                    return "uv";
                case EMeasurementCondition.M3:
                    return "none";
                default:
                    throw new ApplicationException(String.Format("The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// Only M3 yields "yes"; M0, M1 and M2 all give "none".
        /// </summary>
        public static string GetPolarizedString(AlraLio.ColorEnumerations.EMeasurementCondition measurementCondition)
        {
            switch (measurementCondition)
            {
                case EMeasurementCondition.M0:
                    return "none";
                case EMeasurementCondition.M1:
                    return "none";
                case EMeasurementCondition.M2:
                    return "none";
                case EMeasurementCondition.M3:
                    return "yes";
                default:
                    throw new ApplicationException(String.Format("The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// For the four known conditions this returns the member name itself. Unlike ToString, it
        /// throws on an unlisted value instead of printing it.
        /// </summary>
        public static string GetMeasurementConditionString(AlraLio.ColorEnumerations.EMeasurementCondition measurementCondition)
        {
            switch (measurementCondition)
            {
                case EMeasurementCondition.M0:
                    return "M0";
                case EMeasurementCondition.M1:
                    return "M1";
                case EMeasurementCondition.M2:
                    return "M2";
                case EMeasurementCondition.M3:
                    return "M3";
                default:
                    throw new ApplicationException(String.Format("The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// Only Absolute and Paper are accepted; they map to "Abs" and "Paper", and any other
        /// EWhiteBase value throws.
        /// </summary>
        public static string GetWhiteBaseString(AlraLio.ColorEnumerations.EWhiteBase whiteBase)
        {
            switch (whiteBase)
            {
                case EWhiteBase.Absolute:
                    return "Abs";
                case EWhiteBase.Paper:
                    return "Paper";
                default:
                    throw new ApplicationException(String.Format("The White Base type [{0}] is not a recognized type", whiteBase));
            }
        }
    }
}
