/*
 * Defines the contract of the TelneRen API client. It has four settable settings (logger, the two
 * hash flags and tokenLifespan), a settable apiResponse and a read-only hasError. The rest is a
 * typed method per service function, with request and response types drawn from
 * TelneRen.API.Common.Data and its EMR namespace. hasError has no setter, so each implementation
 * has to work it out from its own state.
 */
using System.Collections.Generic;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;

namespace JalneTix
{
    /// <summary>
    /// The TelneRen API client as its callers see it: settings, the last response and one method per
    /// service function.
    /// </summary>
    public interface IJalneTix
    {
        EvleviaResponse apiResponse { get; set; }
        ITelneRenApiLogger logger { get; set; }
        bool generateHash { get; set; }
        bool validateHash { get; set; }
        bool hasError { get; }
        int tokenLifespan { get; set; }

        /// <summary>
        /// Returns the same response type as postEducationalDocuments, though the two methods take
        /// different request types.
        /// </summary>
        EvleviaPostEducationalDocumentsResponse uploadEducationalDocuments(SharedEducationalDocumentsRequest request);
        List<EvleviaMu2MetricItem> getMu2Metrics(EvleviaGetMu2MetricsRequest request);
        List<EvleviaMu2CounterItem> getMu2Counters(EvleviaGetMu2CountersRequest request);
        List<EvleviaLocation> getLocations();
        List<EvleviaProvider> getProviders();
        List<EvleviaPractice> getPractices();
        List<EvleviaAvailableFunction> getAvailableFunctions();
        EvleviaPostEducationalDocumentsResponse postEducationalDocuments(EvleviaPostPatientEducatioDocumentsRequest patientEducation);
        EvleviaPostPatientChartResponse postChart(EvleviaPostPatientChartRequest patientChart);
        EvleviaPostClinicalSummaryResponse postClinicalSummary(EvleviaPostClinicalSummaryRequest patientClinicalSummary);
        /// <summary>
        /// A single request type serves every kind of credential, so credentialsType is what tells
        /// the kinds apart.
        /// </summary>
        EvleviaPostPatientCredentialsResponse postPatientCredentials(EvleviaPostPatientCredentialsRequest patientCredentials, EmrCredentialTypes credentialsType);
        /// <summary>
        /// EvleviaPatientMessages is both what postMessagesToPatient sends and what
        /// getMessagesFromPatient returns.
        /// </summary>
        EvleviaPostMessagesToPatientResponse postMessagesToPatient(EvleviaPatientMessages request);
        EvleviaPatientMessages getMessagesFromPatient(EvleviaGetSecureMessagesRequest request);
        EvleviaPostPatientAppointmentsResponse postPatientAppointments(EvleviaPostPatientAppointmentsRequest request);
        EvleviaPatientSearchResponse searchPatients(EvleviaPatientSearchRequest request);
    }
}
