// Stand-in for the TelneRen API service: the data it starts with, read from its seed file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.Script.Serialization;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;

namespace TelneRenApiStub
{
    public class StubAccount
    {
        public string userId { get; set; }
        public string password { get; set; }
        public string instanceId { get; set; }
        public string practiceId { get; set; }
        public string encryptionKey { get; set; }
        public bool encryption { get; set; }
        public bool hashing { get; set; }
        public int tokenLifespan { get; set; }
        public List<EvleviaAvailableFunction> functions { get; set; }
    }

    public class StubPractice
    {
        public EvleviaPractice practice { get; set; }
        public List<EvleviaLocation> locations { get; set; }
        public List<EvleviaProvider> providers { get; set; }
    }

    /// <summary>
    /// A tracking event dated daysAgo days before the stand-in starts.
    /// </summary>
    public class StubEvent
    {
        public int daysAgo { get; set; }
        public string patientId { get; set; }
        public string providerId { get; set; }
        public EmrTrackingEntities entityType { get; set; }
        public EmrTrackingActions actionType { get; set; }
    }

    public class StubSeed
    {
        public List<StubAccount> accounts { get; set; }
        public List<StubPractice> practices { get; set; }
        public List<EvleviaPatient> patients { get; set; }
        public List<EvleviaSecureMessage> messagesFromPatients { get; set; }
        public List<EvleviaEducationalDocument> sharedArticles { get; set; }
        public List<StubEvent> trackingEvents { get; set; }

        public static StubSeed load(string fileName)
        {
            return new JavaScriptSerializer().Deserialize<StubSeed>(File.ReadAllText(fileName));
        }
    }
}
