/*
 * Holds one measurement type definition. It keeps a name and family from the base class, plus an
 * 'other' text, a dimension type, default linear and angle tolerance names, and a default
 * equipment. It can be built empty, from explicit values, as a copy of another instance, or from a
 * string array whose token layout follows the comma-separated text of ToString, where the
 * equipment part is wrapped in parentheses. Equality looks only at the argument's exact type and
 * the name, and Clone goes through the copy constructor.
 */
using System;


namespace TelmeNix.Settings.Data_objects
{
    public class MeasurmentTypeDefintion:MeasurmentDefinitionObject
    {
        private String _other;
        private String _swDimType;
        private String _defaultToleranceName;
        private String _angleDefaultToleranceName;
        private Equipment _defaultEquipment;

        /// <summary>
        /// Starts with empty strings for the text fields and null for the dimension type and
        /// equipment; SWDimType reads that null as the default dimension constant.
        /// </summary>
        public MeasurmentTypeDefintion(String name, String family)
            :base(name,family)
        {
            _other = String.Empty;
            _swDimType = null;
            _defaultToleranceName = String.Empty;
            _angleDefaultToleranceName = String.Empty;
            _defaultEquipment = null;
        }

        public MeasurmentTypeDefintion(String name, String family,String other, String swDim,String defTolName, String defTolNameAng, Equipment defEq)
            :base(name,family)
        {
            _other = other;
            _swDimType = swDim;
            _defaultToleranceName = defTolName;
            _angleDefaultToleranceName = defTolNameAng;
            _defaultEquipment = defEq;
        }

        /// <summary>
        /// Copy constructor used by Clone; fields are assigned directly, so the copy refers to the
        /// same Equipment object as the source.
        /// </summary>
        public MeasurmentTypeDefintion(MeasurmentTypeDefintion otherMeas)
            : base(otherMeas) 
        {
            _other = otherMeas._other;
            _swDimType = otherMeas._swDimType;
            _defaultToleranceName = otherMeas._defaultToleranceName;
            _angleDefaultToleranceName = otherMeas._angleDefaultToleranceName;
            _defaultEquipment = otherMeas._defaultEquipment;
        }

        /// <summary>
        /// Reads positions 0 to 4 as name, family, other, dimension type and default tolerance,
        /// with empty text for any missing position. With exactly seven tokens, position 5 is
        /// skipped and position 6 is the angle tolerance, e.g. [n,f,o,d,t,"",a] gives angle
        /// tolerance a. Any length other than seven, or more than nine with the parenthesis
        /// markers, leaves angle tolerance and equipment null rather than empty.
        /// </summary>
        public MeasurmentTypeDefintion(String[] measStringArray)
            : base(String.Empty,String.Empty)
        {
            _name = ((measStringArray.Length > 0) ? measStringArray[0] : String.Empty);
            _family = ((measStringArray.Length > 1) ? measStringArray[1] : String.Empty);
            _other = ((measStringArray.Length > 2) ? measStringArray[2] : String.Empty);
            _swDimType = ((measStringArray.Length > 3) ? measStringArray[3] : String.Empty);
            _defaultToleranceName = ((measStringArray.Length > 4) ? measStringArray[4] : String.Empty);
            if (measStringArray.Length == 7)
            {
                _angleDefaultToleranceName = measStringArray[6];
            }
            else if ((measStringArray.Length > 9) && (measStringArray[5].Equals(@"(")) && (measStringArray[9].Equals(@")")))
            {
                // Rebuilds the equipment text with commas around and between the three tokens,
                // e.g. x, y and z at positions 6 to 8 give ",x,y,z,".
                _defaultEquipment = new Equipment(@"," + measStringArray[6] + @"," + measStringArray[7] + @"," + measStringArray[8] + @",");
                _angleDefaultToleranceName = ((measStringArray.Length > 10) ? measStringArray[10] : String.Empty);
            }
        }

        public override string Family
        {
            get
            {
                return base._family;
            }
            // Setting a family discards any 'other' text, so a stale value cannot reappear when
            // the family is later set to the other constant.
            set
            {
                base._family = value;
                _other = String.Empty;
            }
        }

        public override string DefaultToleranceName
        {
            get
            {
                return _defaultToleranceName;
            }
            set
            {
                _defaultToleranceName = value;
            }
        }


        public override string AngleDefaultToleranceName
        {
            get
            {
                return _angleDefaultToleranceName;
            }
            set
            {
                _angleDefaultToleranceName = value;
            }
        }


        public String Other
        {
            get
            {
                // Returns null rather than the stored text unless the family is exactly the other
                // constant.
                if ((Family == null) || (!Family.Equals(MeasurmentsDataRow.CONST_OTHER))) return null;
                return _other;
            }
            set
            {
                _other = value;
            }
        }


        public Equipment DefaultEquipment
        {
            get
            {
                return _defaultEquipment;
            }
            set
            {
                _defaultEquipment = value;
            }
        }

        public String SWDimType
        {
            get
            {
                // A null or empty dimension type reads as the default dimension constant.
                if (String.IsNullOrEmpty(_swDimType)) return MeasurmentsDataRow.CONST_DIMENSION;
                return _swDimType;
            }
            set { _swDimType = value; }
        }

        /// <summary>
        /// Appends other, dimension type and default tolerance after the base text, each followed
        /// by a comma; a null dimension type prints as nothing here, unlike SWDimType. The
        /// parenthesised equipment text appears only when it is non-empty, and the angle tolerance
        /// always comes last.
        /// </summary>
        public override string ToString()
        {
            String str = base.ToString() + _other + @"," + _swDimType + @"," + _defaultToleranceName + @"," ;
            if (_defaultEquipment != null && _defaultEquipment.EquipmentFullString!=null && !_defaultEquipment.EquipmentFullString.Equals(String.Empty))
            {
                str += @"(" + _defaultEquipment.EquipmentFullString + @")";
            }
            str += @"," + _angleDefaultToleranceName;
            return str;

        }

        /// <summary>
        /// The argument must be exactly this class, not a subclass such as StructureTypeDefintion;
        /// names are then compared with RtfHelpers.SameTextAndFormatting.
        /// </summary>
        public override bool Equals(object obj)
        {
            Type otherType = obj.GetType();
            return (otherType.Equals(typeof(MeasurmentTypeDefintion)) && RtfHelpers.SameTextAndFormatting(this.Name, ((MeasurmentTypeDefintion)obj)._name));

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override object Clone()
        {
            return new MeasurmentTypeDefintion(this);
        }
    }
}
