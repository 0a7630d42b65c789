using System;
using System.Collections.Generic;

namespace TelmeNix.Settings.Data_objects
{
    /// <summary>
    /// Base of the measurement definitions of the settings (measurement types and structures):
    /// a name and a family, and the stored form of a definition in the settings file.
    /// </summary>
    public class MeasurmentDefinitionObject
    {
        protected String _name;
        protected String _family;

        public MeasurmentDefinitionObject(String name, String family)
        {
            _name = name;
            _family = family;
        }

        public MeasurmentDefinitionObject(MeasurmentDefinitionObject other)
        {
            _name = other._name;
            _family = other._family;
        }

        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual String Family
        {
            get { return _family; }
            set { _family = value; }
        }

        /// <summary>The kind a definition is offered for; the same as its family.</summary>
        public String Type
        {
            get { return Family; }
        }

        public virtual String DefaultToleranceName
        {
            get { return String.Empty; }
            set { }
        }

        public virtual String AngleDefaultToleranceName
        {
            get { return String.Empty; }
            set { }
        }

        public virtual object Clone()
        {
            return new MeasurmentDefinitionObject(this);
        }

        /// <summary>
        /// "name,family," : the leading fields of the comma form MeasurmentTypeDefintion extends.
        /// </summary>
        public override string ToString()
        {
            return _name + @"," + _family + @",";
        }

        /// <summary>
        /// The stored form of a definition, one entry of the list SettingsDB.LoadMeasurmentSetting
        /// reads back: its parts joined by the list separator. A measurement type gives the fields
        /// of its comma form (an equipment's fields become parts between "(" and ")"); a structure
        /// gives name, structure marker, its members joined by commas, its kind and location type.
        /// </summary>
        public static object MeasToObject(MeasurmentDefinitionObject mdo)
        {
            string separator = StringResolver.DecodeString(-1831804988);
            StructureTypeDefintion structure = mdo as StructureTypeDefintion;
            if (structure == null)
            {
                return String.Join(separator, mdo.ToString().Replace('\t', ',').Split(','));
            }
            List<string> members = new List<string>();
            for (int i = 0; i < structure.Count; i++)
            {
                members.Add(structure[i]);
            }
            ShapeStructureDefinition shape = mdo as ShapeStructureDefinition;
            string kind = shape == null ? StringResolver.DecodeString(-1831832732) : "Shape";
            string locationType = shape == null ? String.Empty : (shape.LocationType ?? String.Empty);
            return String.Join(separator, new[] { mdo.Name, StringResolver.DecodeString(-1831799249), String.Join(",", members), kind, locationType });
        }
    }
}
