using System;
using System.Runtime.InteropServices;

namespace AlraLio.ColorEnumerations
{
    /// <summary>
    /// Container for the colour value structs. Sequential layout with Pack = 1 places the fields in
    /// declared order with no padding, so their order must not change.
    /// </summary>
    public class ColorStructs
    {
        /// <summary>
        /// Lab values.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct CIELABCOORD
        {
            /// <summary>
            /// L* value.
            /// </summary>
            public double L;
            /// <summary>
            /// a* value.
            /// </summary>
            public double a;
            /// <summary>
            /// b* value.
            /// </summary>
            public double b;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="L"></param>
            /// <param name="a"></param>
            /// <param name="b"></param>
            public CIELABCOORD(double L, double a, double b)
            {
                this.L = L;
                this.a = a;
                this.b = b;
            }

            /// <summary>
            /// Return formatted string.
            /// </summary>
            /// <returns>Formatted string.</returns>
            public override string ToString()
            {
                return string.Format("L* = {0}, a* = {1}, b* = {2}", L, a, b);
            }

        };
        /// <summary>
        /// XYZ values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct XYZCOORD
        {
            /// <summary>
            /// X value.
            /// </summary>
            public double X;
            /// <summary>
            /// Y value.
            /// </summary>
            public double Y;
            /// <summary>
            /// Z value.
            /// </summary>
            public double Z;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="X"></param>
            /// <param name="Y"></param>
            /// <param name="Z"></param>
            public XYZCOORD(double X, double Y, double Z)
            {
                this.X = X;
                this.Y = Y;
                this.Z = Z;
            }
        };
        /// <summary>
        /// Yxy values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct YXYCOORD
        {
            /// <summary>
            /// Y value.
            /// </summary>
            public double Y;
            /// <summary>
            /// x value.
            /// </summary>
            public double x;
            /// <summary>
            /// y value.
            /// </summary>
            public double y;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="Y"></param>
            /// <param name="x"></param>
            /// <param name="y"></param>
            public YXYCOORD(double Y, double x, double y)
            {
                this.Y = Y;
                this.x = x;
                this.y = y;
            }
        };
        /// <summary>
        /// LCh(uv) values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct CIELCHCOORD
        {
            /// <summary>
            /// L value.
            /// </summary>
            public double L;
            /// <summary>
            /// C value.
            /// </summary>
            public double C;
            /// <summary>
            /// h value.
            /// </summary>
            public double h;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="L"></param>
            /// <param name="C"></param>
            /// <param name="h"></param>
            public CIELCHCOORD(double L, double C, double h)
            {
                this.L = L;
                this.C = C;
                this.h = h;
            }

            /// <summary>
            /// Return formatted string.
            /// </summary>
            /// <returns>Formatted string.</returns>
            public override string ToString()
            {
                return string.Format("L* = {0}, C* = {1}, h = {2}", L, C, h);
            }
        };
        /// <summary>
        /// LUV values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct CIELUVCOORD
        {
            /// <summary>
            /// L* value.
            /// </summary>
            public double L;
            /// <summary>
            /// u value.
            /// </summary>
            public double u;
            /// <summary>
            /// v value.
            /// </summary>
            public double v;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="L"></param>
            /// <param name="u"></param>
            /// <param name="v"></param>
            public CIELUVCOORD(double L, double u, double v)
            {
                this.L = L;
                this.u = u;
                this.v = v;
            }
        };

