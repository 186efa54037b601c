using System;

namespace eXactScanning
{
    public static class Extensions
    {
        /// <summary>
        /// Returns true if this is equal to another string, ignoring the case of the characters.
        /// </summary>
        public static bool EqualsIgnoreCase(this String input, string compareTo)
        {
            return compareTo.ToLower().Equals(input.ToLower());
        }
    }
}
