/*
 * A measured dimension is written to XML and compared with a previous scan. The constructor keeps
 * the numeric value, its ToleranceValues and both precisions, and ParseDimension splits the
 * display text into value, bounds, prefix, suffix and a no-tolerance flag. WriteXml writes the
 * formatted number, the optional numeric tolerance block, the parsed text pieces and a marker
 * flag. MatchXml reads the last content node of the scanned object's last segment, and if its name
 * matches adds a pooled marker for each differing text piece. A non-empty pattern is then passed
 * to AppendValueXml.
 */
#region Using Directives

using System;
using System.Xml;

using DrawingScan.Objects;
using GlobalFunctions = TelmeNix.Tools.GlobalFunctions;

#endregion

#region Class MeasurementObject

internal sealed class MeasurementObject : DrawingObject
{
	/// <summary>
	/// Whether the raw dimension text contains the pooled substring 1108736581. It is written and
	/// compared as True or False.
	/// </summary>
	private bool								_containsMarker;
	private double								_value;
	private string								_displayValue;
	private int									_precision;
	private string								_prefix;
	private string								_suffix;
	private bool								_withoutTolerance;
	private int									_tolerancePrecision;
	private DrawingObject.ToleranceValues		_tolerance;
	private string								_upper;
	private string								_lower;

	public MeasurementObject( string fullName, string name, string viewName, string sheetName, double value, DrawingObject.ToleranceValues tolerance, int precision, int tolerancePrecision, string text, string aboveText, string prefixText, string suffixText, string belowText, double[] position, bool isInspection )
		: base( fullName, name, viewName, sheetName, aboveText, prefixText, suffixText, belowText, position, isInspection )
	{
		_value				= value;
		_tolerance			= tolerance;
		_precision			= precision;
		_tolerancePrecision	= tolerancePrecision;
		// Checked on the raw text before ParseDimension splits it.
		_containsMarker		= text.Contains( StringPool.GetString( 1108736581 ) );
		ParseDimension( text, out _displayValue, out _lower, out _upper, out _prefix, out _suffix, out _withoutTolerance );
	}

	#region Public properties

	public override string FullName
	{
		get
		{
			return fullName;
		}
	}

	public override string Name
	{
		get
		{
			return name;
		}
	}

	#endregion

	#region Internal methods

	internal override void WriteXml( ref XmlTextWriter xtWriter )
	{
		xtWriter.WriteStartElement( StringPool.GetString( 1108733483 ) );

		base.WriteBaseXml( ref xtWriter );

		// The format string is the pooled specifier followed by _precision; for example, a
		// precision of 3 appends 3. The invariant culture keeps the decimal separator a period
		// whatever the machine's locale.
		string num = _value.ToString( String.Concat( StringPool.GetString( 1108733458 ), _precision ),
			System.Globalization.CultureInfo.InvariantCulture );

		xtWriter.WriteElementString( StringPool.GetString( 1108732516 ), num );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		// The numeric tolerance block is written only when a ToleranceValues object was passed in.
		// Its bounds use _tolerancePrecision, and IsSet is written as True or False.
		if( _tolerance != null )
		{
			string lower = _tolerance.Lower.ToString( String.Concat( StringPool.GetString( 1108733458 ), _tolerancePrecision ),
				System.Globalization.CultureInfo.InvariantCulture );
			string upper = _tolerance.Upper.ToString( String.Concat( StringPool.GetString( 1108733458 ), _tolerancePrecision ),
				System.Globalization.CultureInfo.InvariantCulture );

			xtWriter.WriteStartElement( StringPool.GetString( 1108732811 ) );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108733450 ), String.Concat( _tolerance.IsSet ) );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732318 ), lower );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732304 ), upper );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteEndElement();
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		}

		xtWriter.WriteElementString( StringPool.GetString( 1108733688 ), _displayValue );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		int displayPrecision = GlobalFunctions.GetPrecision( _displayValue );
		xtWriter.WriteElementString( StringPool.GetString( 1108733668 ), String.Concat( displayPrecision ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		if( !_prefix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteElementString( StringPool.GetString( 1108733641 ), _prefix );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		}

		if( !_suffix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteElementString( StringPool.GetString( 1108733623 ), _suffix );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		}

		// The parsed text bounds are written whenever ParseDimension reported a tolerance, even if
		// both are empty, unlike ToleranceObject's test that both bounds are non-empty.
		if( !_withoutTolerance )
		{
			xtWriter.WriteStartElement( StringPool.GetString( 1108733598 ) );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732318 ), _lower );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732304 ), _upper );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteEndElement();
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		}

		xtWriter.WriteElementString( StringPool.GetString( 1108733574 ), String.Concat( _containsMarker, String.Empty ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// Change detection rests on the parsed display text, prefix, suffix, text bounds and marker
	/// flag. The formatted number and the numeric tolerance block are not read back.
	/// </summary>
	internal override void MatchXml( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		XmlNode xnCurrentValue = GetLastContentNode( xnChanged );

		string pattern = StringPool.GetString( 1108736453 );
		if( xnCurrentValue.Name.Equals( StringPool.GetString( 1108733483 ) ) )
		{
			XmlNode xn = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108736793 ) );
			pattern = text.CompareTexts( ref xn );

			XmlNode xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733688 ) );
			if( ( xnText != null ) && !xnText.InnerText.Equals( _displayValue ) )
			{
				pattern = pattern + StringPool.GetString( 1108733302 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733641 ) );
			// && binds tighter than ||, so a missing stored prefix counts as a change only when
			// the current prefix is non-empty. The suffix check below works the same way.
			if( ( xnText != null ) && !xnText.InnerText.Equals( _prefix ) ||
				( xnText == null ) && !_prefix.Equals( String.Empty ) )
			{
				pattern = pattern + StringPool.GetString( 1108733278 );
			}
			
			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733623 ) );
			if( ( xnText != null ) && !xnText.InnerText.Equals( _suffix ) ||
				( xnText == null ) && !_suffix.Equals( String.Empty ) )
			{
				pattern = pattern + StringPool.GetString( 1108733248 );
			}
			
			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733598 ) );
			// No stored bounds while a tolerance is now present adds one marker. Stored bounds are
			// compared one by one, using the shared lower and upper pieces between this class's
			// opening and closing pieces.
			if( ( xnText == null ) && !_withoutTolerance )
			{
				pattern = pattern + StringPool.GetString( 1108733227 );
			}
			else if( xnText != null )
			{
				XmlNode xnLower = xnText.SelectSingleNode( StringPool.GetString( 1108732318 ) );
				XmlNode xnUpper = xnText.SelectSingleNode( StringPool.GetString( 1108732304 ) );
				if( !_lower.Equals( xnLower.InnerText ) || !_upper.Equals( xnUpper.InnerText ) )
				{
					pattern = pattern + StringPool.GetString( 1108733419 );
					if( !_lower.Equals( xnLower.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732052 );
					}
					if( !_upper.Equals( xnUpper.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732043 );
					}
					pattern = pattern + StringPool.GetString( 1108733390 );
				}
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733574 ) );
			// bool.ToString gives the same True or False text that String.Concat wrote, so an
			// unchanged flag compares equal.
			if( ( xnText != null ) && !xnText.InnerText.Equals( _containsMarker.ToString() ) )
			{
				pattern = pattern + StringPool.GetString( 1108733362 );
			}
		}

		if( pattern.Equals( String.Empty ) )
			return;

		AppendValueXml( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	#endregion
}

#endregion