        /// <summary>
        /// Density values.
        /// </summary>
        [Serializable]
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct DENSITYSTRUCT
        {
            /// <summary>
            /// Visual density.
            /// </summary>
            public double v;
            /// <summary>
            /// Cyan density.
            /// </summary>
            public double c;
            /// <summary>
            /// Magenta density.
            /// </summary>
            public double m;
            /// <summary>
            /// Yellow density.
            /// </summary>
            public double y;
            /// <summary>
            /// Red density.
            /// </summary>
            public double r;
            /// <summary>
            /// Green density.
            /// </summary>
            public double g;
            /// <summary>
            /// Blue density.
            /// </summary>
            public double b;
            /// <summary>
            /// h1 density.
            /// </summary>
            public double h1;
            /// <summary>
            /// h2 density.
            /// </summary>
            public double h2;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="v">Visual density.</param>
            /// <param name="c">Cyan density.</param>
            /// <param name="m">Magenta density.</param>
            /// <param name="y">Yellow density.</param>
            /// <param name="r">Red density.</param>
            /// <param name="g">Green density.</param>
            /// <param name="b">Blue density.</param>
            /// <param name="h1">h1 density.</param>
            /// <param name="h2">h2 density.</param>
            public DENSITYSTRUCT(double v, double c, double m, double y, double r, double g, double b, double h1, double h2)
            {
                this.v = v;
                this.c = c;
                this.m = m;
                this.y = y;
                this.r = r;
                this.g = g;
                this.b = b;
                this.h1 = h1;
                this.h2 = h2;
            }

            /// <summary>
            /// Difference of two density sets, value by value.
            /// </summary>
            /// <param name="lhs">Left hand side.</param>
            /// <param name="rhs">Right hand side.</param>
            /// <returns></returns>
            public static DENSITYSTRUCT operator -(DENSITYSTRUCT lhs, DENSITYSTRUCT rhs)
            {
                var retval = new DENSITYSTRUCT
                {
                    v = lhs.v - rhs.v,
                    c = lhs.c - rhs.c,
                    m = lhs.m - rhs.m,
                    y = lhs.y - rhs.y,
                    r = lhs.r - rhs.r,
                    g = lhs.g - rhs.g,
                    b = lhs.b - rhs.b,
                    h1 = lhs.h1 - rhs.h1,
                    h2 = lhs.h2 - rhs.h2,
                };
                return retval;
            }

            #region generated Equals, ToString, GetHashCode
            /// <summary>
            /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
            /// </summary>
            /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
            /// <returns>
            ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
            /// </returns>
            public override bool Equals(object obj)
            {
                // Null or an object of another type is not equal.
                if (!(obj is DENSITYSTRUCT))
                    return false;
                var rhs = (DENSITYSTRUCT)obj;

                // Exact double comparison: values that differ only by rounding are not equal.
                return v == rhs.v && c == rhs.c && m == rhs.m && y == rhs.y && r == rhs.r && g == rhs.g && b == rhs.b && h1 == rhs.h1 && h2 == rhs.h2;
            }

            /// <summary>
            /// Returns a <see cref="System.String"/> that represents this instance.
            /// </summary>
            /// <returns>
            /// A <see cref="System.String"/> that represents this instance.
            /// </returns>
            public override string ToString()
            {
                return string.Format("v: {0} c: {1} m: {2} y: {3} r: {4} g: {5} b: {6} h1: {7} h2: {8}",
                    v, c, m, y, r, g, b, h1, h2);
            }

            /// <summary>
            /// Indicates whether the current object is equal to another object of the same type.
            /// </summary>
            /// <returns>
            /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
            /// </returns>
            /// <param name="other">An object to compare with this object.</param>
            public bool Equals(DENSITYSTRUCT other)
            {
                return other.v == v && other.c == c && other.m == m && other.y == y && other.r == r &&
                    other.g == g && other.b == b && other.h1 == h1 && other.h2 == h2;
            }

            /// <summary>
            /// Serves as a hash function for a particular type.
            /// </summary>
            /// <returns>
            /// A hash code for the current <see cref="System.Object"/>.
            /// </returns>
            public override int GetHashCode()
            {
                // unchecked lets the multiply by 397 wrap around on overflow instead of throwing
                // in a checked build.
                unchecked
                {
                    int result = v.GetHashCode();
                    result = (result * 397) ^ c.GetHashCode();
                    result = (result * 397) ^ m.GetHashCode();
                    result = (result * 397) ^ y.GetHashCode();
                    result = (result * 397) ^ r.GetHashCode();
                    result = (result * 397) ^ g.GetHashCode();
                    result = (result * 397) ^ b.GetHashCode();
                    result = (result * 397) ^ h1.GetHashCode();
                    result = (result * 397) ^ h2.GetHashCode();
                    return result;
                }
            }

            /// <summary>
            /// Implements the operator ==.
            /// </summary>
            /// <param name="left">The left.</param>
            /// <param name="right">The right.</param>
            /// <returns>
            /// The result of the operator.
            /// </returns>
            public static bool operator ==(DENSITYSTRUCT left, DENSITYSTRUCT right)
            {
                return left.Equals(right);
            }

            /// <summary>
            /// Implements the operator !=.
            /// </summary>
            /// <param name="left">The left.</param>
            /// <param name="right">The right.</param>
            /// <returns>
            /// The result of the operator.
            /// </returns>
			public static bool operator !=(DENSITYSTRUCT left, DENSITYSTRUCT right)
            {
                return !left.Equals(right);
            }
            #endregion
        };

        /// <summary>
        /// Maximum measured quantities along reflection vector.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
        public struct MAXDENINFO
        {
            public double Value;		// Maximum measured density along reflection vector.
            /// <summary>
            /// Index of the reflection array in which the maximum was found.
            /// </summary>
            public int nReflIndex;   // Reflection array that maximum was taken along.

            public MAXDENINFO(double Value, int nReflIndex)
            {
                this.Value = Value;
                this.nReflIndex = nReflIndex;
            }
        };
    }
}
