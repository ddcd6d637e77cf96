/*
 * Carries an image lookup whose raw type and mode strings are mapped to enums by two read-only
 * properties. Each mapping lower-cases the string and accepts several aliases. Null, empty or
 * unmatched values return Unknown, so callers must handle Unknown rather than catch an exception.
 */
using System;
using System.Web;

namespace TelneRen.API.Common.Requests
{
    public class EvleviaGetImageRequest : ISBASeriazable
    {
        //<getImage>
        //    <type>provider</type>
        //    <id>1867</id>
        //    <mode>file</mode>
        //    <defaultImage>EmptySilhouette</defaultImage>
        //</getImage>
        /*
         <getImage> <type>  <mode>  r8+  <defaultImage>  r10+  r11+, <id>
        */
        public string type { get; set; }    
        public string id { get; set; }    
        public string mode { get; set; }    

        public string defaultImage { get; set; }    // relatad to mode = file

        /// <summary>
        /// For example, 'URL', 'u' and 'hyperlink' all give Url, while 'files' gives Unknown. With
        /// no setter, XmlSerializer skips this property, but JavaScriptSerializer still writes it.
        /// </summary>
        public EVLEVIAGetImageResponseMode responseMode
        {
            get
            {
                if (string.IsNullOrEmpty(mode)) return EVLEVIAGetImageResponseMode.Unknown;
                switch (mode.ToLower())
                {
                    case "file":
                    case "f": return EVLEVIAGetImageResponseMode.File;
                    case "url":
                    case "hyperlink":
                    case "u": return EVLEVIAGetImageResponseMode.Url;
                    case "d":
                    case "doc":
                    case "document": return EVLEVIAGetImageResponseMode.Document; // images not enabled for this option yet
                }
                return EVLEVIAGetImageResponseMode.Unknown;
            }
        }

        /// <summary>
        /// 'PROV' gives Provider and 'L' gives Location; only the full word maps to Practice.
        /// </summary>
        public EVLEVIAGetImagesEntityType entityType
        {
            get
            {
                if (string.IsNullOrEmpty(type)) return EVLEVIAGetImagesEntityType.Unknown;
                switch (type.ToLower()) 
                {
                    case "prv":
                    case "prov":
                    case "provider": return EVLEVIAGetImagesEntityType.Provider;
                    case "l":
                    case "loc":
                    case "location":  return EVLEVIAGetImagesEntityType.Location;
                    case "practice":  return EVLEVIAGetImagesEntityType.Practice;
                }
                return EVLEVIAGetImagesEntityType.Unknown;
            }
        }
    }
}
