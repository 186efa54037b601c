/*
 * Holds one scan position's reflectances in four slots of 31 values each, plus a cached display
 * color for each measurement condition. The constructor's reflsCondition decides what slot 0
 * holds. With M0, M1 gets a slot of its own and M0 is readable. With M1, the M1 accessors alias
 * slot 0 and the M0 accessors throw. Each reflectance setter copies into its slot and refreshes
 * the matching color through SpectralToRGBConverter, caching white when the first value is zero.
 * CIELab, CalculateDE and DetermineDensityResponse read slot 0, whatever condition it holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using AlraLio.ColorMath;
using AlraLio.ColorEnumerations;
using static AlraLio.ColorEnumerations.ColorStructs;

namespace eXactScanning
{
    public class SpectralPacket
    {
        /// <summary>
        /// These are row indices into _refls. Slot 3 is used for M1 only when slot 0 holds M0.
        /// </summary>
        private const int REFL_INDEX_M0 = 0;
        private const int REFL_INDEX_M2 = 1;
        private const int REFL_INDEX_M3 = 2;
        private const int REFL_INDEX_M1_WITH_M0 = 3;

        /// <summary>
        /// The four arrays are allocated once. Setters copy into them and getters return them
        /// directly, so a caller that writes to a returned array changes the packet.
        /// </summary>
        private double[][] _refls;
        private ConditionCollection<Color> _color;
        /// <summary>
        /// Selects the slot that M1 reads and writes. HasM0 and PacketColor also test it to learn
        /// whether slot 0 holds M0 or M1.
        /// </summary>
        private int _m1Index;

        public int Index { get; set; }
        public double VF { get; set; }
        public bool Selected { get; set; }
        public double PositionMM { get; set; }
        public double uvf { get; set; }
        public int Region { get; set; }

        #region Constructors
        public SpectralPacket()
        {
            // All slots start as zeros, so a default packet reports IsBlankPacket until data is
            // set, and every cached color starts white.
            _refls = new double[][]{ new double[31], new double[31], new double[31], new double[31] };
            _color = new ConditionCollection<Color>(Color.White, Color.White, Color.White, Color.White); // {White, White, White, White}
            Index = 0;
            VF = 0.0;
            Selected = false;
            PositionMM = 0.0;
            uvf = 0.0;
            Region = 0;
            _m1Index = REFL_INDEX_M1_WITH_M0;
        }

        public SpectralPacket(int index, double[] refls, EMeasurementCondition reflsCondition, double positionMM)
            : this()
        {
            Index = index;
            // refls is copied into slot 0 for either condition. A null array, or one longer than
            // 31 values, makes CopyTo throw.
            refls.CopyTo(_refls[REFL_INDEX_M0], 0);

            // For example, M1 sets _m1Index to 0: the M1 getter then returns slot 0, HasM0 is
            // false, and M0 access throws.
            switch (reflsCondition)
            {
                case EMeasurementCondition.M0:
                    _m1Index = REFL_INDEX_M1_WITH_M0;
                    break;
                case EMeasurementCondition.M1:
                    _m1Index = REFL_INDEX_M0;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("reflsCondition", reflsCondition,
                        "Invalid value for the reflsCondition parameter. This parameter must be either M0 or M1.");
            }
            // This must follow the switch so that PacketColor stores into _color.M1 for M1 data
            // and _color.M0 for M0 data. Unlike the setters, it converts without the zero check.
            PacketColor = SpectralToRGBConverter.GetRGBColor(refls);
            PositionMM = positionMM;
        }
        #endregion

        #region Spectral Measurement Methods
        /// <summary>
        /// Dispatches to the properties, so M0 throws InvalidOperationException for an M1-built
        /// packet. The returned array is the packet's live storage.
        /// </summary>
        public double[] GetReflectances(EMeasurementCondition condition)
        {
            switch (condition)
            {
                case EMeasurementCondition.M0:
                    return M0;
                case EMeasurementCondition.M1:
                    return M1;
                case EMeasurementCondition.M2:
                    return M2;
                case EMeasurementCondition.M3:
                    return M3;
                default:
                    throw new ArgumentOutOfRangeException("condition", condition,
                        "The specified condition was invalid.");
            }
        }
        #endregion

        #region Private Constructs
        /// <summary>
        /// Only the first wavelength of slot 0 is tested, matching the zero check the setters use.
        /// </summary>
        public bool IsBlankPacket
        {
            get
            {
                return (_refls[REFL_INDEX_M0][0] == 0.0);
            }
        }

        private bool HasM0
        {
            get
            {
                return _m1Index == REFL_INDEX_M1_WITH_M0;
            }
        }
        #endregion

        #region Indexors
        public double[] M0
        {
            get
            {
                if (!HasM0)
                {
                    throw new InvalidOperationException("Attempted to access the M0 data of a SpectralPacket "
                        + "object which does not contain M0 data.");
                }
                return _refls[REFL_INDEX_M0];
            }
            set
            {
                if (!HasM0)
                {
                    throw new InvalidOperationException("Attempted to access the M0 data of a SpectralPacket "
                        + "object which does not contain M0 data. In order to set this object's M0 data, it "
                        + "should have been constructed with reflsCondition = M0.");
                }
                // A value shorter than 31 leaves the remaining wavelengths unchanged. A longer one
                // throws.
                value.CopyTo(_refls[REFL_INDEX_M0], 0);

                // I need to check data position 0 on the M0 data, because a fouled measurement could come
                // back with all zero values; in which case, something could get hairy.

                if (value[0] == 0.0)
                    PacketColor = Color.White;
                else
                    PacketColor = SpectralToRGBConverter.GetRGBColor(_refls[REFL_INDEX_M0]);
            }
        }

        public double[] M1
        {
            get
            {
                // For an M1-built packet this is slot 0, the same array that CIELab and
                // CalculateDE read.
                return _refls[_m1Index];
            }
            set
            {
                value.CopyTo(_refls[_m1Index], 0);
                // A zero first value is treated as an empty or fouled reading, so white is cached
                // instead of converting all-zero data.
                if (value[0] == 0.0)
                    _color.M1 = Color.White;
                else
                    _color.M1 = SpectralToRGBConverter.GetRGBColor(_refls[_m1Index]);
            }
        }

        public double[] M2
        {
            get
            {
                return _refls[REFL_INDEX_M2];
            }
            set
            {
                value.CopyTo(_refls[REFL_INDEX_M2], 0);
                if (value[0] == 0.0)
                    _color.M2 = Color.White;
                else
                    _color.M2 = SpectralToRGBConverter.GetRGBColor(_refls[REFL_INDEX_M2]);
            }
        }

        public double[] M3
        {
            get
            {
                return _refls[REFL_INDEX_M3];
            }
            set
            {
                value.CopyTo(_refls[REFL_INDEX_M3], 0);
                if (value[0] == 0.0)
                    _color.M3 = Color.White;
                else
                    _color.M3 = SpectralToRGBConverter.GetRGBColor(_refls[REFL_INDEX_M3]);
            }
        }
        #endregion

        #region Packet Colors
        public ConditionCollection<Color> Colors { get { return _color; } }

        /// <summary>
        /// Gives the color of the condition that slot 0 holds: _color.M1 for M1-built packets,
        /// otherwise _color.M0.
        /// </summary>
        public Color PacketColor
        {
            get
            {
                if (_m1Index == REFL_INDEX_M0)
                    return _color.M1;
                else
                    return _color.M0;
            }
            set
            {
                if (_m1Index == REFL_INDEX_M0)
                    _color.M1 = value;
                else
                    _color.M0 = value;
            }
        }
        #endregion

        public CIELABCOORD CIELab
        {
            get
            {
                // Slot 0 is always converted under D50_2, so for an M1-built packet this gives the
                // Lab of the M1 data.
                return ColorLib.ReflToCIELab(_refls[REFL_INDEX_M0], EIllumObs.D50_2);
            }
        }

        public double CalculateDE(SpectralPacket trialPacket, EIllumObs illumObs)
        {
            // Compares slot 0 of both packets, so a null trialPacket throws. Two packets built
            // with different conditions compare M0 against M1.
            return ColorLib.CalculateDE(_refls[REFL_INDEX_M0], trialPacket._refls[REFL_INDEX_M0], illumObs);
        }

        public int DetermineDensityResponse(EDensityStatus densityStatus)
        {
            return ColorLib.DetermineDensityResponse(_refls[REFL_INDEX_M0], densityStatus, null);
        }
    }
}
