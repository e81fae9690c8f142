/*
 * COM-visible contract that carries the data of one PMI item through paired setters and getters
 * for each kind of payload, plus its color, subtype and standard. Structured payloads go in by ref
 * and come back as return values. Color and the enum values go in by value.
 */
using System;
using System.Runtime.InteropServices;

namespace UnifiedInterop
{
    [Guid("5202ea51-e604-370c-9184-65143386c060")]
    [ComVisible(true)]
    public interface IPMIItem {
        void SetPMICoordinateSystemData(ref DRARINIXCoOrdinateSystem DRARINIXCoordSysData_in);
        void SetPMIAttribReferenceData(ref DRARINIXAttribReference DRARINIXAttribReference_in);
        void SetPMIAnnotationData(ref DRARINIXGenericPMIAnnotation DRARINIXGenericPMI_in);
        /// <summary>
        /// The getter is spelled GetEsDataSubType, which differs in case from this setter, so a
        /// client that binds by name must match each spelling.
        /// </summary>
        void SetEsDataSubtype(ESDATASUBTYPE EsDataType_in);
        void SetColor(DRARINIXColor CCEcolor_in);
        DRARINIXCoOrdinateSystem GetPMICoordinateSystemData();
        DRARINIXAttribReference GetPMIAttribReferenceData();
        DRARINIXGenericPMIAnnotation GetPMIAnnotationData();
        DRARINIXColor GetColor();
        DRARINIXGenericPMIDimension GetPMIDimensionData();
        void SetPMIDimensionData(ref DRARINIXGenericPMIDimension AttribDimension_in);
        void SetPMIPolyLineData(ref CCEPMIPolylineData DRARINIXPolyLineData_in);
        CCEPMIPolylineData GetPMIPolyLineData();
        void SetPMIDatumData(ref DRARINIXGenericPMIDatum DRARINIXGenericDatumData_in);
        DRARINIXGenericPMIDatum GetPMIDatumData();
        void SetPMIRoughnessData(ref DRARINIXGenericPMIRoughness DRARINIXGenericRoughnessData_in);
        DRARINIXGenericPMIRoughness GetPMIRoughnessData();
        void SetEsStandardtype(DRARINIX_PMI_STANDARD EsStandardType_in);
        DRARINIX_PMI_STANDARD GetEsStandardtype();
        /// <summary>
        /// Returns the value that SetEsDataSubtype takes, despite the different capitalisation.
        /// </summary>
        ESDATASUBTYPE GetEsDataSubType();
    }
} ;
