using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetChangedPatientsRequest : ISBASeriazable
    {
        /// <summary>
        /// Public fields, not properties; XmlSerializer includes both.
        /// </summary>
        public string appStartDate = "";
        public string appEndDate = "";
        public string patientDobStartDate = "";
        public string patientDobEndDate = "";
        public string emailRequired = "0"; //  (ZERO to search any patient (Default), ONE to ONLY search patients that have email)

        /// <summary>
        /// Null fields are omitted when serialized, unlike the empty-string fields above, which
        /// always appear.
        /// </summary>
        public string sex = null;
        public string zip = null;
        public string providerId = null;
        public string apptTypeId = null;
        public string locationId = null;
        public string diseaseCode = null;
        public string drugCode = null;

        public string patientIds = "";
        public string apptLastModifiedStart = null;

        public string apptLastModifiedEnd = null;

        // constructor (sets default values for object)
        public EvleviaGetChangedPatientsRequest()
        {
            // Repeats the field initializer; both must change together to alter the default.
            emailRequired = "0";  //(ZERO to search any patient (Default), ONE to ONLY search patients that have email)
        }

    }
}
