using System;
using System.Collections.Generic;

namespace eXactScanning.Interpolation
{
    /// <summary>
    /// Implements a single data point to be used with data interpolation methods.
    /// </summary>
    public class ReflPoint
    {
        /// <summary>
        /// Create a new instance of an interpolation point.
        /// </summary>
        /// <param name="x">The X coordinate of the data point.</param>
        /// <param name="y">The y coordinate of the data point.</param>
        public ReflPoint(int x, double y)
        {
            m_CoordX = x;
            m_CoordY = y;
        }

        /// <summary>
        /// Used for population sorting by "X" coordinate
        /// </summary>
        int m_CoordX;
        /// <summary>
        /// Used for population sorting by "Y" coordinate
        /// </summary>
        double m_CoordY;

        /// <summary>
        /// The X coordinate of the data point.
        /// </summary>
        public int X { get { return m_CoordX; } }
        /// <summary>
        /// The Y coordinate of the data point.
        /// </summary>
        public double Y { get { return m_CoordY; } }

        /// <summary>
        /// Compare this ReflPoint instance to another one.
        /// </summary>
        /// <param name="obj">An object compatible with a call by IComparer</param>
        /// <returns>-1 if this instance is less than <paramref name="obj"/>, 1 if it is greater,
        /// or 0 if they are identical.</returns>
        public int CompareTo(object obj)
        {
            // Orders by X only, so points sharing X compare as 0 even when Y differs, unlike
            // Equals. A null obj throws NullReferenceException, another type InvalidCastException.
            ReflPoint comp = (ReflPoint)obj;

            return X.CompareTo(comp.X);
        }

        /// <summary>
        /// Display the text representation of this ReflPoint.
        /// </summary>
        public override string ToString()
        {
            // Y is formatted with the current culture, so the decimal mark varies by locale.
            return String.Format("X:{0} Y:{1}", X, Y);
        }

        /// <summary>
        /// Get the hash code for this ReflPoint.
        /// </summary>
        public override int GetHashCode()
        {
            // Equal X and Y give equal hashes, matching Equals; points that differ can still
            // collide.
            return X.GetHashCode() ^ Y.GetHashCode();
        }

        /// <summary>
        /// Compare this ReflPoint instance to another one for equality.
        /// </summary>
        /// <param name="obj">The object to compare to.</param>
        /// <returns>True, if <paramref name="obj"/> is identical to this instance, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            ReflPoint comp = obj as ReflPoint;
            if (comp == null)
                return false;

            // Exact double comparison: Y values that differ only by rounding are unequal, and a
            // NaN Y never equals itself.
            return (X == comp.X && Y == comp.Y);
        }
    }
}
