// Stand-in of the SolidWorks API for running the add-in here, not SolidWorks: the SwConst enums the
// add-in uses, with only the members it names. Values follow the SolidWorks API's numbers
// (OpenDoc6 option 1 = Silent; SetText 1..4 = prefix, suffix, callout above, callout below).
namespace SwConst
{
    public enum swDocumentTypes_e
    {
        swDocNONE = 0,
        swDocPART = 1,
        swDocASSEMBLY = 2,
        swDocDRAWING = 3
    }

    public enum swSelectType_e
    {
        swSelGTOLS = 13,
        swSelDIMENSIONS = 14,
        swSelSFSYMBOLS = 35,
        swSelDATUMTAGS = 36
    }

    public enum swSaveAsOptions_e
    {
        swSaveAsOptions_Silent = 1,
        swSaveAsOptions_SaveReferenced = 4
    }

    public enum swSaveAsVersion_e
    {
        swSaveAsCurrentVersion = 0
    }

    public enum swOpenDocOptions_e
    {
        swOpenDocOptions_Silent = 1
    }

    public enum swDimensionTextParts_e
    {
        swDimensionTextPrefix = 1,
        swDimensionTextSuffix = 2,
        swDimensionTextCalloutAbove = 3,
        swDimensionTextCalloutBelow = 4
    }

    public enum swTolType_e
    {
        swTolBASIC = 1,
        swTolBILAT = 2,
        swTolLIMIT = 3,
        swTolSYMMETRIC = 4
    }

    public enum swLengthUnit_e
    {
        swMM = 0,
        swCM = 1,
        swMETER = 2,
        swINCHES = 3,
        swFEET = 4,
        swFEETINCHES = 5,
        swANGSTROM = 6,
        swNANOMETER = 7,
        swMICRON = 8,
        swMIL = 9,
        swUIN = 10
    }
}
