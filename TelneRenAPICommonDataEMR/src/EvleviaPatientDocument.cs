/*
 * Base for patient posts: appointment fields as strings plus a patient record that each instance
 * creates up front.
 */
using System.Xml.Serialization;
using TelneRen.API.Common;

namespace TelneRen.API.Common.Data.EMR
{
    public abstract class EvleviaPatientDocument : ISBASeriazable
    {
        // these are EMR appoitment propertires
        public string apptId { get; set; }
        public string apptTs { get; set; }
        public string apptTypeId { get; set; }
        public string providerId { get; set; }
        public string locationId { get; set; }

        public EvleviaPatientBase patientInfo { get; set; }

        public EvleviaPatientDocument()
        {
            // Subclass constructors may replace this instance with their own.
            patientInfo = new EvleviaPatientBase();
        }
    }
}
