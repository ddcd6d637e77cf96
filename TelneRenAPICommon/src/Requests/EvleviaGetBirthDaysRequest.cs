/*
 * Holds a birthday date range as two strings, both null until set.
 */
using TelneRen.API.Common.Data;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetBirthDaysRequest : ISBASeriazable
    {
        public string bdstartdate { get; set; }    
        public string bdenddate { get; set; }   
    }
}
