/*
 * Console program that sends sample patient, appointment, document and message requests to a
 * remote API and prints what comes back. When started with arguments, each argument names one
 * example, and apiClientExamples runs it through a single IJalneTix client built from
 * ApiConfiguration. Each example fills a request from the shared static test fields and builder
 * helpers, calls the client, then reads the client's hasError and apiResponse state and any
 * validation logs returned. When started without arguments, directExample drives the raw service
 * proxy step by step: it gets a security token, serializes a request and optionally encrypts and
 * hashes it, calls GetMU2Metrics, checks the reply's hash and decrypts it, does the same for
 * GetLocations, and finally invalidates the token.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TelneRen.API.Common;
using TelneRen.API.Common.Data;
using TelneRen.API.Common.Data.EMR;
using TelneRen.API.Common.Requests;
using JalneTix;
using JalneTix.TelneRenApiService;

namespace TelneRenAPITester
{
    /// <summary>
    /// Holds only static members. The fields below are read by the builder helpers and the example
    /// methods, so changing one value changes every request that uses it.
    /// </summary>
    class Program
    {
        /// <summary>
        /// The same patient id goes into patient records, appointments and secure messages, so all
        /// example calls point at one patient on the target server.
        /// </summary>
        internal static string testPatientId = "A2016103XXX";
        internal static string testPatientFirstName = "Alex";
        internal static string testPatientLastName = "Likestocook";
        /// <summary>
        /// Kept as month/day/year text and passed through unparsed; the server reads the format,
        /// not this program.
        /// </summary>
        internal static string testPatientDob = "01/01/1970";
        internal static string testpatientEmail = "noemail@test.example";
        /// <summary>
        /// Used only by postPatientLoginExample, together with testPortalPassword, under the
        /// PortalCredentials credential type.
        /// </summary>
        internal static string testPortalLoginName = "testuser12";
        internal static string testPortalPassword = "<PORTAL_PASSWORD>";
        /// <summary>
        /// Used only by the two practice-token examples; the portal-login example sends login name
        /// and password instead.
        /// </summary>
        internal static string testPracticeToken = "<PRACTICE_TOKEN>";
        /// <summary>
        /// testPhone and testCell reach requests only through getContactInfoTestData.
        /// </summary>
        internal static string testPhone = "8005551212";
        internal static string testCell = "9145551212";
        /// <summary>
        /// The address fields reach requests only through getAddressInfoTestData, which is used by
        /// getPatientTestData.
        /// </summary>
        internal static string testAddr1 = "1 Park Ave";
        internal static string testAddr2 = "Unit 203";
        internal static string testCity = "Sunny Town";
        internal static string testState = "IL";
        /// <summary>
        /// Kept as a string so the leading zero survives; as a number, 09111 would become 9111.
        /// </summary>
        internal static string testzip = "09111";
        /// <summary>
        /// The appointment id and timestamp go into the chart, clinical summary and patient
        /// educational document requests, which tie each document to this appointment.
        /// </summary>
        internal static string testApptId = "09238409";
        internal static string testApptTs = "11/09/2015 10:15";
        /// <summary>
        /// Provider id used by the appointments, chart, summary and educational document requests,
        /// by the test secure message and by the message-fetch filter.
        /// </summary>
        internal static string testProviderId = "134";
        /// <summary>
        /// Referenced by article1 in postEducationalDocumentExample, which sends only this id and
        /// no file content.
        /// </summary>
        internal static string testArticleId = "984366fb-6a25-4368-a66e-8fd871cebde9";  // shared article
        internal static string testArticleIdWrong = "33313583-C395-488F-917A-401554C54AD6";  // article does not exist
       /// <summary>
       /// Runs the named examples in the order given on the command line. One client is created and
       /// shared by all of them, so hasError and apiResponse always describe the most recent call.
       /// Naming a function twice runs it twice.
       /// </summary>
       public static void apiClientExamples(string[] args) 
        {
            // first should go API configuration
            ApiConfiguration config = ApiConfiguration.getConfiguration();
            // Every connection setting comes from the configuration object: URL, service
            // credentials, encryption key, practice id, instance name and output format. Nothing
            // here is hard-coded.
            IJalneTix apiCaller = new TelneRenApiWebClient(config.serviceUrl, config.serviceUserName, config.servicePassword,
                config.encryptionKey, config.practiceId, config.instanceName, config.outputFormat);
            // A file logger is attached only when a log folder is configured. The same test
            // decides whether the closing "See log files" note is printed.
            if (!string.IsNullOrEmpty(config.logFolder))
                apiCaller.logger = new TelneRenApiFileLogger(config.logFolder, config.outputFormat);
            // These three settings are assigned after construction but before any call, so every
            // request made by the examples already uses them.
            apiCaller.tokenLifespan = config.tokenExpiration;
            apiCaller.validateHash = config.validateHash;
            apiCaller.generateHash = config.generateHash;

            // With null or empty args no example runs, and only the log-folder note can appear.
            // Main never calls this method in that case.
            if (args!=null && args.Any())
            {
                foreach (var functionName in args)
                {
                    Console.WriteLine("-----------------------");
                    Console.Write("Executing {0}", functionName);
                    // Trimming and lowercasing make matching case-insensitive. For example, "
                    // GetLocations " becomes "getlocations" and hits that case.
                    string functionKey = functionName.Trim().ToLower();
                    // The try is inside the loop, so an exception in one example is reported and
                    // the next argument still runs.
                    try
                    {
                        // Each case label is the lowercase form of the function name the user
                        // types. A new example needs a label here in lowercase, or the default
                        // branch will catch it.
                        switch (functionKey)
                        {
                            case "getmu2metrics":
                                getMu2MetricExample(apiCaller);
                                break;
                            case "getmu2counters":
                                getMu2CountersExample(apiCaller);
                                break;
                            case "getlocations":
                                getLocationsExample(apiCaller);
                                break;
                            case "getproviders":
                                getProvidersExample(apiCaller);
                                break;
                            case "getpractices":
                                getPracticesExample(apiCaller);
                                break;
                            case "getavailablefunctions":
                                getAvailableFunctionsExample(apiCaller);
                                break;
                            case "postpatientchart":
                                postPatientChartExample(apiCaller);
                                break;
                            case "postpatientclinicalsummary":
                                postPatientClinicalSummaryExample(apiCaller);
                                break;
                            // posteducationaldocuments sends documents for one patient and
                            // appointment. uploadeducationaldocuments, below, sends shared
                            // documents with no patient attached.
                            case "posteducationaldocuments":
                                postEducationalDocumentExample(apiCaller);
                                break;
                            case "uploadeducationaldocuments":
                                uploadEducationalDocumentExample(apiCaller);
                                break;
                            case "postpatientlogin":
                                postPatientLoginExample(apiCaller);
                                break;
                            case "postpatienttoken":
                                postPatientTokenExample(apiCaller);
                                break;
                            case "postpatienttokensms":
                                postPatientTokenExampleSMS(apiCaller);
                                break;
                            case "postmessagestopatient":
                                postMessagesToPatientExample(apiCaller);
                                break;
                            case "getmessagesfrompatient":
                                getMessagesFromPatientExample(apiCaller);
                                break;
                            case "postpatientappointments":
                                postPatientAppointmentsExample(apiCaller);
                                break;
                            case "searchpatients":
                                searchPatientsExample(apiCaller);
                                break;


                            // Prints the normalized key rather than the raw argument, so the user
                            // sees the value that failed to match.
                            default:
                                Console.Write("---UNKNOWN FUNCTION:{0}", functionKey);
                                break;
                        }
                        // Ends the "Executing" line, which was written with Write and has no line
                        // break of its own.
                        Console.WriteLine();
                    }
                    catch (Exception ex)
                    {
                        // Only the exception message is shown, not the stack trace. Errors such as
                        // a missing sample file or an unreachable service appear here.
                        Console.WriteLine();
                        Console.WriteLine("Exception:{0}", ex.Message);
                        Console.WriteLine();
                    }
                }
            }

            // Printed once, after all arguments, whether or not any example succeeded.
            if (!string.IsNullOrEmpty(config.logFolder))
            {
                Console.WriteLine("-----------------------");
                Console.WriteLine("See log files in {0} folder", config.logFolder);
            }
        }

        /// <summary>
        /// Post not patient login but phone number and let the EMR send him SMS
        /// </summary>
        /// <param name="apiCaller"></param>
        private static void postPatientTokenExampleSMS(IJalneTix apiCaller)
        {
            Console.WriteLine();
            // The request carries name, birth date, id and contact data from the test fields. The
            // address is set to null explicitly, so none is sent.
            var postData = new EvleviaPostPatientCredentialsRequest()
            {
                first = testPatientFirstName,
                last = testPatientLastName,
                birthdate = testPatientDob,
                patientID = testPatientId,
                contactInfo = getContactInfoTestData(),
                address = null,
            };
            // bool.ToString gives "True", so both flags are sent as text. getContactInfoTestData
            // returns a new object on every call, so setting the opt-in here does not touch any
            // other request.
            postData.contactInfo.cellOptIn = true.ToString();
            postData.sendSms=true.ToString();
            postData.practiceToken = testPracticeToken;
            // The credential type tells the client which credentials in the request to use; here
            // it is the practice token set just above.
            var response = apiCaller.postPatientCredentials(postData, EmrCredentialTypes.PracticeToken);
            // hasError and apiResponse are state on the client, left by the call just made. The
            // result value, description and transaction id come from the response envelope.
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientTokenInfo executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientTokenInfo:Success");
            }
            // The typed response is checked on its own, apart from hasError, so validation
            // messages can print even after an error line.
            if (response != null)
            {
                // The numeric level goes through getValidationLevel. For example, level 1 prints
                // as "Warning".
                Console.WriteLine("PostPatientToken validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    foreach(var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType, log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }

        /// <summary>
        /// The same request as the SMS variant, except that cellOptIn and sendSms are never set, so
        /// they are not sent.
        /// </summary>
        private static void postPatientTokenExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostPatientCredentialsRequest()
            {
                first = testPatientFirstName,
                last = testPatientLastName,
                birthdate = testPatientDob,
                patientID = testPatientId,
                contactInfo = getContactInfoTestData(),
                address = null,
            };
            postData.practiceToken = testPracticeToken;
            var response = apiCaller.postPatientCredentials(postData, EmrCredentialTypes.PracticeToken);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientTokenInfo executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientTokenInfo:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientToken validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    foreach(var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType, log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }


        /// <summary>
        /// Sends portal login name and password under the PortalCredentials type instead of a
        /// practice token. Every other part of the request is the same as in the token examples.
        /// </summary>
        private static void postPatientLoginExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostPatientCredentialsRequest()
            {
                first = testPatientFirstName,
                last = testPatientLastName,
                birthdate = testPatientDob,
                patientID = testPatientId,
                contactInfo = getContactInfoTestData(),
                address = null,
            };
            postData.portalLoginName = testPortalLoginName;
            postData.portalPassword = testPortalPassword;
            var response = apiCaller.postPatientCredentials(postData, EmrCredentialTypes.PortalCredentials);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientLoginInfo executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientLoginInfo:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientLogin validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    foreach(var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType, log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }

        /// <summary>
        /// Searches with fixed names rather than the test-patient fields, so the count depends only
        /// on which patients with those names exist on the server.
        /// </summary>
        private static void searchPatientsExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPatientSearchRequest() { last = "ZZTest", first="John" };
            var response = apiCaller.searchPatients(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("SearchPatients executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                // The patient count is read only when the client reports no error.
                Console.WriteLine("SearchPatients returned {0} patients", response.patients.Count());
            }
        }

        /// <summary>
        /// Asks for metric events from one year before now up to now, both taken from local time.
        /// It asks for five items per call, counting all events rather than new ones only (newOnly
        /// false), and only those flagged by mu2Only.
        /// </summary>
        private static void getMu2MetricExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaGetMu2MetricsRequest();
            postData.newOnly = false;
            postData.itemsPerCall = 5;
            postData.mu2Only = true;
            postData.eventStart = DateTime.Now.AddYears(-1);
            postData.eventEnd = DateTime.Now;
            postData.providerId = "CM";
            // The client returns the metric items as a list directly, not wrapped in a response
            // object, so Count is taken straight from it.
            List<EvleviaMu2MetricItem> response = apiCaller.getMu2Metrics(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetMu2Metric executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetMu2Metric returned {0} items", response.Count());
            }
        }


        /// <summary>
        /// Sends a request with default settings; no filter is set.
        /// </summary>
        private static void getMu2CountersExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            // Any counter filters would be set on this object before the call.
            var postData = new EvleviaGetMu2CountersRequest();
            var response = apiCaller.getMu2Counters(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetMu2Counters executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetMu2Counters returned {0} items", response.Count());
            }
        }

        /// <summary>
        /// Prints the count, then one line per location when the list is non-null and non-empty.
        /// </summary>
        private static void getLocationsExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            List<EvleviaLocation> response = apiCaller.getLocations();
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetLocations executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetLocations returned {0} items", response.Count());
            }
            // This test is separate from the hasError branch, so any locations returned are listed
            // even when an error was reported.
            if (response != null && response.Any())
            {
                Console.WriteLine("-----------------------");
                foreach (EvleviaLocation item in response)
                {
                    Console.WriteLine("ID={0}; {1}", item.facilityId, item.name);
                }
            }

        }

        /// <summary>
        /// Same pattern as the locations example, printing provider id and "last,first" names.
        /// </summary>
        private static void getProvidersExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            List<EvleviaProvider> response = apiCaller.getProviders();
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetProviders executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetProviders returned {0} items", response.Count());
            }
            if (response != null && response.Any())
            {
                Console.WriteLine("-----------------------");
                foreach (EvleviaProvider item in response)
                {
                    Console.WriteLine("ID={0}; {1},{2}", item.providerId, item.last, item.first);
                }
            }

        }

        /// <summary>
        /// Same pattern, printing practice id and name.
        /// </summary>
        private static void getPracticesExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            List<EvleviaPractice> response = apiCaller.getPractices();
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetPractices executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetPractices returned {0} items", response.Count());
            }
            if (response != null && response.Any())
            {
                Console.WriteLine("-----------------------");
                foreach (EvleviaPractice item in response)
                {
                    Console.WriteLine("ID={0}; {1}", item.practiceId, item.name);
                }
            }

        }



        /// <summary>
        /// Same pattern, printing each function name with its ExpireTime value as formatted by the
        /// default ToString.
        /// </summary>
        private static void getAvailableFunctionsExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            List<EvleviaAvailableFunction> response = apiCaller.getAvailableFunctions();
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetAvailableFunctions executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("GetAvailableFunctions returned {0} items", response.Count());
            }
            if (response != null && response.Any())
            {
                Console.WriteLine("-----------------------");
                foreach (EvleviaAvailableFunction item in response)
                {
                    Console.WriteLine("{0}; Expires {1}", item.functionName, item.ExpireTime);
                }
            }

        }

        /// <summary>
        /// Posts two appointments for the test patient. Each run makes new GUID appointment ids, so
        /// running it again sends new appointments rather than repeating the same ids.
        /// </summary>
        private static void postPatientAppointmentsExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostPatientAppointmentsRequest();
            postData.patientInfo = getPatientTestData();
            postData.appointments = new List<EvleviaAppointmentBase>();
            // This is a 15-minute follow-up slot seven days from today's date, from 10:15 to
            // 10:30.
            var appt1 = new EvleviaAppointmentBase
                {
                    AppointmentId = Guid.NewGuid().ToString(),
                    PatientId = testPatientId,
                    ApptTypeId = "followup",
                    ProviderId = testProviderId,
                    FacilityId = "office1",
                    Status = "S",
                    Notes = "Just time to follow up appointment",
                    ApptStart = DateTime.Now.Date.AddDays(7).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " 10:15",
                    ApptStop = DateTime.Now.Date.AddDays(7).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " 10:30",
                };
            // This is a 15-minute surgery slot ten days from today, from 11:15 to 11:30. It has
            // the same provider, facility, status and note as the first appointment.
            var appt2 = new EvleviaAppointmentBase
                {
                    AppointmentId = Guid.NewGuid().ToString(),
                    PatientId = testPatientId,
                    ApptTypeId = "surgery",
                    ProviderId = testProviderId,
                    FacilityId = "office1",
                    Status = "S",
                    Notes = "Just time to follow up appointment",
                    ApptStart = DateTime.Now.Date.AddDays(10).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " 11:15",
                    ApptStop = DateTime.Now.Date.AddDays(10).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + " 11:30",
                };

            // Appointments are sent in list order: the follow-up first, then the surgery.
            postData.appointments.Add(appt1);
            postData.appointments.Add(appt2);

            // The reply carries an overall validation result and per-item logs, and each log's
            // itemType is printed with ToString.
            EvleviaPostPatientAppointmentsResponse response = apiCaller.postPatientAppointments(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientAppointments executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientAppointments:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientAppointments validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    Console.WriteLine("--");
                    foreach(var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType.ToString(), log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }


        /// <summary>
        /// Builds one educational-document request that covers every format type used in this
        /// program: files read from disk, a link, inline text and two kinds of article reference.
        /// All of it is attached to the test patient, appointment and provider.
        /// </summary>
        private static void postEducationalDocumentExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostPatientEducatioDocumentsRequest();
            postData.patientInfo = getPatientTestData();
            postData.apptId = testApptId;
            postData.apptTs = testApptTs;
            postData.providerId = testProviderId;
            // The file path is relative to the working directory. If the file is missing, reading
            // it throws, the dispatcher's catch reports it, and nothing is sent.
            var document = EvleviaEducationalDocument.getEducationDocumentFromFile(@"SBInterface.pdf", "Educational Document as PDF file", false);
            // Only this PDF gets a fixed id. The other file-based documents keep whatever id the
            // factory method gave them.
            document.documentId = "Document12345";
            postData.educationalDocuments.Add(document);
            // The two RTF entries differ only in the last argument. Their names pair false with
            // "as is" and true with "base64".
            var document1 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.rtf", "Educational Document as RTF file (as is)", false);
            postData.educationalDocuments.Add(document1);
            var document2 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.rtf", "Educational Document as RTF file (base64)", true);
            postData.educationalDocuments.Add(document2);
            var document3 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.doc", "Education document as MS Word DOC file", false);
            postData.educationalDocuments.Add(document3);
            var document4 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.docx", "Education document as MS Word DOCX file", false);
            postData.educationalDocuments.Add(document4);
            // With the Url format, fileContent holds a link rather than file data.
            var document5 = new EvleviaEducationalDocument()
            {
                documentType = EmrEducationDocumentTypes.EducationDocument,
                formatType = EmrDocumentFormats.Url,
                documentId = Guid.NewGuid().ToString(),
                documentName = "Watch this out!",
                fileContent = "https://www.youtube.com/watch?v=AHlddbeKYVg",
            };
            postData.educationalDocuments.Add(document5);
            // With the TextFile format, the text goes inline in fileContent and the MIME type is
            // given explicitly.
            var document6 = new EvleviaEducationalDocument()
            {
                documentType = EmrEducationDocumentTypes.EducationDocument,
                formatType = EmrDocumentFormats.TextFile,
                mimeType = "text/plain",
                documentId = Guid.NewGuid().ToString(),
                documentName = "Asking you",
                fileContent = "Alex, please quit smoking",
            };
            postData.educationalDocuments.Add(document6);
            // This document points to a stored article by testArticleId and carries no
            // fileContent.
            var article1 = new EvleviaEducationalDocument()
            {
                documentType = EmrEducationDocumentTypes.EducationDocument,
                formatType = EmrDocumentFormats.AtricleId,
                documentId = testArticleId,
                documentName = "Article about lenses"
            };
            postData.educationalDocuments.Add(article1);
            // This uses the other article-id format with id "5" and an empty name. The name is
            // left for the server to fill in or report.
            var article2 = new EvleviaEducationalDocument()
            {
                documentType = EmrEducationDocumentTypes.EducationDocument,
                formatType = EmrDocumentFormats.AAOArticleId,
                documentId = "5",
                documentName = ""
            };
            postData.educationalDocuments.Add(article2);


            // The reply can list, for each document, the article id it was stored under, along
            // with the usual validation logs.
            EvleviaPostEducationalDocumentsResponse response = apiCaller.postEducationalDocuments(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientEducation executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientEducation:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientEducation validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                // Each line pairs a submitted documentId with the articleId the server assigned.
                if (response.articles != null)
                {
                    Console.WriteLine("--");
                    foreach(var article in response.articles)
                        Console.WriteLine("Document {0} AricleID {1}", article.documentId, article.articleId );
                }


                if (response.logs != null)
                {
                    Console.WriteLine("--");
                    foreach(var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType.ToString(), log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }

        /// <summary>
        /// Sends documents as shared material, not tied to any patient or appointment, and reads
        /// the same response type as postEducationalDocumentExample.
        /// </summary>
        private static void uploadEducationalDocumentExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new SharedEducationalDocumentsRequest();
            var document = EvleviaEducationalDocument.getEducationDocumentFromFile(@"SBInterface.pdf", "Educational Document as PDF file", false);
            document.documentId = "Document12345";
            postData.sharedDocuments.Add(document);
            // document1 and document7 are both given the id "Document2", so this request carries
            // that id twice. Any per-item log for that id reflects how the server treats the
            // second entry.
            var document1 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"SBInterface.pdf", "Educational Document as PDF file", false);
            document1.documentId = "Document2";
            postData.sharedDocuments.Add(document1);
            var document7 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"SBInterface.pdf", "Educational Document as PDF file", false);
            document7.documentId = "Document2";
            postData.sharedDocuments.Add(document7);

            var document2 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.rtf", "Educational Document as RTF file (as is)", false);
            postData.sharedDocuments.Add(document2);
            var document3 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.rtf", "Educational Document as RTF file (base64)", true);
            postData.sharedDocuments.Add(document3);
            var document4 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.doc", "Education document as MS Word DOC file", false);
            // originalFileName is cleared only for the DOC document, so this entry is sent without
            // it.
            document4.originalFileName = null;
            postData.sharedDocuments.Add(document4);
            var document5 = EvleviaEducationalDocument.getEducationDocumentFromFile(@"Office2003Example.docx", "Education document as MS Word DOCX file", false);
            postData.sharedDocuments.Add(document5);
            // A link entry. Like the Url document in the patient example, it carries no file data.
            var document6 = new EvleviaEducationalDocument()
            {
                documentType = EmrEducationDocumentTypes.EducationDocument,
                formatType = EmrDocumentFormats.Url,
                documentId = Guid.NewGuid().ToString(),
                documentName = "Watch this out!",
                fileContent = "https://www.youtube.com/watch?v=AHlddbeKYVg",
            };
            postData.sharedDocuments.Add(document6);


            // The articles printed below show which article id each shared document was given.
            EvleviaPostEducationalDocumentsResponse response = apiCaller.uploadEducationalDocuments(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientEducation executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientEducation:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientEducation validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.articles != null)
                {
                    Console.WriteLine("--");
                    foreach (var article in response.articles)
                        Console.WriteLine("Document {0} AricleID {1}", article.documentId, article.articleId);
                }


                if (response.logs != null)
                {
                    Console.WriteLine("--");
                    foreach (var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType.ToString(), log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }
        }


        /// <summary>
        /// Posts a chart document for the test patient and appointment. The document text is read
        /// from CCDAExample.xml in the working directory and sent as a TextFile.
        /// </summary>
        private static void postPatientChartExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostPatientChartRequest();
            postData.patientInfo = getPatientTestData();
            postData.apptId = testApptId;
            postData.apptTs = testApptTs;
            postData.providerId = testProviderId;
            var document = new EvleviaChartDocument();
            document.documentId = Guid.NewGuid().ToString();
            document.documentName = "Some patient chart (imitation)";
            document.formatType = EmrDocumentFormats.TextFile;
            // ReadAllText throws if the file is absent. The dispatcher's catch then reports it,
            // and the request is never built.
            document.fileContent = File.ReadAllText("CCDAExample.xml");
            // The xsltType value is passed through unchanged; this program gives it no meaning.
            document.xsltType = "IFACDA";

            // Only one chart document goes in each request.
            postData.chartDocument = document;
            EvleviaPostPatientChartResponse response = apiCaller.postChart(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientChart executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientChart:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientChart logs:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    foreach (var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType, log.itemId, log.message,
                            log.code, getValidationLevel(log.level));
                }
            }

        }

        /// <summary>
        /// Built like the chart example, from the same XML file and settings, but uses the
        /// clinical-summary request and document classes and posts through postClinicalSummary.
        /// </summary>
        private static void postPatientClinicalSummaryExample(IJalneTix apiCaller)
        {
            Console.WriteLine();
            var postData = new EvleviaPostClinicalSummaryRequest();
            postData.patientInfo = getPatientTestData();
            postData.apptId = testApptId;
            postData.apptTs = testApptTs;
            postData.providerId = testProviderId;
            var document = new EvleviaClinicalSummaryDocument();
            document.documentId = Guid.NewGuid().ToString();
            document.documentName = "Some patient clinical summary (imitation)";
            document.formatType = EmrDocumentFormats.TextFile;
            document.fileContent = File.ReadAllText("CCDAExample.xml");
            document.xsltType = "IFACDA";
            postData.clinicalSummaryDocument = document;

            EvleviaPostClinicalSummaryResponse response = apiCaller.postClinicalSummary(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostPatientSummary executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostPatientSummary:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostPatientSummary logs:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));
                if (response.logs != null)
                {
                    foreach (var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType, log.itemId, log.message,
                            log.code, getValidationLevel(log.level));
                }
            }
        }


        /// <summary>
        /// Posts one generated secure message, with two attachments, to the test patient. No blank
        /// line is written first, so the output follows "Executing" on the same line.
        /// </summary>
        private static void postMessagesToPatientExample(IJalneTix apiCaller)
        {
            var postData = new EvleviaPatientMessages()
            {
                patientInfo = getPatientTestData(),
                messages = new List<EvleviaSecureMessage>() {getTestSecureMessage()}
            };
            // The reply's validation result and logs are printed the same way as in the other post
            // examples.
            EvleviaPostMessagesToPatientResponse response = apiCaller.postMessagesToPatient(postData);
            if (apiCaller.hasError)
            {
                Console.WriteLine("PostMessagesToPatient executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                Console.WriteLine("PostMessagesToPatient:Success");
            }
            if (response != null)
            {
                Console.WriteLine("PostMessagesToPatient validation:{0} ({1}); Level:{2}", response.message, response.code, getValidationLevel(response.level));

                if (response.logs != null)
                {
                    Console.WriteLine("--");
                    foreach (var log in response.logs)
                        Console.WriteLine("{0} {1}: {2} ({3}); Level:{4}", log.itemType.ToString(), log.itemId, log.message, log.code, getValidationLevel(log.level));
                }
            }

        }


        /// <summary>
        /// Fetches up to 10 unread messages addressed to the test provider.
        /// </summary>
        private static void getMessagesFromPatientExample(IJalneTix apiCaller)
        {
            var request = new EvleviaGetSecureMessagesRequest()
            {
                itemsPerCall = 10,
                providerId = testProviderId,
                unreadOnly = true
            };
            // The messages are returned in the same container type that postMessagesToPatient
            // sends.
            EvleviaPatientMessages response = apiCaller.getMessagesFromPatient(request);
            if (apiCaller.hasError)
            {
                Console.WriteLine("GetMessagesFromPatient executed with error. Code:{0}-{1}. Transaction:{2}", apiCaller.apiResponse.result.value, apiCaller.apiResponse.result.description, apiCaller.apiResponse.transactionId);
            }
            else
            {
                // A null list prints "No messages returned" and stops. An empty list prints the
                // same line, then falls through to a count of 0 and a loop that prints nothing.
                if (response.messages==null || response.messages.Count==0)
                {
                    Console.WriteLine("No messages returned");
                    if (response.messages == null)
                        return;
                }
                Console.WriteLine("GetMessagesFromPatient returned {0} items", response.messages.Count());
                // The counter starts at 0 and increases before printing, so messages are numbered
                // from 1.
                var count = 0;
                foreach (var message in response.messages)
                {
                    count++;
                    Console.WriteLine(string.Format("Message {0} PatientId: {1}", count, message.patientId));
                    Console.WriteLine(string.Format("Message {0} Subject: {1}", count, message.subject));
                    Console.WriteLine(string.Format("Message {0} Body: {1}", count, message.messageBody));
                }
            }
        }

        /// <summary>
        /// Builds a new test message on every call, with fresh GUIDs for its reference and message
        /// ids. It adds one inline-text attachment and one Base64 attachment.
        /// </summary>
        public static EvleviaSecureMessage getTestSecureMessage()
        {
            // createdTime is one year back from now, then 17 days forward, formatted with the
            // current culture's default DateTime format. The body's {1} and {2} both become line
            // breaks.
            var message = new EvleviaSecureMessage
            {
                referenceId = Guid.NewGuid().ToString(),
                messageId = Guid.NewGuid().ToString(),
                patientId = testPatientId,
                providerId = testProviderId,
                messageType = SecureMessageTypes.GeneralQuestions,
                createdTime = DateTime.Now.AddYears(-1).AddDays(17).ToString(),
                subject = "Message from doctor",
                messageBody = string.Format("{0}, {1} Attached please find out some documents for you. {2}. Thanks.",
                    testPatientFirstName, Environment.NewLine, Environment.NewLine),
                attachments = new List<EvleviaAttachment>(),
            };
            // The inline attachment sends the text directly in fileContent, with a plain-text MIME
            // type.
            var attachment1 = new EvleviaAttachment()
            {
                attachmentId = string.Format("{0}:{1}", message.messageId, DateTime.Now.Millisecond),
                formatType = EmrDocumentFormats.TextFile,
                documentId = Guid.NewGuid().ToString(),
                mimeType = "text/plain",
                originalFileName = "ReadMe.txt",
                documentName = "Bramenia info",
                fileContent = "Online Patient Communication Uniquely Designed for Ophthalmology\nTen years and growing strong, Bramenia sets the standard in online patient-physician communication services and technology for ophthalmology.\nBramenia is the power behind the #1 choice of nearly 2,000 eye doctors and clinical staff nationwide.\nPartnering with leading practice management and electronic medical records providers, Bramenia delivers innovative solutions purpose built to increase profits and patient engagement.",
                createdTs = DateTime.Now.AddYears(-1),
            };
            // The same text as attachment1's content, kept in a variable so it can be turned into
            // bytes.
            string staticText =
                "Online Patient Communication Uniquely Designed for Ophthalmology\nTen years and growing strong, Bramenia sets the standard in online patient-physician communication services and technology for ophthalmology.\nBramenia is the power behind the #1 choice of nearly 2,000 eye doctors and clinical staff nationwide.\nPartnering with leading practice management and electronic medical records providers, Bramenia delivers innovative solutions purpose built to increase profits and patient engagement.";
            // Encoding.Unicode is UTF-16 little-endian, two bytes per character of this text, so
            // buffer is twice as long as the string in characters.
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(staticText);
            // A BinaryFile attachment whose fileContent is the Base64 of buffer. Its MIME type and
            // file name label it as a PDF.
            var attachment2 = new EvleviaAttachment()
            {
                attachmentId = string.Format("{0}:{1}", message.messageId, DateTime.Now.Millisecond + 328),
                formatType = EmrDocumentFormats.BinaryFile,
                documentId = Guid.NewGuid().ToString(), 
                mimeType = "application/pdf",
                originalFileName = "SBInterface.pdf",
                documentName = "Some PDF file for patient",
                fileContent = TelneRen.API.Common.EvleviaEncryption.apiGetBase64String(buffer),
                createdTs = DateTime.Now.AddYears(-1),
            };
            // attachment2 is added first, so the binary attachment comes before the text one in
            // the list.
            message.attachments.Add(attachment2);
            message.attachments.Add(attachment1);
            return message;
        }


        /// <summary>
        /// Returns a new patient object on every call, with fresh contact and address objects. A
        /// caller can change the result without affecting any other request.
        /// </summary>
        public static EvleviaPatientBase getPatientTestData()
        {
            var result = new EvleviaPatientBase();
            result.patientID = testPatientId;
            result.birthdate = testPatientDob;
            result.first = testPatientFirstName;
            result.last = testPatientLastName;
            result.sex = "M";
            result.contactInfo = getContactInfoTestData();
            result.address = getAddressInfoTestData();
            return result;
        }

        /// <summary>
        /// Returns a new contact object each time; the SMS example depends on this when it sets
        /// cellOptIn.
        /// </summary>
        internal static EvleviaContactInfo getContactInfoTestData()
        {
            var result = new EvleviaContactInfo();
            result.email = testpatientEmail;
            result.phone = testPhone;
            result.cell = testCell;
            return result;
        }
        /// <summary>
        /// Returns a new address object filled from the test address fields.
        /// </summary>
        internal static EvleviaAddress getAddressInfoTestData()
        {
            var result = new EvleviaAddress();
            result.addr1 = testAddr1;
            result.addr2 = testAddr2;
            result.city = testCity;
            result.state = testState;
            result.zip = testzip;
            return result;
        }

        /// <summary>
        /// Calls the service proxy directly, without the client wrapper. The steps run in order:
        /// get a token, call GetMU2Metrics, call GetLocations, invalidate the token. Any failure
        /// prints a message and stops the steps after it. The token is invalidated only when the
        /// GetLocations reply passes its result, payload, hash and parsing checks.
        /// </summary>
        private static void directExample()
        {
            // The same variables are reused for both calls: payload holds first the token reply,
            // then each outgoing request, then each decrypted reply.
            string  payload=null, securityToken=null, rawResponse = null;
            EvleviaResponse response = null;
            bool isEncrypted = false;
            // Reads the same configuration source as apiClientExamples, so both paths talk to the
            // same service.
            ApiConfiguration config = ApiConfiguration.getConfiguration();
            //just declare proxy class
            TelneRenAPI apiClient = new TelneRenAPI();
            // The URL and timeout are set before the first call, because every later call goes
            // through this proxy.
            apiClient.Url = config.serviceUrl;
            apiClient.Timeout = 300000;

            try
            {
                // The token reply is an envelope, not the bare token. It is parsed below before
                // the token can be used.
                payload = apiClient.getSecurityToken(
                        config.serviceUserName,
                        config.servicePassword, 
                        config.instanceName,
                        config.outputFormat
                );
            }
            catch (Exception)
            {
                Console.WriteLine("Unable to communicate with TelneRenAPI service");
                return;
            }

            // An empty reply without an exception prints the same message, but the method then
            // ends by falling through instead of returning.
            if (string.IsNullOrEmpty(payload))
            {
                Console.WriteLine("Unable to communicate with TelneRenAPI service");
            }
            else
            {
                // getTelneRenApiResponse never returns null, so result can be read without a null
                // check.
                response = getTelneRenApiResponse(payload);
                // check result availability
                if (response.result.value != "0")
                {
                    Console.WriteLine("Invalid API response {0}-{1}", response.result.value, response.result.description);
                }
                    // now check payload
                else if (string.IsNullOrEmpty(response.payload))
                {
                    Console.WriteLine("Unable to get security token");
                }
                else
                {
                    // The trimmed token is the same string used for encrypting, hashing and every
                    // later call, so stray whitespace would change all of them.
                    securityToken = response.payload.Trim();
                    // Encryption is on only when apiInfo is present and its encryption value
                    // parses as true; anything else counts as false.
                    isEncrypted = response.apiInfo != null && response.apiInfo.encryption.apiGetBooleanValue(false);
                    // Examples: a missing or empty hash gives true, "false" gives false, and any
                    // other text such as "abc" gives true.
                    bool validateHash = string.IsNullOrEmpty(response.hash) || response.hash != "false";
                    // end of security token receiving and building helper objects
                    // ------------------------------------
                    // start GetMu2 clalback
                    Console.WriteLine("-------------------------------------");
                    Console.WriteLine("GetMU2Metric function example");
                    // Asks for up to 10 appointment registration-start events from the last year,
                    // with no end date set.
                    var mu2MetricsRequest = new EvleviaGetMu2MetricsRequest()
                    {
                        newOnly = false,
                        itemsPerCall = 10,
                        entityType = EmrTrackingEntities.Appointment,
                        actionType = EmrTrackingActions.Registration_Start,
                        mu2Only = true,
                        eventStart = DateTime.Now.AddYears(-1),
                    };

                    // "XML" in any letter case selects XML; every other output format value
                    // selects JSON.
                    payload = (config.outputFormat.ToLower() == "xml" ? mu2MetricsRequest.apiGenerateXml(false) : mu2MetricsRequest.apiGenerateJson(false));
                    // The request is encrypted with the configured key and the token, so the token
                    // must be known before this step.
                    if (isEncrypted)
                        payload = TelneRen.API.Common.EvleviaEncryption.encryptPayload(payload, config.encryptionKey, securityToken);
                    try
                    {
                        // The hashed-token form is used only when the service signals hashing and
                        // the configuration asks to generate a hash. The hash is taken over the
                        // payload after any encryption, so it covers exactly the text sent.
                        if (validateHash && config.generateHash)
                        {
                            // The token and hash are wrapped together, serialized as JSON, and
                            // sent in the token position of executeAPICall.
                            var tokenHashed = new EvleviaHashedToken() { token=securityToken, hash=TelneRen.API.Common.EvleviaEncryption.getSha512Hash(payload)};
                            var sendToken = tokenHashed.apiGenerateJson(true);
                            rawResponse = apiClient.executeAPICall(sendToken, "GetMU2Metrics", config.practiceId, config.outputFormat,
                                payload);
                        }   
                        else
                        {
                            // Without hashing, the plain token is sent.
                            rawResponse = apiClient.executeAPICall(securityToken, "GetMU2Metrics", config.practiceId, config.outputFormat,
                                payload);
                        }
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("Unable to communicate with TelneRenAPI service");
                        return;
                    }
                    // An empty reply without an exception skips everything after it, including the
                    // GetLocations call.
                    if (string.IsNullOrEmpty(rawResponse))
                    {
                        Console.WriteLine("Unable to communicate with TelneRenAPI service");
                    }
                    else
                    {
                        // A result value of "0" means success; getTelneRenApiResponse uses "-1"
                        // for replies it could not read.
                        response = getTelneRenApiResponse(rawResponse);
                        // check result availability
                        if (response.result.value != "0")
                        {
                            Console.WriteLine("Invalid API response {0}-{1}", response.result.value, response.result.description);
                        }
                        else if (string.IsNullOrEmpty(response.payload))
                        {
                            Console.WriteLine("Unable to get GetMU2Metrics data");
                        }
                        else
                        {
                            // The reply hash is checked only when the configuration asks for it
                            // and the service supplied one other than "false". It is taken over
                            // the payload as received, before decryption, and a mismatch stops the
                            // method.
                            if (config.validateHash && !string.IsNullOrEmpty(response.hash) &&
                                response.hash != "false")
                            {
                                string hashToTest = TelneRen.API.Common.EvleviaEncryption.getSha512Hash(response.payload);
                                if (hashToTest != response.hash)
                                {
                                    Console.WriteLine("GetMU2Metrics data invalid hash");
                                    return;
                                }
                            }
                            // decrypt if needed
                            payload = isEncrypted
                                ? TelneRen.API.Common.EvleviaEncryption.decryptPayload(response.payload,
                                    config.encryptionKey, securityToken)
                                : response.payload;
                            // The JSON branch fills trackingEvents on this object, while the XML
                            // branch replaces the object with the parsed result.
                            var mu2Result = new EvleviaGetMu2MetricsResponse();
                            try
                            {
                                // A leading "<" selects the XML reader for the whole response
                                // object. Anything else is read as a bare JSON list of metric
                                // items.
                                if (payload.StartsWith("<"))
                                {
                                    mu2Result = payload.apiGetFromXml<EvleviaGetMu2MetricsResponse>();
                                }
                                else
                                {
                                    mu2Result.trackingEvents = payload.apiGetFromJsonList<EvleviaMu2MetricItem>();
                                }
                            }
                            catch (Exception jsonEx)
                            {
                                // A parse failure stops the method, so GetLocations is not
                                // attempted.
                                Console.WriteLine("GetMU2Metrics-Payload Deserialization Exception {0}", jsonEx.Message);
                                return;
                            }
                            // Both the result and its list are checked before printing events.
                            if (mu2Result != null && mu2Result.trackingEvents != null)
                            {
                                Console.WriteLine("MU2Metrics data:");
                                foreach (var item in mu2Result.trackingEvents)
                                {
                                    Console.WriteLine("Patient {0} {1} {2} {3}", item.patientId, item.eventTime, item.entityType.ToString(), item.actionType.ToString());
                                }
                            }
                            // end of GetMu2 callback
                            // ------------------------------
                            // start GetLocations callback
                            Console.WriteLine("-------------------------------------");
                            Console.WriteLine("GetLocations function example");
                            // GetLocations sends no request body. It uses the plain token, without
                            // encryption or the hashed-token wrapper.
                            payload = null; // no payload for GetLocations callback
                            try
                            {
                                rawResponse = apiClient.executeAPICall(securityToken, "GetLocations", config.practiceId,
                                    config.outputFormat, payload);
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("Unable to communicate with TelneRenAPI service");
                                return;
                            }
                            if (string.IsNullOrEmpty(rawResponse))
                            {
                                Console.WriteLine("Unable to communicate with TelneRenAPI service");
                            }
                            else
                            {
                                // The reply goes through the same envelope, hash and decryption
                                // steps as the metrics reply.
                                response = getTelneRenApiResponse(rawResponse);
                                // check result availability
                                if (response.result.value != "0")
                                {
                                    Console.WriteLine("Invalid API response {0}-{1}", response.result.value,
                                        response.result.description);
                                }
                                else if (string.IsNullOrEmpty(response.payload))
                                {
                                    Console.WriteLine("Unable to get GetLocations data");
                                }
                                else
                                {
                                    // The hash is checked under the same conditions as for the
                                    // metrics reply, and is again taken over the payload before
                                    // decryption.
                                    if (config.validateHash && !string.IsNullOrEmpty(response.hash) &&
                                        response.hash != "false")
                                    {
                                        string hashToTest = TelneRen.API.Common.EvleviaEncryption.getSha512Hash(response.payload);
                                        if (hashToTest != response.hash)
                                        {
                                            Console.WriteLine("GetLocations data invalid hash");
                                            return;
                                        }
                                    }
                                    // decrypt if needed
                                    payload = isEncrypted
                                        ? TelneRen.API.Common.EvleviaEncryption.decryptPayload(response.payload,
                                            config.encryptionKey, securityToken)
                                        : response.payload;

                                    // The default object is filled by the JSON branch and replaced
                                    // by the XML branch, as with the metrics result.
                                    var locationResult = new EvleviaLocations();
                                    try
                                    {
                                        // A leading "<" means the full XML locations object;
                                        // otherwise a JSON list of locations is read.
                                        if (payload.StartsWith("<"))
                                        {
                                            locationResult = payload.apiGetFromXml<EvleviaLocations>();
                                        }
                                        else
                                        {
                                            locationResult.locations = payload.apiGetFromJsonList<EvleviaLocation>();
                                        }
                                    }
                                    catch(Exception jsonEx)
                                    {
                                        Console.WriteLine("GetLocations Payload Deserialization Exception {0}", jsonEx.Message);
                                        return;
                                    }
                                    if (locationResult != null && locationResult.locations != null)
                                    {
                                        Console.WriteLine("Locations data:");
                                        foreach (var location in locationResult.locations)
                                        {
                                            // A location without an address prints "n/a" for the
                                            // city.
                                            Console.WriteLine("ID:{0} Name:{1}; City:{2}", location.facilityId, location.name, location.address!=null ? location.address.city : "n/a");
                                        }
                                    }
                                    // end of GetLocations callback
                                    // ---------------------
                                    // clean up security token
                                    apiClient.invalidateToken(
                                        securityToken,
                                        config.serviceUserName,
                                        config.servicePassword,
                                        config.outputFormat
                                        );
                                }
                            }
                            // end of GetLocations callback

                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no arguments, the hand-built proxy example runs. With any arguments, each argument
        /// is run as a named example through the client.
        /// </summary>
        static void Main(string[] args)
        {
            if (args == null || !args.Any())
            {
                directExample();
            }
            else
            {
                apiClientExamples(args);
            }
            Console.WriteLine();
            Console.WriteLine("-----------------------");
            Console.WriteLine("ALL DONE (Press any key to exit)");
            // Waits for a key press before the process ends, which needs an interactive console.
            Console.ReadKey();
        }

        /// <summary>
        /// Turns a raw service reply into a response envelope and never returns null. A reply that
        /// is empty or cannot be read becomes an envelope with result value "-1" and a description,
        /// so callers only need to test result.value against "0".
        /// </summary>
        public static EvleviaResponse getTelneRenApiResponse(string input)
        {
            EvleviaResponse response = null;
            // is it empty or no acceptance?
            if (string.IsNullOrEmpty(input))
            {
                // An empty or null input never reaches a deserializer.
                response = new EvleviaResponse();
                response.result = new EvleviaCallResult();
                response.result.value = "-1";
                response.result.description = "Invalid or empty API response";
            }
            else
            {
                // try deserialize
                try
                {
                    // Only the first character decides the format: "<..." is read as XML and
                    // anything else as JSON. A reply starting with whitespace therefore goes to
                    // the JSON reader.
                    response = input.apiEmptyIfNull().StartsWith("<") ?
                        input.apiGetFromXml<EvleviaResponse>() : input.apiGetFromJson<EvleviaResponse>();
                }
                catch (Exception ex)
                {
                    // The parser's message is added to the description, so the cause shows up
                    // wherever the description is printed.
                    response = new EvleviaResponse();
                    response.result = new EvleviaCallResult();
                    response.result.value = "-1";
                    response.result.description = string.Format("Unable to parse API response: {0}", ex.Message);
                }
                // empty result happens if parsing failed
                if (response == null)
                {
                    // Covers a deserializer that returns null without throwing, so the non-null
                    // guarantee still holds.
                    response = new EvleviaResponse();
                    response.result = new EvleviaCallResult();
                    response.result.value = "-1";
                    response.result.description = "Unable to parse API response";
                }
            }
            return response;
        }

        /// <summary>
        /// Maps 2 to "Error", 1 to "Warning" and 0 to "OK". Any other level prints as its number;
        /// for example, 3 prints "3" and -1 prints "-1".
        /// </summary>
        private static string getValidationLevel(int level)
        {
            return level == 2 ? "Error" :
                level == 1 ? "Warning" :
                level == 0 ? "OK" : level.ToString();
        }

    }
}
