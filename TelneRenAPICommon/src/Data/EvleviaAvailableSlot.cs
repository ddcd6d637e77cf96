/*
 * Serializes open time slots as repeated <timeSlot> elements directly under <availableTimeSlots>;
 * each slot's start, end, visit type, provider and facility become string child elements named
 * after the properties.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TelneRen.API.Common.Data
{
    [XmlRoot(ElementName = "availableTimeSlots")]
    public class EvleviaAvailableSlots : ISBASeriazable
    {
        [XmlElement("timeSlot")]
        public List<EvleviaAvailableSlot> availableTimeSlots { get; set; }

        public EvleviaAvailableSlots()
        {
            // Starts empty so the list is never null, even when the XML has no slots.
            availableTimeSlots = new List<EvleviaAvailableSlot>();
        }
    }

    public class EvleviaAvailableSlot : ISBASeriazable
    {
        public string startTime { get; set; }

        public string endTime { get; set; }
        public string visitTypeId { get; set; }
        public string providerId { get; set; }
        public string facilityId { get; set; }
    }

}
