/*
 * Declares the shared enumerations for density status, illuminant and observer pairs, density
 * response channels, calibration space, color-difference formula, white base, measurement
 * condition, filter position and verbal color verdicts. It also declares two formatter interfaces
 * that turn some of these values into display strings. It holds no logic and no state.
 */
namespace AlraLio.ColorEnumerations
{
    //
    // Enumerated Types
    //

    public enum EDensityStatus
    {
        STATUS_A,
        STATUS_E,
        STATUS_I,
        STATUS_T,
        SPECTRAL,
        SPECTRAL_X,
        STATUS_HIFI,
        STATUS_HEXACHROME,
        STATUS_Ex,
        STATUS_Txp,
        /// <summary>
        /// STATUS_MAX comes after the real statuses, so its value (10) equals their count and can
        /// size arrays or bound loops.
        /// </summary>
        STATUS_MAX
    };

    public enum EIllumObs
    {
        A_2,
        A_10,
        C_2,
        C_10,
        D50_2,
        D50_10,
        D65_2,
        D65_10,
        F2_2,
        F2_10,
        F7_2,
        F7_10,
        F11_2,
        F11_10,
        F12_2,
        F12_10,
        D75_2,
        D75_10,
        /// <summary>
        /// ILLUMINANT_MAX has the value 18, the number of pairs declared above it.
        /// </summary>
        ILLUMINANT_MAX
    };

    public enum EDensityResponse
    {
        VISUAL_RESPONSE,
        CYAN_RESPONSE,
        MAGENTA_RESPONSE,
        YELLOW_RESPONSE,
        HIFI_RED_RESPONSE,
        HIFI_GREEN_RESPONSE,
        HIFI_BLUE_RESPONSE,
        HEX_WEIGHT1_RESPONSE,
        HEX_WEIGHT2_RESPONSE,
        /// <summary>
        /// INVALID_RESPONSE (9) comes after the real channels and marks the lack of one.
        /// </summary>
        INVALID_RESPONSE
    };

    public enum ECalSpaceType
    {
        /// <summary>
        /// Because UNKNOWN is -1 and ALRALIO08 is 0, default(ECalSpaceType) gives ALRALIO08, not
        /// UNKNOWN.
        /// </summary>
        UNKNOWN = -1,
        ALRALIO08 = 0,
        FORMER_XR,
        FORMER_GT
    };

    public enum EDEType
    {
        DE_LAB,
        DE_CMC,
        DE_94,
        DE_2000
    };

    public enum EWhiteBase
    {
        Absolute,
        Paper
    };

    public enum EMeasurementCondition
    {
        M0,
        M1,
        M2,
        M3
    };

    public enum EFilterPosition
    {
        M0M2M3,
        M1,
        /// <summary>
        /// UNKNOWN is last, so an unset EFilterPosition defaults to M0M2M3.
        /// </summary>
        UNKNOWN
    };

    public enum EVerbalColor
    {
        /// <summary>
        /// ON_TARGET is fixed at 0, so it is also the default value.
        /// </summary>
        ON_TARGET = 0,
        TOO_DARK,
        TOO_LIGHT,
        TOO_BRIGHT,
        TOO_DULL,
        TOO_YELLOW,
        TOO_RED,
        TOO_GREEN,
        TOO_BLUE,
        NONE
    };

    //
    // Interfaces
    // Simple interfaces returning strings for requested type
    //

    public interface IDensityStatusFormatter
    {
        string Status(AlraLio.ColorEnumerations.EDensityStatus status);
    }

    public interface IIllumObsFormatter
    {
        /// <summary>
        /// Illuminant and Observer each take the same combined value and return its two halves as
        /// separate strings.
        /// </summary>
        string Illuminant(AlraLio.ColorEnumerations.EIllumObs illumObs);
        string Observer(AlraLio.ColorEnumerations.EIllumObs illumObs);
    }
}
