/*
 * Drawing annotations are written to XML and compared with a previous scan's XML; the annotation
 * kinds are plain text, balloons, matched symbols with patterns and two-part tolerances. A
 * scored-point ordering type and a linked name/value item round out the set. Writing goes through
 * WriteXml: it opens an element named by a StringPool key, writes the shared fields through
 * WriteBaseXml, then writes the type's own fields. Matching goes through MatchXml: it takes the
 * scanned object's segments element, its last segment and that segment's last content node. Only
 * if that node has the same element name WriteXml uses does it build a pattern from the text
 * comparison plus one pooled marker per differing field, and a non-empty pattern is handed to
 * AppendValueXml.
 */
#region Using Directives

using System;
using System.Xml;

using DrawingScan.Objects;
using GlobalFunctions = TelmeNix.Tools.GlobalFunctions;

#endregion

#region Class TextObject

/// <summary>
/// Text annotation with no fields of its own. Everything it writes and compares comes from the
/// base, and FullName returns the full name passed in rather than reusing the short name as
/// BalloonObject and MatchedObject do.
/// </summary>
internal sealed class TextObject : DrawingObject
{
	public TextObject( string fullName, string name, string viewName, string sheetName, string aboveText, string prefixText, string suffixText, string belowText, double[] position, bool isInspection )
		: base( fullName, name, viewName, sheetName, aboveText, prefixText, suffixText, belowText, position, isInspection )
	{}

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

	/// <summary>
	/// Wraps the base fields in an element named by key 1108736476. MatchXml tests the previous
	/// node's name against that same key, so the two must stay equal or no previous node is
	/// recognised as a text object.
	/// </summary>
	internal override void WriteXml( ref XmlTextWriter xtWriter )
	{
		xtWriter.WriteStartElement( StringPool.GetString( 1108736476 ) );

		base.WriteBaseXml( ref xtWriter );

		xtWriter.WriteEndElement();
		// Layout whitespace between sibling elements. XmlTextWriter.WriteWhitespace throws
		// ArgumentException on any non-whitespace character, so every pooled string passed to it
		// must be whitespace only.
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// Only the last segment of the scanned object is considered; earlier segments are not read.
	/// GetLastContentNode picks the node inside that segment that is compared with this object.
	/// </summary>
	internal override void MatchXml( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		// The scanned object node must contain a segments child, because the next line reads
		// LastChild from the result without a null check.
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		XmlNode xnCurrentValue = GetLastContentNode( xnChanged );

		// This initial pattern is kept when the previous node is of another kind. Whether a
		// segment is then appended depends only on whether this pooled value is empty.
		string pattern = StringPool.GetString( 1108736453 );
		if( xnCurrentValue.Name.Equals( StringPool.GetString( 1108736476 ) ) )
		{
			XmlNode xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108736793 ) );
			// The base text comparison replaces the initial pattern rather than adding to it, so
			// its result is the start that any field markers are appended to.
			pattern = text.CompareTexts( ref xnText );
		}

		// An empty pattern means nothing differed, and no segment is added.
		if( pattern.Equals( String.Empty ) )
			return;

		// The segments element just read is passed on, together with the bound-box name and the
		// pattern.
		AppendValueXml( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	#endregion
}

#endregion

#region Class BalloonObject

/// <summary>
/// Balloon annotation that adds one field, _refbal, which is written as an extra child and compared
/// in MatchXml. It also supplies the per-item segment output used by WriteItemXml and
/// AppendItemXml.
/// </summary>
internal sealed class BalloonObject : DrawingObject
{
	/// <summary>
	/// Stored as given. It is written under key 1108734393 and compared against the previous node's
	/// child with the same key.
	/// </summary>
	private readonly string                     _refbal;

	/// <summary>
	/// A balloon has no full name or text of its own, so those base fields are passed as
	/// empty strings and the name is used for both FullName and Name.
	/// </summary>
	public BalloonObject( string name, string viewName, string sheetName, string refbal,
		double[] position, bool isInspection )
		: base( String.Empty, name, viewName, sheetName, String.Empty, String.Empty, String.Empty, String.Empty, position,
			isInspection )
	{
		_refbal		= refbal;
	}

	#region Public properties

