/*
 * Creates a style filter from a LookAndFeelStyleFilterType value. The enum's numeric value indexes
 * a table of concrete filter classes, and Activator builds a new instance through that class's
 * public parameterless constructor.
 */
using System;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelStyleFilterManager {
		/// <summary>
		/// The table order must match the enum's numeric values; a value past the end throws
		/// IndexOutOfRangeException.
		/// </summary>
		static Type[] filterDefaultClass = new Type[] {typeof(LookAndFeelStyleGradientFilter), 
																									 typeof(LookAndFeelStyleAlphaFilter),
																									 typeof(LookAndFeelStyleShadowFilter),
																									 typeof(LookAndFeelStyleBlurFilter),
																									 typeof(LookAndFeelStyleGlowFilter)};
		public LookAndFeelStyleFilterManager() {}

		static private Type GetDefaultClass(LookAndFeelStyleFilterType filterType) {
			return filterDefaultClass[(int)filterType];
		}

		static public LookAndFeelStyleFilter CreateFilter(LookAndFeelStyleFilterType filterType) {
			return (LookAndFeelStyleFilter)Activator.CreateInstance(GetDefaultClass(filterType));
		}
    }
}
