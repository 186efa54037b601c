/*
 * Names the CCR factors and their sub-factors as indexes; each NumOf member equals its enum's
 * count (7 and 2).
 */
namespace AlraLio.Global
{
    public enum eCCR_Factors
    {
        eCyan_Txp,
        eCyan_Ex,
        eMagenta_Txp,
        eMagenta_Ex,
        eYellow_g,
        eYellow_Txp,
        eYellow_Ex,
        eCCR_FACTORS_NumOf
    };

    public enum eCCR_SubFactors
    {
        eK_Factor,
        eF1_Factor,
        eCCR_SubFactors_NumOf
    };
}
