/*
 * A fixed-size container of four values of T, one per measurement condition. The values can be
 * reached by integer index, by EMeasurementCondition, or through the M0 to M3 properties, and all
 * of these read and write the same backing array.
 */
using System.Linq;
using AlraLio.ColorEnumerations;

namespace eXactScanning
{
    public class ConditionCollection<T>
    {
        public ConditionCollection() 
        {
            items = new T[4];
        }

        public ConditionCollection(ConditionCollection<T> original)
        {
            // ToArray gives the copy its own array, so later writes to either collection don't
            // affect the other; reference-type elements are still shared.
            items = original.items.ToArray();
        }

        public ConditionCollection(T m0, T m1, T m2, T m3)
        {
            items = new[] {m0,m1,m2,m3};
        }

        private T[] items;

        public T this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public T this[EMeasurementCondition index]
        {
            // The enum is cast to int and used as an array index, so only values 0 to 3 are valid;
            // any other value throws IndexOutOfRangeException.
            get { return this[(int)index]; }
            set { this[(int)index] = value; }
        }

        public T M0
        {
            get { return this[EMeasurementCondition.M0]; }
            set { this[EMeasurementCondition.M0] = value; }
        }

        public T M1
        {
            get { return this[EMeasurementCondition.M1]; }
            set { this[EMeasurementCondition.M1] = value; }
        }

        public T M2
        {
            get { return this[EMeasurementCondition.M2]; }
            set { this[EMeasurementCondition.M2] = value; }
        }

        public T M3
        {
            get { return this[EMeasurementCondition.M3]; }
            set { this[EMeasurementCondition.M3] = value; }
        }
    }
}
