/*
 * Wraps appointments under an <appointments> root, each written as a repeated <appointment> child
 * with no extra wrapper; the list starts empty rather than null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    [XmlRoot(ElementName = "appointments")]
    public class EvleviaAppointments: ISBASeriazable
    {
        [XmlElement("appointment")]
        public List<EvleviaAppointment> appointments { get; set; }

        public EvleviaAppointments()
        {
            appointments = new List<EvleviaAppointment>();   
        }
    }
}
