// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: drawing annotations held in
// memory (names, texts, positions, values), so that a host or test can put them into a document's
// selection. Each one's GetNext... answers the object set in its Next field.
using System.Collections.Generic;

namespace SldWorks
{
    public class AnnotationClass : Annotation
    {
        private readonly string name;
        private double[] position = new double[3];

        public AnnotationClass(string name, params string[] texts)
        {
            this.name = name;
            Display = new DisplayDataClass(texts);
        }

        public DisplayDataClass Display { get; private set; }

        public string GetName()
        {
            return name;
        }

        public object GetPosition()
        {
            return position.Clone();
        }

        public bool SetPosition(double X, double Y, double Z)
        {
            position = new double[] { X, Y, Z };
            return true;
        }

        public object GetDisplayData()
        {
            return Display;
        }

        /// <summary>Leaders are not drawn here.</summary>
        public bool SetLeader3(int LeaderStyle, int LeaderSide, bool SmartArrowHeadStyle, bool Perpendicular, bool AllAround, bool MultiJog)
        {
            return true;
        }
    }

    /// <summary>Texts of an annotation, all with one height (metres) and angle (radians).</summary>
    public class DisplayDataClass : DisplayData
    {
        public readonly List<string> Texts;

        public DisplayDataClass(string[] texts)
        {
            Texts = new List<string>(texts);
            TextHeight = 0.0035;
        }

        public double TextHeight { get; set; }

        public double TextAngle { get; set; }

        public int GetTextCount()
        {
            return Texts.Count;
        }

        public string GetTextAtIndex(int Index)
        {
            return Texts[Index];
        }

        public double GetTextHeightAtIndex(int Index)
        {
            return TextHeight;
        }

        public double GetTextAngleAtIndex(int Index)
        {
            return TextAngle;
        }
    }

    public class NoteClass : Note
    {
        private readonly AnnotationClass annotation;

        public NoteClass(AnnotationClass annotation)
        {
            this.annotation = annotation;
        }

        public double Angle { get; set; }

        public object GetAnnotation()
        {
            return annotation;
        }

        public bool SetHeight(double Height)
        {
            annotation.Display.TextHeight = Height;
            return true;
        }
    }

    /// <summary>A dimension's value (metres) and tolerance; Name is its FullName before the '@'.</summary>
    public class DimensionClass : Dimension
    {
        public DimensionClass(string fullName)
        {
            FullName = fullName;
            Name = fullName.Split('@')[0];
            Tolerance = new DimensionToleranceClass();
        }

        public string FullName { get; private set; }

        public string Name { get; set; }

        public double Value { get; set; }

        public DimensionTolerance Tolerance { get; set; }

        /// <summary>Not a chamfer dimension.</summary>
        public bool GetSystemChamferValues(ref double Length, ref double Angle)
        {
            return false;
        }
    }

    public class DimensionToleranceClass : DimensionTolerance
    {
        public int Type { get; set; }

        public double MaxValue { get; set; }

        public double MinValue { get; set; }

        public double GetMaxValue()
        {
            return MaxValue;
        }

        public double GetMinValue()
        {
            return MinValue;
        }
    }

    /// <summary>A dimension as shown on a drawing, with its texts by swDimensionTextParts_e.</summary>
    public class DisplayDimensionClass : DisplayDimension
    {
        private readonly Dictionary<int, string> texts = new Dictionary<int, string>();
        private readonly AnnotationClass annotation;
        private readonly DimensionClass dimension;
        private bool useDocDual = true;

        public DisplayDimensionClass(DimensionClass dimension, AnnotationClass annotation)
        {
            this.dimension = dimension;
            this.annotation = annotation;
            TextFormat = new TextFormatClass { CharHeight = 0.0035 };
            PrimaryPrecision = 2;
            PrimaryTolPrecision = 2;
        }

        public DisplayDimension Next { get; set; }

        public bool HoleCallout { get; set; }

        public bool Inspection { get; set; }

        public TextFormat TextFormat { get; private set; }

        public int PrimaryPrecision { get; set; }

        public int PrimaryTolPrecision { get; set; }

        public object GetNext3()
        {
            return Next;
        }

        public object GetAnnotation()
        {
            return annotation;
        }

        public object GetDimension()
        {
            return dimension;
        }

        /// <summary>
        /// Index is ignored, so every index gives the same single dimension. In SolidWorks a
        /// display dimension can hold more than one dimension, such as a chamfer's, picked by this
        /// index.
        /// </summary>
        public Dimension GetDimension2(int Index)
        {
            return dimension;
        }

        public bool IsHoleCallout()
        {
            return HoleCallout;
        }

        /// <summary>A text part never set reads as empty.</summary>
        public string GetText(int WhichText)
        {
            string text;
            return texts.TryGetValue(WhichText, out text) ? text : string.Empty;
        }

        public void SetText(int WhichText, string Text)
        {
            texts[WhichText] = Text;
        }

        public TextFormat IGetTextFormat()
        {
            return TextFormat;
        }

