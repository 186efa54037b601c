/*
 * Translates the color enumerations into the text values that CgatsWriter prints in CGATS header
 * lines. Each static method is a pure switch on its argument. For an enumeration value outside its
 * listed cases, each method throws ApplicationException naming that value, so an unexpected
 * setting stops the write while the header is still being produced, before the data section is
 * reached.
 */
using System;
using AlraLio.ColorEnumerations;

namespace eXactScanning.Cgats 
{
    internal class CgatsLexicon 
    {
        /// <summary>
        /// Returns only the illuminant part. Each plain member and its x-suffixed twin give the
        /// same name; for example, IlluminantD50 and IlluminantD50x both yield "D50". The observer
        /// is resolved separately by GetObserverString.
        /// </summary>
        public static string GetIlluminantString (EIllumObs illumObs) 
        {
            switch (illumObs) 
            {
                case EIllumObs.IlluminantA:
                case EIllumObs.IlluminantAx:
                    return "A";
                    
                case EIllumObs.IlluminantC:
                case EIllumObs.IlluminantCx:
                    return "C";
                    
                case EIllumObs.IlluminantD50:
                case EIllumObs.IlluminantD50x:
                    return "D50";
                    
                case EIllumObs.IlluminantD65:
                case EIllumObs.IlluminantD65x:
                    return "D65";
                    
                case EIllumObs.IlluminantD75:
                case EIllumObs.IlluminantD75x:
                    return "D75";
                    
                case EIllumObs.IlluminantF11:
                case EIllumObs.IlluminantF11x:
                    return "F11";

                case EIllumObs.IlluminantF12:
                case EIllumObs.IlluminantF12x:
                    return "F12";
                    
                case EIllumObs.IlluminantF2:
                case EIllumObs.IlluminantF2x:
                    return "F2";
                    
                case EIllumObs.IlluminantF7:
                case EIllumObs.IlluminantF7x:
                    return "F7";

                default:
                    throw new ApplicationException(string.Format(@"The Illuminant/Observer [{0}] is not a recognized Illuminant/Observer", illumObs));
            }
        }

        /// <summary>
        /// Splits the same enumeration on the other axis: the nine plain members give "2" and the
        /// nine x-suffixed members give "10", which WriteCgatsFile prints as an observer angle in
        /// degrees.
        /// </summary>
        public static string GetObserverString (EIllumObs illumObs) 
        {
            switch (illumObs) 
            {
                case EIllumObs.IlluminantA:
                case EIllumObs.IlluminantC:
                case EIllumObs.IlluminantD50:
                case EIllumObs.IlluminantD65:
                case EIllumObs.IlluminantD75:
                case EIllumObs.IlluminantF11:
                case EIllumObs.IlluminantF12:
                case EIllumObs.IlluminantF2:
                case EIllumObs.IlluminantF7:
                    return "2";

                case EIllumObs.IlluminantAx:
                case EIllumObs.IlluminantCx:
                case EIllumObs.IlluminantD50x:
                case EIllumObs.IlluminantD65x:
                case EIllumObs.IlluminantD75x:
                case EIllumObs.IlluminantF11x:
                case EIllumObs.IlluminantF12x:
                case EIllumObs.IlluminantF2x:
                case EIllumObs.IlluminantF7x:
                    return "10";
            }

            // Reached only when no case returned, giving the same exception as the default
            // branches of the other lookups.
            throw new ApplicationException(string.Format(@"The Illuminant/Observer [{0}] is not a recognized Illuminant/Observer", illumObs));
        }

        /// <summary>
        /// Filter text for the MEASUREMENT_SOURCE and FILTER header lines; each of M0 to M3 has its
        /// own string.
        /// </summary>
        public static string GetFilterString (EMeasurementCondition measurementCondition) 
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
                    throw new ApplicationException(string.Format(@"The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// Only M3 maps to "yes"; M0, M1 and M2 all give "none".
        /// </summary>
        public static string GetPolarizedString (EMeasurementCondition measurementCondition) 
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
                    throw new ApplicationException(string.Format(@"The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// Returns the enumeration name itself, but only for M0 to M3, so any other value throws
        /// instead of being printed.
        /// </summary>
        public static string GetMeasurementConditionString (EMeasurementCondition measurementCondition) 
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
                    throw new ApplicationException(string.Format(@"The Measurement Condition [{0}] is not a recognized Measurement Condition", measurementCondition));
            }
        }

        /// <summary>
        /// Absolute prints as "Abs" and Paper as "Paper"; WriteCgatsFile uses this for the
        /// WhiteBase field inside MEASUREMENT_SOURCE.
        /// </summary>
        public static string GetWhiteBaseString (EWhiteBase whiteBase) 
        {
            switch (whiteBase) 
            {
                case EWhiteBase.Absolute:
                    return "Abs";

                case EWhiteBase.Paper:
                    return "Paper";

                default:
                    throw new ApplicationException(string.Format(@"The White Base type [{0}] is not a recognized type", whiteBase));
            }
        }
    }
}
