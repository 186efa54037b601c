/*
 * Picks a default calibration space from two process-wide flags that callers must set first. Each
 * setter stores its value and marks it as set; Initialize clears only the marks, so lookups throw
 * again until the setters run.
 */
using System;

namespace AlraLio.ColorEnumerations
{
	public static class CalSpaceTypeUtility
	{
		private static bool _isSpectroEyeEnabled;
		private static bool _wasIsSpectroEyeEnabledInitialized;
		private static bool _isCapricorn;
		private static bool _wasIsCapricornInitialized;

		public static void SetSpectroEyeEnabled(bool isSpectroEyeEnabled)
		{
			_isSpectroEyeEnabled = isSpectroEyeEnabled;
			_wasIsSpectroEyeEnabledInitialized = true;
		}

		internal static void Initialize()
		{
			_wasIsCapricornInitialized = false;
			_wasIsSpectroEyeEnabledInitialized = false;
		}

		public static void SetIsCapricorn(bool isCapricorn)
		{
			_isCapricorn = isCapricorn;
			_wasIsCapricornInitialized = true;
		}

		public static ECalSpaceType GetDefaultCalSpace(bool isCapricorn)
		{
			// This check runs before the isCapricorn branch, so even a true argument throws until
			// SetSpectroEyeEnabled has been called.
			if (!_wasIsSpectroEyeEnabledInitialized) throw new ApplicationException("You cannot call the method 'GetDefaultCalSpace()' or 'GetDefaultCalSpace(bool)' without first calling 'SetSpectroEyeEnabled()'");
			if (isCapricorn) return ECalSpaceType.ALRALIO08;
			return _isSpectroEyeEnabled ? ECalSpaceType.FORMER_GT : ECalSpaceType.FORMER_XR;
		}

		public static ECalSpaceType GetDefaultCalSpace()
		{
			// Needs both setters: this method checks one flag and the overload it calls checks the
			// other.
			if (!_wasIsCapricornInitialized) throw new ApplicationException("You cannot call the method 'GetDefaultCalSpace()' without first calling 'SetIsCapricorn()'");
			return GetDefaultCalSpace(_isCapricorn);
		}
	}
}