        /// <summary>
        /// TextFormatType is not read, so the given format always replaces the current one.
        /// SolidWorks can use that argument to apply the document's default text format instead.
        /// </summary>
        public bool SetTextFormat(int TextFormatType, object TextFormat)
        {
            this.TextFormat = (TextFormat)TextFormat;
            return true;
        }

        public bool GetUseDocDual()
        {
            return useDocDual;
        }

        public void SetDual(bool UseDocSetting)
        {
            useDocDual = UseDocSetting;
        }

        public int GetPrimaryPrecision()
        {
            return PrimaryPrecision;
        }

        public int GetPrimaryTolPrecision()
        {
            return PrimaryTolPrecision;
        }
    }

    /// <summary>A geometric tolerance; each frame holds its five values (tolerance 1, tolerance 2, datums 1-3).</summary>
    public class GtolClass : Gtol
    {
        private readonly AnnotationClass annotation;

        public readonly List<string[]> Frames = new List<string[]>();

        public GtolClass(AnnotationClass annotation)
        {
            this.annotation = annotation;
            Height = 0.007;
            PTZHeight = string.Empty;
        }

        public Gtol Next { get; set; }

        public double Height { get; set; }

        public string PTZHeight { get; set; }

        public object GetAnnotation()
        {
            return annotation;
        }

        public object GetNextGTOL()
        {
            return Next;
        }

        /// <summary>
        /// This always gives false, so callers never meet a composite frame. SolidWorks reports
        /// whether the tolerance uses one.
        /// </summary>
        public bool GetCompositeFrame()
        {
            return false;
        }

        public int GetFrameCount()
        {
            return Frames.Count;
        }

        public int GetTextCount()
        {
            return annotation.Display.GetTextCount();
        }

        public string GetTextAtIndex(int Index)
        {
            return annotation.Display.GetTextAtIndex(Index);
        }

        public double GetTextHeightAtIndex(int Index)
        {
            return annotation.Display.GetTextHeightAtIndex(Index);
        }

        public double GetHeight()
        {
            return Height;
        }

        public string GetPTZHeight()
        {
            return PTZHeight;
        }

        /// <summary>Frames are numbered from 1; a frame not held gives null.</summary>
        public object GetFrameValues(short FrameNumber)
        {
            return FrameNumber < 1 || FrameNumber > Frames.Count ? null : Frames[FrameNumber - 1].Clone();
        }

        /// <summary>Frame symbols are not held: null, as the API gives for none.</summary>
        public object GetFrameSymbols2(short FrameNumber)
        {
            return null;
        }

        /// <summary>
        /// Diameter symbols are not held, so every frame gives null. SolidWorks returns the frame's
        /// diameter-symbol flags.
        /// </summary>
        public object GetFrameDiameterSymbols(short FrameNumber)
        {
            return null;
        }

        public bool SetFrameValues(short FrameNumber, string Tol1, string Tol2, string Datum1, string Datum2, string Datum3)
        {
            while (Frames.Count < FrameNumber)
            {
                Frames.Add(new string[5]);
            }
            Frames[FrameNumber - 1] = new string[] { Tol1, Tol2, Datum1, Datum2, Datum3 };
            return true;
        }
    }

    public class DatumTagClass : DatumTag
    {
        private readonly AnnotationClass annotation;

        public DatumTagClass(AnnotationClass annotation, string label)
        {
            this.annotation = annotation;
            Label = label;
        }

        public DatumTag Next { get; set; }

        public string Label { get; set; }

        public object GetAnnotation()
        {
            return annotation;
        }

        public object GetNext()
        {
            return Next;
        }

        public string GetLabel()
        {
            return Label;
        }

        public double GetTextHeightAtIndex(int Index)
        {
            return annotation.Display.GetTextHeightAtIndex(Index);
        }
    }

    /// <summary>A surface finish symbol with its texts by index and its symbol, lay and texture codes.</summary>
    public class SFSymbolClass : SFSymbol
    {
        private readonly AnnotationClass annotation;

        public readonly Dictionary<int, string> Texts = new Dictionary<int, string>();

        public SFSymbolClass(AnnotationClass annotation)
        {
            this.annotation = annotation;
        }

        public SFSymbol Next { get; set; }

        public int Symbol { get; set; }

        public bool AllAround { get; set; }

        public int DirectionOfLay { get; set; }

        public int SurfaceTexture { get; set; }

        public object GetAnnotation()
        {
            return annotation;
        }

        public object GetNext()
        {
            return Next;
        }

        public int GetSymbol()
        {
            return Symbol;
        }

        public bool GetSymbolAllAround()
        {
            return AllAround;
        }

        /// <summary>A text never set reads as empty.</summary>
        public string GetText(int Index)
        {
            string text;
            return Texts.TryGetValue(Index, out text) ? text : string.Empty;
        }

        public int GetDirectionOfLay()
        {
            return DirectionOfLay;
        }

        public int GetSymbolSurfaceTexture()
        {
            return SurfaceTexture;
        }

        public double GetTextHeightAtIndex(int Index)
        {
            return annotation.Display.GetTextHeightAtIndex(Index);
        }
    }
}
