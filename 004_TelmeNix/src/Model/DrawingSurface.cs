using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using TelmeNix.Definitions;

namespace TelmeNix.Drawing
{
    /// <summary>
    /// A surface symbol read from the drawing XML. The scanner writes the symbol's own values as the
    /// last child elements of the object, after the common ones, in a fixed order.
    /// </summary>
    public abstract class DrawingSurface : DrawingObject
    {
        protected DrawingSurface(XmlNode xnode)
            : base(xnode)
        {
        }

        /// <summary>
        /// The texts of the last count child elements, in document order.
        /// </summary>
        protected static string[] ReadTrailingValues(XmlNode xnode, int count)
        {
            List<string> values = xnode.ChildNodes.OfType<XmlElement>().Select(e => e.InnerText).ToList();
            while (values.Count < count)
            {
                values.Insert(0, string.Empty);
            }
            return values.Skip(values.Count - count).ToArray();
        }

        /// <summary>
        /// The symbol's values as one text, empty when it has none.
        /// </summary>
        public abstract string GetSurfaceCode();

        /// <summary>
        /// The symbol drawn as it appears on the drawing, or null.
        /// </summary>
        public abstract Image CreateImageTypeFromSurface();

        internal static string JoinNonEmpty(IEnumerable<string> parts)
        {
            return string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p) && p.Trim().Length > 0));
        }

        internal static T ParseEnum<T>(string text) where T : struct
        {
            T value;
            return System.Enum.TryParse(text, true, out value) ? value : default(T);
        }
    }

    /// <summary>
    /// A datum of the drawing; its letter is the text of the datum tag (its non-empty text parts).
    /// </summary>
    internal sealed class DatumObject : DrawingObject
    {
        public DatumObject(XmlNode xnode)
            : base(xnode)
        {
        }

        public string GetDatum()
        {
            return DrawingSurface.JoinNonEmpty(new[] { DrawingObjectText.TextParts.Above, DrawingObjectText.TextParts.Prefix,
                DrawingObjectText.TextParts.Suffix, DrawingObjectText.TextParts.Under }.Select(p => Text.GetTextPart(p)));
        }
    }
}

namespace TelmeNix
{
    using TelmeNix.Drawing;

    /// <summary>
    /// A surface finish symbol: all-around flag, seven texts and the lay direction, as the scanner
    /// writes them.
    /// </summary>
    public sealed class DrawingObjectState : DrawingSurface
    {
        private readonly bool isEnabled;
        private readonly string[] texts;
        private readonly TelmeNix_Definitions.ELayDirection direction;

        public DrawingObjectState(XmlNode drawingObjectNode)
            : base(drawingObjectNode)
        {
            string[] values = ReadTrailingValues(drawingObjectNode, 9);
            bool.TryParse(values[0], out isEnabled);
            texts = values.Skip(1).Take(7).ToArray();
            direction = ParseEnum<TelmeNix_Definitions.ELayDirection>(values[8]);
        }

        public bool GetIsEnabled() { return isEnabled; }
        public string GetTitle() { return texts[0]; }
        public string GetDescription() { return texts[1]; }
        public string GetPattern() { return texts[2]; }
        public string GetColor() { return texts[3]; }
        public string GetWeight() { return texts[4]; }
        public string GetSpacing() { return texts[5]; }
        public string GetAngle() { return texts[6]; }
        public TelmeNix_Definitions.ELayDirection GetDirection() { return direction; }

        public override string GetSurfaceCode()
        {
            string lay = direction == TelmeNix_Definitions.ELayDirection.None ? string.Empty : direction.ToString();
            return JoinNonEmpty(texts.Concat(new[] { lay }));
        }

        public override Image CreateImageTypeFromSurface()
        {
            object[] values = new object[] { isEnabled, texts[0], texts[1], texts[2], texts[3], texts[4], texts[5], texts[6], direction };
            return SurfaceTextureRenderer.RenderSurfaceBitmap(TelmeNix_Definitions.ESurfaceType.Basic, false, values);
        }
    }

    /// <summary>
    /// A JIS (2013) surface texture symbol: the texture shape and the texts above and below it.
    /// </summary>
    public sealed class JisSurfaceObject : DrawingSurface
    {
        private readonly TelmeNix_Definitions.EJisSurfaceTexture texture;
        private readonly string upperText;
        private readonly string lowerText;

        public JisSurfaceObject(XmlNode drawingObjectNode)
            : base(drawingObjectNode)
        {
            string[] values = ReadTrailingValues(drawingObjectNode, 3);
            texture = ParseEnum<TelmeNix_Definitions.EJisSurfaceTexture>(values[0]);
            upperText = values[1];
            lowerText = values[2];
        }

        public TelmeNix_Definitions.EJisSurfaceTexture GetTexture() { return texture; }
        public string GetUpperText() { return upperText; }
        public string GetLowerText() { return lowerText; }

        public override string GetSurfaceCode()
        {
            string shape = texture == TelmeNix_Definitions.EJisSurfaceTexture.None ? string.Empty : texture.ToString();
            return JoinNonEmpty(new[] { shape, upperText, lowerText });
        }

        public override Image CreateImageTypeFromSurface()
        {
            return SurfaceTextureRenderer.RenderSurfaceBitmap(TelmeNix_Definitions.ESurfaceType.Basic, true,
                new object[] { texture, upperText, lowerText });
        }
    }
}
