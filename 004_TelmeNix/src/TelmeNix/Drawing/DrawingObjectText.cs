using System.Xml;

namespace TelmeNix.Drawing
{
    /// <summary>
    /// represents the a Text object belonging to a DrawingObject object.
    /// </summary>
    public class DrawingObjectText
    {
        /// <summary>
        /// These parts stay null until LoadText or ResetText runs, and every formatting or
        /// comparison method throws until then.
        /// </summary>
        private string Above;
        private string Under;
        internal bool includeValue;
        private string Prefix;
        private string Suffix;

        /// <summary>
        /// DrawingObjectText constructor;
        /// </summary>
        public DrawingObjectText()
        {
        }
        /// <summary>
        /// Gets specined part of the text object.
        /// </summary>
        /// <param name="tpart">The part to request.</param>
        /// <returns>The part.</returns>
        public string GetTextPart(TextParts tpart)
        {
            switch (tpart)
            {
                case TextParts.Above: return this.Above;
                case TextParts.Prefix: return this.Prefix;
                case TextParts.Suffix: return this.Suffix;
                case TextParts.Under: return this.Under;
                case TextParts.All: return this.ToString();
                default: return string.Empty;
            }
        }
        internal void ResetText()
        {
            Above = Prefix = Suffix = Under = string.Empty;
            includeValue = false;
        }
        internal void LoadText(XmlNode pnode)
        {
            DrawingObject.FillField(ref pnode, out Above, Sw_IGDimensionTextConstantNames.ABOVE);
            DrawingObject.FillField(ref pnode, out Prefix, Sw_IGDimensionTextConstantNames.PREFIX);
            DrawingObject.FillField(ref pnode, out Suffix, Sw_IGDimensionTextConstantNames.SUFFIX);
            DrawingObject.FillField(ref pnode, out Under, Sw_IGDimensionTextConstantNames.UNDER);
            // Both loaders clear the flag, so the value is never inserted unless code inside the
            // assembly sets it after loading.
            includeValue = false;
        }
        /// <summary>
        /// Converts the text object to string.
        /// </summary>
        /// <returns>A string representation of the text object.</returns>
        public override string ToString()
        {
            // The placeholder "dim" stands for the value and appears only when includeValue is
            // set.
            return GetStringWithVal("dim");
        }
        /// <summary>
        ///  Converts the text object to string where dim within the text is substituted by the parameter val.
        /// </summary>
        /// <param name="val">The value to replace dim within the text object.</param>
        /// <returns>A string representation of the text object.</returns>
        public string GetStringWithVal(string val)
        {
            // The parts are joined as Above; Prefix [value] Suffix; Under. For example, Above "A",
            // Prefix "2X", Suffix "", Under "B" with no value gives "A; 2X; B".
            string Above = this.Above, Prf = this.Prefix;
            if (includeValue)
                Prf += (Prf.Trim().Equals(string.Empty) ? val : " " + val);
            if (!this.Suffix.Trim().Equals(string.Empty))
                Prf += (Prf.Trim().Equals(string.Empty) ? this.Suffix : " " + this.Suffix);
            // When Above is blank, no separator is added. A blank prefix or under part still adds
            // a trailing "; " after non-blank text, so "A" with the other parts blank gives "A; ;
            // ".
            Above += (Above.Trim().Equals(string.Empty) ? Prf : "; " + Prf);
            Above += (Above.Trim().Equals(string.Empty) ? Under : "; " + Under);
            return Above;
        }
        /// <summary>
        /// Spot to if the current DrawingObjectText equals to the given object obj.
        /// </summary>
        /// <param name="obj">The object to compare with the curent DrawingObjectText.</param>
        /// <returns>True if the objects are equals otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Throws when obj is null; all four text parts must be non-null as well.
            System.Type t = obj.GetType();
            if (!t.Equals(typeof(DrawingObjectText))) return false;
            DrawingObjectText other = (DrawingObjectText)obj;
            return this.Above.Equals(other.Above) && this.Under.Equals(other.Under) && this.Prefix.Equals(other.Prefix)
                && this.Suffix.Equals(other.Suffix) && this.includeValue == other.includeValue;

        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// TelmeNix.Drawing.DrawingObjectText text parts enumeration.
        /// </summary>
        public enum TextParts
        {
            /// <summary>
            /// The above text part.
            /// </summary>
            Above,
            /// <summary>
            /// The prefix text part.
            /// </summary>
            Prefix,
            /// <summary>
            /// The suffix text part.
            /// </summary>
            Suffix,
            /// <summary>
            /// The under text part.
            /// </summary>
            Under,
            /// <summary>
            /// All text parts.
            /// </summary>
            All
        }

    }
}