	/// <summary>
	/// Returns the short name because the constructor passes an empty full name to the base.
	/// </summary>
	public override string FullName
	{
		get
		{
			return name;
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
		// Same shape as TextObject's WriteXml with its own element key, plus the _refbal child.
		// Whitespace is written after that child and again after the outer element.
		xtWriter.WriteStartElement( StringPool.GetString( 1108734412 ) );

		base.WriteBaseXml( ref xtWriter );

		xtWriter.WriteStartElement( StringPool.GetString( 1108734393 ) );
		xtWriter.WriteString( _refbal );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// Same flow as TextObject's MatchXml, keyed on the balloon element name 1108734412, with one
	/// extra check for _refbal after the text comparison.
	/// </summary>
	internal override void MatchXml( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		XmlNode xnCurrentValue = GetLastContentNode( xnChanged );

		string pattern = StringPool.GetString( 1108736453 );
		if( xnCurrentValue.Name.Equals( StringPool.GetString( 1108734412 ) ) )
		{
			XmlNode xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108736793 ) );
			pattern = text.CompareTexts( ref xnText );

			XmlNode xnRef = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108734393 ) );
			// The marker is appended only when the previous node has the child and its text
			// differs, so a node without the child never adds it. Example: a stored value of A1
			// against a current _refbal of A2 appends the marker; a stored value of A2 leaves the
			// pattern as it was.
			if( ( xnRef != null ) && ( !xnRef.InnerText.Equals( _refbal ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108734381 );
			}
		}

		if( pattern.Equals( String.Empty ) )
			return;

