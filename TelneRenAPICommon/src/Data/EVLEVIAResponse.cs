/*
 * Response envelopes for the API: EvleviaResponse carries a result code, the request name, server
 * and protocol info, a per-instance transaction id, a hash flag and a string payload, while
 * EvleviaSimpleResponse leaves out the request and info parts. Each constructor fills in success
 * defaults, so a caller only overwrites what differs. The caller then calls getXml or getJson,
 * which pass the object to SerializationExtensions.
 */
using System;
using System.Globalization;

namespace TelneRen.API.Common.Data {
    /// <summary>
    /// Result block of a response; the value attribute and the description default to "0" and
    /// "Success", so an object left untouched reports success.
    /// </summary>
    public class EvleviaCallResult {
        [System.Xml.Serialization.XmlAttribute]
        public string value = "0";
        public string description = "Success";
        public EvleviaCallResult() {
            value = "0";
            description = "Success";
        }
    }

     public class EvleviaApiInfo : ISBASeriazable {  
        [System.Xml.Serialization.XmlAttribute]
        public string version { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string protocolVersion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string serverLocalTime { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string encryption { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string licenseExpire { get; set; }
        public EvleviaApiInfo() {
            version = "unknown";
            protocolVersion = "2.1";
            // Captured once, when the object is built, from local time as month/day/year and
            // 24-hour time; the invariant culture keeps the slash and colon separators the same
            // whatever the server locale.
            serverLocalTime = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            encryption ="";
        }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "APIResponse")]
    public class EvleviaResponse : ISBASeriazable {
        //		<request value="bookAppointment" />
        [System.Xml.Serialization.XmlElement(ElementName = "result")]
        public EvleviaCallResult result { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "request")]
        public string request { get; set; }
        public EvleviaApiInfo apiInfo { get; set; }
        public Guid? transactionId { get; set; }
        public string hash { get; set; }
        //		<bookAppointment appointmentId =” 100596”/>
        public string payload { get; set; }
        public EvleviaResponse() {
            payload = null;
            result = new EvleviaCallResult();
            apiInfo = new EvleviaApiInfo();
            // A new Guid per instance, so two responses built for the same request still get
            // different ids; hash starts as the string "false", not a boolean.
            transactionId = Guid.NewGuid();
            hash = "false";
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so all defaults are set before the
        /// request name is stored.
        /// </summary>
        public EvleviaResponse(string  requestName) : this() {
            request = requestName;
        }

        public string getXml(bool omitHeader = false) {
            return SerializationExtensions.apiGenerateXml<EvleviaResponse>(this, omitHeader);
        }

        public string getJson() {
            return SerializationExtensions.apiGenerateJson<EvleviaResponse>(this, true);
        }
    }

    // simple response does not have a payload - it uses the payload container
    // The reason is that the payload container is an attribute of the response root
    // not a sub root element

    public class EvleviaSimpleResponse : ISBASeriazable {
        [System.Xml.Serialization.XmlElement(ElementName = "result")]
        public EvleviaCallResult result { get; set; }
        public Guid? transactionId { get; set; }
        public string hash { get; set; }
        public string payload { get; set; }

        public EvleviaSimpleResponse() {
            payload = "PAYLOADTOREPLACE";
            result = new EvleviaCallResult();
            transactionId = Guid.NewGuid();
        }

        public string getXml(bool omitHeader = false) {
            return SerializationExtensions.apiGenerateXml<EvleviaSimpleResponse>(this, omitHeader);
        }

        public string getJson() {
            return SerializationExtensions.apiGenerateJson<EvleviaSimpleResponse>(this, true);
        }
    }
}
