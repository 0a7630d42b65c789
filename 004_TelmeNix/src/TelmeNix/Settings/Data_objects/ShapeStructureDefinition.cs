/*
 * Structure definition that also carries an optional location type, stored as null when it is set
 * to null or empty, and written after a '|' in ToString.
 */
using System;

namespace TelmeNix.Settings.Data_objects
{
    public class ShapeStructureDefinition: StructureTypeDefintion
    {
        private String _locationType;
        public ShapeStructureDefinition(String name, bool fromSetting)
            : base(name,fromSetting)
        {
            _locationType = null;
        }

        public String LocationType
        {
            get
            {
                return _locationType;
            }
            set
            {
                if(value != null && !value.Equals(String.Empty))
                {
                    _locationType = value;
                }
                else
                {
                    _locationType = null;
                }
            }
        }

        /// <summary>
        /// Produces name=members|location, where members is the RTF text of the member list and a
        /// null location leaves nothing after the bar.
        /// </summary>
        public override string ToString()
        {
            String members = getMembersString();
            return _name + "=" + members + "|" + _locationType;
        }
    }
}