		AppendValueXml( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	/// <summary>
	/// Writes one item segment: the name and ballonNum as separate children, then WriteWrappedXml
	/// adds the bound-box content before the segment closes. AppendItemXml builds the same children
	/// in a DOM, so the two must be kept in step.
	/// </summary>
	internal override void WriteItemXml( ref XmlTextWriter xtWriter, string boundBoxes )
	{
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteStartElement( StringPool.GetString( 1108736363 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteElementString( StringPool.GetString( 1108736728 ), name );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		// String.Concat with an empty string yields ballonNum's ToString form as the element text.
		xtWriter.WriteElementString( StringPool.GetString( 1108736660 ), String.Concat( ballonNum, String.Empty ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		WriteWrappedXml( ref xtWriter, boundBoxes );

		xtWriter.WriteEndElement();
	}

	/// <summary>
	/// DOM counterpart of WriteItemXml. Every node is created by xDocPrevious because XmlDocument
	/// rejects appending a node owned by another document. The name and number are filled in,
	/// AppendInnerXml adds the rest, and the segment is appended as the last child of xeRecordset.
	/// </summary>
	internal override void AppendItemXml( ref XmlDocument xDocPrevious, ref XmlElement xeRecordset, string boundBoxes )
	{
		XmlElement xeSegment = xDocPrevious.CreateElement( StringPool.GetString( 1108736363 ) );
		XmlElement xeName = xDocPrevious.CreateElement( StringPool.GetString( 1108736728 ) );
		xeName.InnerText = name;
		xeSegment.AppendChild( xeName );
		XmlElement xeBalloon = xDocPrevious.CreateElement( StringPool.GetString( 1108736660 ) );
		xeBalloon.InnerText = String.Concat( ballonNum, String.Empty );
		xeSegment.AppendChild( xeBalloon );
		AppendInnerXml( xDocPrevious, boundBoxes, xeSegment );

		xeRecordset.AppendChild( xeSegment );
	}

	#endregion
}

#endregion

#region Class ScoredPoint

/// <summary>
/// Offset and weight pair ordered by weight descending, then by offset ascending, so sorting a list
/// puts the heaviest point first.
/// </summary>
internal sealed class ScoredPoint : IComparable
{
	public double			Offset;
	public double			Weight;
    
	public ScoredPoint( double offset, double weight )
	{
		this.Offset	= offset;
        this.Weight	= weight;
    }

	public int CompareTo( object o )
	{
        // A null or non-ScoredPoint argument fails the is test and throws ArgumentException
        // instead of being ordered.
        if( !( o is ScoredPoint ) )
			throw new ArgumentException( StringPool.GetString( 1108733342 ) );
		
        // Negating the result reverses the weight order. Example: weights 5 and 3 compare as 1,
        // which becomes -1, so the point with weight 5 sorts first.
        int compare = Weight.CompareTo( ((ScoredPoint) o).Weight ) * -1;

        // Equal weights fall back to offset ascending. Example: two points of weight 4 at offsets
        // 2 and 1 sort as 1, then 2.
        return compare != 0 ? compare : Offset.CompareTo( ((ScoredPoint) o).Offset );
    }
}

#endregion

#region Class MatchedObject

/// <summary>
/// Base for symbols that carry a matching mode. It returns the short name for both FullName and
/// Name and adds the mode to the shared XML, so PatternObject's call to base.WriteBaseXml ends up
/// here.
/// </summary>
internal abstract class MatchedObject : DrawingObject
{
	/// <summary>
	/// The values are fixed integers, but WriteBaseXml writes the member name, not the number.
	/// </summary>
	public enum MatchingMode
	{
		Basic					= 0,
		MachingRequired			= 1,
		MachingProhibited		= 2,
		None					= 3
	}

	private readonly MatchingMode					_controlType;

	#region Constructor

	public MatchedObject( string fullName, string name, string viewName, string sheetName, string aboveText, string prefixText, string suffixText, string belowText, double[] position, MatchingMode controlType, bool isInspection )
		: base( fullName, name, viewName, sheetName, aboveText, prefixText, suffixText, belowText, position, isInspection )
	{
		_controlType		= controlType;
	}

	#endregion

	#region Static helpers

	/// <summary>
	/// Matching mode of a surface finish symbol type (swSFSymType_e); the JIS kinds map to the
	/// same modes as the plain ones.
	/// </summary>
	internal static MatchingMode GetMatchingMode( int symbolType )
	{
		// Example: symbol type 9 returns MachingRequired, the same as 1. Any type not listed, such
		// as 3, returns None.
		switch( symbolType )
		{
			case 0:		// swSFBasic
			case 8:		// swSFJIS_Basic
				return MatchingMode.Basic;
			case 1:		// swSFMachining_Req
			case 9:		// swSFJIS_Machining_Req
				return MatchingMode.MachingRequired;
			case 2:		// swSFDont_Machine
			case 7:		// swSFJIS_No_Machining
				return MatchingMode.MachingProhibited;
			default:
				return MatchingMode.None;
		}
	}

	/// <summary>
	/// Kind of a JIS surface texture symbol (swSFJIS_Surface_Texture_1..4 = 3..6).
	/// </summary>
	internal static DatumObject.DatumKind GetDatumKind( int surfaceTexture )
	{
		// Example: 5 maps to Three. Values 0 to 2 and anything above 6 map to None.
		switch( surfaceTexture )
		{
			case 3:
				return DatumObject.DatumKind.One;
			case 4:
				return DatumObject.DatumKind.Two;
			case 5:
				return DatumObject.DatumKind.Three;
			case 6:
				return DatumObject.DatumKind.Four;
			default:
				return DatumObject.DatumKind.None;
		}
	}

	#endregion

	#region Public properties

	public override string FullName
	{
		get
		{
			return name;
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

	/// <summary>
	/// Adds one element after the shared fields. Derived WriteXml methods call it inside their own
	/// open element, so the mode lands inside that element.
	/// </summary>
	internal override void WriteBaseXml( ref XmlTextWriter xtWriter )
	{
		base.WriteBaseXml( ref xtWriter );

		// String.Concat on the enum yields its member name, such as MachingProhibited, or the
		// plain number for a value outside the enum.
		xtWriter.WriteElementString( StringPool.GetString( 1108735815 ), String.Concat( _controlType, String.Empty ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	#endregion
}

#endregion

#region Class PatternObject

/// <summary>
/// Matched symbol with a circular flag, the original text, left, right and bottom texts, three
/// description strings and a pattern kind. WriteXml writes each as its own child, and MatchXml
/// looks each one up again by the same key.
/// </summary>
internal sealed class PatternObject : MatchedObject
{
	#region Enums

	public enum PatternKind
	{
		None					= 0,
		Circular				= 1,
		Crossed					= 2,
		MultiDirectional		= 3,
		Parallel				= 4,
		Perpendicular			= 5,
		Radial					= 6,
		Particulate				= 7
	}

	#endregion
    
	private readonly bool						_circular;
	private readonly string						_original;
	private readonly string						_leftText;
	private readonly string						_rightText;
	private readonly string						_bottomText;
	private readonly string						_leadersDescription;
	private readonly string						_tailsDescription;
	private readonly string						_tailDescription;
	private readonly PatternKind				_radialType;

	/// <summary>
	/// type2, type3 and type4 go to the leaders, tails and tail descriptions in that order.
	/// radialType is cast without a range check, so an int outside 0 to 7 is kept as an undefined
	/// PatternKind.
	/// </summary>
	public PatternObject( string fullName, string name, string viewName, string sheetName, string aboveText, string prefixText, string suffixText, string belowText, double[] position, MatchingMode controlType, bool circular, string original, string left, string right, string bottom, string type2, string type3, string type4, int radialType, bool isInspection )
		: base( fullName, name, viewName, sheetName, aboveText, prefixText, suffixText, belowText, position, controlType, isInspection )
	{
		_circular			= circular;
		_original			= original;
		_leftText			= left;
		_rightText			= right;
		_bottomText			= bottom;
		_leadersDescription	= type2;
		_tailsDescription	= type3;
		_tailDescription	= type4;
		_radialType			= (PatternKind) radialType;
	}

	/// <summary>
	/// Child order here does not matter to MatchXml, which finds each child by key. What must stay
	/// in step is that each key written is the key read back.
	/// </summary>
	internal override void WriteXml( ref XmlTextWriter xtWriter )
	{
		xtWriter.WriteStartElement( StringPool.GetString( 1108733024 ) );

		base.WriteBaseXml( ref xtWriter );
        
		xtWriter.WriteStartElement( StringPool.GetString( 1108733003 ) );
		// The bool is written as True or False, the same text MatchXml builds for its comparison.
		xtWriter.WriteString( String.Concat( _circular, String.Empty ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108732981 ) );
		xtWriter.WriteString( _original );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108732960 ) );
		xtWriter.WriteString( _leftText );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108732947 ) );
		xtWriter.WriteString( _rightText );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
        
		xtWriter.WriteStartElement( StringPool.GetString( 1108733170 ) );
		xtWriter.WriteString( _bottomText );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108733145 ) );
		xtWriter.WriteString( _leadersDescription );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108733126 ) );
		xtWriter.WriteString( _tailsDescription );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108733097 ) );
		xtWriter.WriteString( _tailDescription );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteStartElement( StringPool.GetString( 1108733072 ) );
		// Defined kinds are written by name, such as Radial; an undefined value such as 9 is
		// written as 9.
		xtWriter.WriteString( String.Concat( _radialType, String.Empty ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// A child missing from the previous node is skipped rather than flagged, so an absent child
	/// never adds a marker. Only a present child whose text differs does.
	/// </summary>
	internal override void MatchXml( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		XmlNode xnCurrentValue = GetLastContentNode( xnChanged );

		string pattern = StringPool.GetString( 1108736453 );
		// The name test uses the same key WriteXml opens with, 1108733024.
		if( xnCurrentValue.Name.Equals( StringPool.GetString( 1108733024 ) ) )
		{
			XmlNode xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108736793 ) );
			pattern = text.CompareTexts( ref xnText );

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733003 ) );
			// Both sides use String.Concat of the bool, and string.Equals compares ordinally and
			// case-sensitively, so True matches only True.
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( String.Concat( _circular, String.Empty ) ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108733066 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732981 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _original ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730736 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732960 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _leftText ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730719 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732947 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _rightText ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730694 );
			}
			
			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733170 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _bottomText ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730657 );
			}
			
			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733145 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _leadersDescription ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730628 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733126 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _tailsDescription ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730861 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733097 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _tailDescription ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730828 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108733072 ) );
			// Compares using the same name-or-number text WriteXml produced, so an undefined kind
			// written as 9 still matches 9.
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( String.Concat( _radialType, String.Empty ) ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108730807 );
			}
		}
        
		if( pattern.Equals( String.Empty ) )
			return;

		AppendValueXml( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	/// <summary>
	/// Same segment layout as BalloonObject.WriteItemXml: the name and ballonNum children, then the
	/// wrapped bound-box content.
	/// </summary>
	internal override void WriteItemXml( ref XmlTextWriter xtWriter, string boundBoxes )
	{
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteStartElement( StringPool.GetString( 1108736363 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		xtWriter.WriteElementString( StringPool.GetString( 1108736728 ), name );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108736660 ), String.Concat( ballonNum, String.Empty ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );

		WriteWrappedXml( ref xtWriter, boundBoxes );

		xtWriter.WriteEndElement();
	}

	/// <summary>
	/// DOM counterpart of WriteItemXml. It builds the same name and number children in xDocPrevious
	/// and appends the segment at the end of xeRecordset.
	/// </summary>
	internal override void AppendItemXml( ref XmlDocument xDocPrevious, ref XmlElement xeRecordset, string boundBoxes )
	{
		XmlElement xeSegment = xDocPrevious.CreateElement( StringPool.GetString( 1108736363 ) );
		XmlElement xeName = xDocPrevious.CreateElement( StringPool.GetString( 1108736728 ) );
		xeName.InnerText = name;
		xeSegment.AppendChild( xeName );
		XmlElement xeBalloon = xDocPrevious.CreateElement( StringPool.GetString( 1108736660 ) );
		xeBalloon.InnerText = String.Concat( ballonNum, String.Empty );
		xeSegment.AppendChild( xeBalloon );
		AppendInnerXml( xDocPrevious, boundBoxes, xeSegment );

		xeRecordset.AppendChild( xeSegment );
	}
}

#endregion

#region Class ToleranceObject

/// <summary>
/// Two-part dimension. The constructor splits text1 and text2 with ParseDimension into value,
/// lower, upper, prefix and suffix for the primary and secondary parts. Each part has its own
/// element keys, but the lower and upper children share keys 1108732318 and 1108732304.
/// </summary>
internal sealed class ToleranceObject : DrawingObject
{
	private readonly string						_primaryValue;
	private readonly string						_primaryLower;
	private readonly string						_primaryUpper;
	private readonly string						_primaryPrefix;
	private readonly string						_primarySuffix;
	private readonly string						_secondaryValue;
	private readonly string						_secondaryLower;
	private readonly string						_secondaryUpper;
	private readonly string						_secondaryPrefix;
	private readonly string						_secondarySuffix;

	public ToleranceObject( string fullName, string name, string viewName, string sheetName, string text1, string text2, string aboveText, string prefixText, string suffixText, string belowText, double[] position, bool isInspection )
		: base( fullName, name, viewName, sheetName, aboveText, prefixText, suffixText, belowText, position, isInspection )
	{
		bool primaryWithoutTolerance;
		ParseDimension( text1, out _primaryValue, out _primaryLower, out _primaryUpper, out _primaryPrefix, out _primarySuffix, out primaryWithoutTolerance );
		bool secondaryWithoutTolerance;
		ParseDimension( text2, out _secondaryValue, out _secondaryLower, out _secondaryUpper, out _secondaryPrefix, out _secondarySuffix, out secondaryWithoutTolerance );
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
		xtWriter.WriteStartElement( StringPool.GetString( 1108732166 ) );

		base.WriteBaseXml( ref xtWriter );
        
		xtWriter.WriteElementString( StringPool.GetString( 1108732516 ), _primaryValue );
		// The precision is derived from the value text by GlobalFunctions.GetPrecision and written
		// beside it. MatchXml does not compare it.
		int primaryPrecision = GlobalFunctions.GetPrecision( _primaryValue );
		xtWriter.WriteElementString( StringPool.GetString( 1108732403 ), String.Concat( primaryPrecision ) );

		// A prefix made only of whitespace is not written.
		if( !_primaryPrefix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732376 ), _primaryPrefix );
		}
		
		if( !_primarySuffix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732356 ), _primarySuffix );
		}
		
		// The tolerance block is written only when both bounds are non-empty. Example: an upper
		// bound of +0.1 with an empty lower bound writes no block at all.
		if( !_primaryUpper.Equals( String.Empty ) && !_primaryLower.Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteStartElement( StringPool.GetString( 1108732337 ) );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732318 ), _primaryLower );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732304 ), _primaryUpper );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteEndElement();
		}
        
		// The secondary part follows the same rules with its own keys.
		xtWriter.WriteElementString( StringPool.GetString( 1108732298 ), _secondaryValue );
		int secondaryPrecision = GlobalFunctions.GetPrecision( _secondaryValue );
		xtWriter.WriteElementString( StringPool.GetString( 1108732030 ), String.Concat( secondaryPrecision ) );

		if( !_secondaryPrefix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732011 ), _secondaryPrefix );
		}
		
		if( !_secondarySuffix.Trim().Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108731991 ), _secondarySuffix );
		}

		if( !_secondaryUpper.Equals( String.Empty ) && !_secondaryLower.Equals( String.Empty ) )
		{
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteStartElement( StringPool.GetString( 1108731964 ) );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732318 ), _secondaryLower );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteElementString( StringPool.GetString( 1108732304 ), _secondaryUpper );
			xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
			xtWriter.WriteEndElement();
		}

		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// Same flow as the other MatchXml methods, keyed on 1108732166. After the text comparison it
	/// appends markers for the value, prefix, suffix and tolerance block of each part.
	/// </summary>
	internal override void MatchXml( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		XmlNode xnCurrentValue = GetLastContentNode( xnChanged );

		string pattern = StringPool.GetString( 1108736453 );
		// Only a previous node written by this class's WriteXml passes this name test.
		if( xnCurrentValue.Name.Equals( StringPool.GetString( 1108732166 ) ) )
		{
			XmlNode xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108736793 ) );
			pattern = text.CompareTexts( ref xnText );

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732516 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _primaryValue ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108731945 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732376 ) );
			// && binds tighter than ||, so a marker is added when the stored prefix differs, or
			// when none was stored and one exists now. No stored prefix and an empty current
			// prefix add nothing.
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _primaryPrefix ) ) ||
				( xnText == null ) && ( !_primaryPrefix.Equals( String.Empty ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108731929 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732356 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _primarySuffix ) ) ||
				( xnText == null ) && ( !_primarySuffix.Equals( String.Empty ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108731905 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732337 ) );
			// No stored block and both bounds now present adds one marker. A stored block leads to
			// comparing the bounds one by one.
			if( ( xnText == null ) && !_primaryUpper.Equals( String.Empty ) && !_primaryLower.Equals( String.Empty ) )
			{
				pattern = pattern + StringPool.GetString( 1108732138 );
			}
			else if( xnText != null )
			{
				XmlNode xnLower = xnText.SelectSingleNode( StringPool.GetString( 1108732318 ) );
				XmlNode xnUpper = xnText.SelectSingleNode( StringPool.GetString( 1108732304 ) );
				// Example: a stored lower of -0.1 and upper of 0.2 against current values of -0.1
				// and 0.3 appends the opening piece, then only the upper piece 1108732043, then
				// the closing piece. A stored block compared with empty current bounds flags both
				// bounds.
				if( !_primaryLower.Equals( xnLower.InnerText ) || !_primaryUpper.Equals( xnUpper.InnerText ) )
				{
					pattern = pattern + StringPool.GetString( 1108732076 );
					if( !_primaryLower.Equals( xnLower.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732052 );
					}
					if( !_primaryUpper.Equals( xnUpper.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732043 );
					}
					pattern = pattern + StringPool.GetString( 1108733818 );
				}
			}

			// The secondary checks mirror the primary ones with their own markers. They reuse the
			// shared lower and upper pieces between a different opening and closing pair.
			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732298 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _secondaryValue ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108733795 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108732011 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _secondaryPrefix ) ) ||
				( xnText == null ) && ( !_secondaryPrefix.Equals( String.Empty ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108733779 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108731991 ) );
			if( ( xnText != null ) && ( !xnText.InnerText.Equals( _secondarySuffix ) ) ||
				( xnText == null ) && ( !_secondarySuffix.Equals( String.Empty ) ) )
			{
				pattern = pattern + StringPool.GetString( 1108733755 );
			}

			xnText = xnCurrentValue.SelectSingleNode( StringPool.GetString( 1108731964 ) );
			// Same three outcomes as the primary block, keyed on 1108731964.
			if( ( xnText == null ) && !_secondaryUpper.Equals( String.Empty ) && !_secondaryLower.Equals( String.Empty ) )
			{
				pattern = pattern + StringPool.GetString( 1108733724 );
			}
			else if( xnText != null )
			{
				XmlNode xnLower = xnText.SelectSingleNode( StringPool.GetString( 1108732318 ) );
				XmlNode xnUpper = xnText.SelectSingleNode( StringPool.GetString( 1108732304 ) );
				if( !_secondaryLower.Equals( xnLower.InnerText ) || !_secondaryUpper.Equals( xnUpper.InnerText ) )
				{
					pattern = pattern + StringPool.GetString( 1108733926 );
					if( !_secondaryLower.Equals( xnLower.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732052 );
					}
					if( !_secondaryUpper.Equals( xnUpper.InnerText ) )
					{
						pattern = pattern + StringPool.GetString( 1108732043 );
					}
					pattern = pattern + StringPool.GetString( 1108733902 );
				}
			}
		}

		if( pattern.Equals( String.Empty ) )
			return;

		AppendValueXml( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	#endregion
}

