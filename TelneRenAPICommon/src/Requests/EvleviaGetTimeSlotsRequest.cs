using System.Web;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetTimeSlotsRequest : ISBASeriazable
    {
        // optional parameters: providerId, visitTypeId, facilityId
        // optional DO NOT TEST <timeofday> (1 Morning, 2 Afternoon, 3 ALL)
        // optional: refraction, Default : 0
        // optional: techneeded,  : 0,
        // optional: limit
        // optional: timeoffset

        public string startdate { get; set; } // "2017-03-01",
        public string enddate { get; set; } //"2017-03-10",
        public string providerId { get; set; } // "1867",
        public string visittypeId { get; set; } // "5",
        public string facilityId { get; set; } // "3334",
        public int timeofday { get; set; } // 3, // morning or afternoon appt times (1, 2); ALL
        /// <summary>
        /// times has no explicit default, so it is false unless set.
        /// </summary>
        public bool times { get; set; }  // "true" // this seems to control caching output
        public bool refraction { get; set; }  // false
        public bool techNeeded { get; set; }  // false, was "techneeded"
        public int timeOffset { get; set; } // 0, // pad amt
        public int limit { get; set; } // 100
        public string preference { get; set; } // 0 The preference status for the day. Can be 0=Both, 1=Am Only, 2=Pm Only, 3=Off.

        public EvleviaGetTimeSlotsRequest()
        {
            // set optional onjects to false initially
            refraction = false;
            techNeeded = false;
            timeOffset = 0;
            // Stored as the enum's int value, so output is a number, not the member name.
            timeofday = (int)SELRARIAMorningAfternoonSchedule.All;
            // limit and preference are the only non-zero defaults; string IDs and dates stay null.
            limit = 100;
            preference = "0";
        }
    }
}