#endregion

#region Class LinkedItem

/// <summary>
/// Name, value and text triple that writes itself either flat or wrapped in a segment and builds
/// the wrapped form in a DOM. It compares itself against the last stored segment using
/// state-attribute rules rather than the DrawingObject path.
/// </summary>
internal sealed class LinkedItem
{
	private string						_name;
	private string						_value;
	private string						_text;
	private bool						_enabled;

	public LinkedItem( string name, string value, string text, bool enabled )
	{
		_name		= name;
		_value		= value;
		_text		= text;
		_enabled	= enabled;
	}

	public bool IsEnabled()
	{
		return _enabled;
	}

	/// <summary>
	/// Flat form: name, value and text sit directly under the item element, with no segment and no
	/// state.
	/// </summary>
	internal void WriteItem( ref XmlTextWriter xtWriter )
	{
		xtWriter.WriteStartElement( StringPool.GetString( 1108737174 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108736719 ), _name );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108732516 ), _value );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108730789 ), _text );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// Wrapped form: value and text sit inside a segment whose name attribute is boundBoxes and
	/// whose state attribute has pooled value 1108736277, the same state AppendCurrentEntry sets.
	/// Separate whitespace keys are used for each nesting depth.
	/// </summary>
	internal void WriteItemWithPath( ref XmlTextWriter xtWriter, string boundBoxes )
	{
		xtWriter.WriteStartElement( StringPool.GetString( 1108737174 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108736719 ), _name );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteStartElement( StringPool.GetString( 1108736332 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736322 ) );
		xtWriter.WriteStartElement( StringPool.GetString( 1108736308 ) );
		xtWriter.WriteAttributeString( StringPool.GetString( 1108736719 ), boundBoxes );
		xtWriter.WriteAttributeString( StringPool.GetString( 1108736290 ), StringPool.GetString( 1108736277 ) );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108730770 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108732516 ), _value );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108730770 ) );
		xtWriter.WriteElementString( StringPool.GetString( 1108730789 ), _text );
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736322 ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736347 ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
		xtWriter.WriteEndElement();
		xtWriter.WriteWhitespace( StringPool.GetString( 1108736780 ) );
	}

	/// <summary>
	/// DOM counterpart of WriteItemWithPath with the same element and attribute keys. Here the text
	/// child is appended before the value child, so readers find them by name, as CompareItem does.
	/// </summary>
	internal void CreateItem( ref XmlDocument xDocPrevious, ref XmlElement xeRecordset, string boundBoxes )
	{
		XmlElement xeItem = xDocPrevious.CreateElement( StringPool.GetString( 1108737174 ) );
		XmlElement xeName = xDocPrevious.CreateElement( StringPool.GetString( 1108736719 ) );
		xeName.InnerText = _name;
		xeItem.AppendChild( xeName );
		XmlElement xeSegments = xDocPrevious.CreateElement( StringPool.GetString( 1108736332 ) );
		XmlElement xeSegment = xDocPrevious.CreateElement( StringPool.GetString( 1108736308 ) );
		xeSegment.SetAttribute( StringPool.GetString( 1108736719 ), boundBoxes );
		xeSegment.SetAttribute( StringPool.GetString( 1108736290 ), StringPool.GetString( 1108736277 ) );
		XmlElement xeValue = xDocPrevious.CreateElement( StringPool.GetString( 1108732516 ) );
		xeValue.InnerText = _value;
		XmlElement xeText = xDocPrevious.CreateElement( StringPool.GetString( 1108730789 ) );
		xeText.InnerText = _text;
		xeSegment.AppendChild( xeText );
		xeSegment.AppendChild( xeValue );
		xeSegments.AppendChild( xeSegment );
		xeItem.AppendChild( xeSegments );
		xeRecordset.AppendChild( xeItem );
	}

	internal void CompareItem( XmlDocument xDocPrevious, XmlNode xnScannedObject, string boundBoxes )
	{
		XmlNode xnSegments = xnScannedObject.SelectSingleNode( StringPool.GetString( 1108736332 ) );
		XmlNode xnChanged = xnSegments.LastChild;
		// The attribute indexer returns null when the last segment has no state attribute; both
		// later checks allow for that.
		XmlAttribute xaState = xnChanged.Attributes[StringPool.GetString( 1108736290 )];

		string pattern = StringPool.GetString( 1108736453 );
		// Value and text are compared only when the state is present and differs from 1108737157.
		// Otherwise the pattern keeps its pooled initial value.
		if( ( xaState != null ) && !xaState.InnerText.Equals( StringPool.GetString( 1108737157 ) ) )
		{
			XmlNode xnValue = xnChanged.SelectSingleNode( StringPool.GetString( 1108732516 ) );
			XmlNode xnText = xnChanged.SelectSingleNode( StringPool.GetString( 1108730789 ) );
			bool valueMatches = ( xnValue != null ) && xnValue.InnerText.Equals( _value );
			bool textMatches = ( xnText != null ) && xnText.InnerText.Equals( _text );
			// If both match, nothing changed and the method returns. If exactly one matches, the
			// pattern becomes the marker for the other field. If neither matches, the initial
			// value is kept.
			if( valueMatches && textMatches )
			{
				pattern = String.Empty;
			}
			else if( valueMatches || textMatches )
			{
				// Example: a stored value of 5 and text of A against current values of 5 and B
				// give valueMatches true, so the text marker 1108730757 is used.
				if( !valueMatches )
				{
					pattern = StringPool.GetString( 1108731945 );
				}
				else
				{
					pattern = StringPool.GetString( 1108730757 );
				}
			}
		}

		if( pattern.Equals( String.Empty ) )
			return;

		// A last segment in state 1108737157 gets a plain segment with the current value and text
		// and no pattern, provided the pattern was not empty. Every other case records the pattern
		// through AppendChangedEntry.
		if( ( xaState != null ) && xaState.InnerText.Equals( StringPool.GetString( 1108737157 ) ) )
		{
			AppendCurrentEntry( xDocPrevious, boundBoxes, xnSegments );
			return;
		}

		AppendChangedEntry( xDocPrevious, boundBoxes, xnSegments, pattern );
	}

	/// <summary>
	/// Appends, as the last child of the segments element, a segment named by boundBoxes with state
	/// 1108736277, holding the value and then the text.
	/// </summary>
	private void AppendCurrentEntry( XmlDocument xDocPrevious, string boundBoxes, XmlNode xnSegments )
	{
		XmlElement xeSegment = xDocPrevious.CreateElement( StringPool.GetString( 1108736308 ) );
		xeSegment.SetAttribute( StringPool.GetString( 1108736719 ), boundBoxes );
		xeSegment.SetAttribute( StringPool.GetString( 1108736290 ), StringPool.GetString( 1108736277 ) );
		xnSegments.AppendChild( xeSegment );
		XmlElement xeValue = xDocPrevious.CreateElement( StringPool.GetString( 1108732516 ) );
		// InnerText stores the value as plain text, so angle brackets and ampersands are kept
		// as written.
		xeValue.InnerText = _value;
		xeSegment.AppendChild( xeValue );
		XmlElement xeText = xDocPrevious.CreateElement( StringPool.GetString( 1108730789 ) );
		xeText.InnerText = _text;
		xeSegment.AppendChild( xeText );
	}

	/// <summary>
	/// Same layout as AppendCurrentEntry, but with state 1108736266 and a pattern child placed
	/// first.
	/// </summary>
	private void AppendChangedEntry( XmlDocument xDocPrevious, string boundBoxes, XmlNode xnSegments, string pattern )
	{
		XmlElement xeSegment = xDocPrevious.CreateElement( StringPool.GetString( 1108736308 ) );
		xeSegment.SetAttribute( StringPool.GetString( 1108736719 ), boundBoxes );
		xeSegment.SetAttribute( StringPool.GetString( 1108736290 ), StringPool.GetString( 1108736266 ) );
		xnSegments.AppendChild( xeSegment );
		XmlElement xePattern = xDocPrevious.CreateElement( StringPool.GetString( 1108736504 ) );
		// InnerXml parses the pattern as markup, unlike the InnerText values. The pooled pieces
		// joined into it must together form well-formed content, or XmlDocument throws
		// XmlException.
		xePattern.InnerXml = pattern;
		xeSegment.AppendChild( xePattern );
		XmlElement xeValue = xDocPrevious.CreateElement( StringPool.GetString( 1108732516 ) );
		xeValue.InnerText = _value;
		xeSegment.AppendChild( xeValue );
		XmlElement xeText = xDocPrevious.CreateElement( StringPool.GetString( 1108730789 ) );
		xeText.InnerText = _text;
		xeSegment.AppendChild( xeText );
	}
}

#endregion
