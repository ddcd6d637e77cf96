/*
 * Defines the numeric codes shared by the EMR payloads: validation codes grouped by area, log item
 * types, tracking entities and actions, document formats, education document types, secure message
 * and account types, and credential types. The payload classes store these as ints and map unknown
 * values to Unknown or NotSpecified.
 */
namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Patient codes occupy 500 to 506, separate from the 200 range for secure message codes and
    /// the 100 range for document codes.
    /// </summary>
    public enum EmrPatientValidationCodes
    {
        InvalidOrEmptyPatientId = 500,
        EmptyNames = 501,
        InvalidOrEmptyBD = 502,
        MoreThanOnePatientFound = 503,
        GeneralExeption = 504,
        PatientAlreadyHasAccount = 505,
        InvalidId = 506
    }

    /// <summary>
    /// Values 1 to 6 share their numbers with EmrTrackingEntities entries 1 to 6, and values from
    /// 100 up cover practice setup items; Unknown is -1, the value the linked log getter falls back
    /// to.
    /// </summary>
    public enum EmrLogItemTypes
    {
        Unknown = -1,
        PatientChart = 1,
        ClinicalSummary = 2,
        EducationDocument = 3,
        SecureMessage = 4,
        Patient = 5,
        AuthorizedUser = 6,

        Practice = 100,
        Provider = 101,
        Appointment = 102,
        VisitType = 103,
        Location = 104,
        MessageAttachment = 105
    }

    public enum EmrSecureMessageValidationCodes
    {
        ForwardingAccountNotFound = 200,
        DuplicateMessageID = 201,
        AttachmentsNotSupported = 202,
        ContentIsNotBase64 = 203,
        UnsupportedFileType = 204,
        AttachmentGeneralError = 205,
        SsmGeneralError = 206
    }

    public enum EmrDocumentValidationCodes
    {
        UnknownDocumentType = 100,
        EmptyDocumentBody = 101,
        ArticleIdIsEmpty = 102,
        RequestedArticleNotFound = 103,
        UnsupportedUrlSchema = 104,
        UnknownDocumentFormat = 105,
        UnknownContentType = 106,
        UnsupportedMimeOrExtension = 107,
        ArticleDocumentIsNotAllowed = 108,
        DocumentsLimitExceeded = 109,
        AAOArticleIncorrecId = 110
    }

    /// <summary>
    /// All is 0 and Unknown is -1, so a default int id of 0 means all entities, while undefined ids
    /// read back as -1.
    /// </summary>
    public enum EmrTrackingEntities
    {
        Unknown = -1,
        All = 0,
        PatientChart = 1,
        ClinicalSummary = 2,
        EducationDelivery = 3,
        SecureMessage = 4,
        Patient = 5,
        AuthorizedUser = 6,
        Recall = 7,
        SummaryOfCare = 8,
        SmokingCessation = 9,
        PreventativeCare = 10,
        BreviumRecall = 11, 
        Enrollment = 12,
        Appointment = 13
    }

    /// <summary>
    /// VDT is -2, below Unknown; the getters accept it because it is a defined value.
    /// </summary>
    public enum EmrTrackingActions
    {
        VDT = -2,
        Unknown = -1,
        All = 0,
        Received = 1,
        NotificationQueued = 2,
        NotificationSent = 3,
        NotificationDelivered = 4,
        NotificationResponded = 5,
        Downloaded = 6,
        Viewed = 7,

        ChartTransmitRequested = 8,
        ChartTransmitted = 9,

        LoggedIn = 10,
        Registred = 11,
        InvitationRequested = 12,
        InvitationSent = 13,
        InvitationRejected = 14,

        Authorized = 15,
        Suspended = 16,

        Sent = 17,
        Registration_Start = 18
    }

    /// <summary>
    /// No member is 0, so a formatTypeId left at its default reads as Unknown.
    /// </summary>
    public enum EmrDocumentFormats
    {
        Unknown = -1,
        BinaryFile = 1,
        TextFile = 2,
        Url = 3,
        AtricleId = 4,
        AAOArticleId = 5
    }

    /// <summary>
    /// Values 3, 9 and 10 equal EducationDelivery, SmokingCessation and PreventativeCare in
    /// EmrTrackingEntities.
    /// </summary>
    public enum EmrEducationDocumentTypes
    {
        Unknown = -1,
        EducationDocument = 3,
        SmokingCessation = 9,
        PreventativeCare = 10
    }

    /// <summary>
    /// NotSpecified is 0, so an unset messageTypeId maps straight to it.
    /// </summary>
    public enum SecureMessageTypes
    {
        NotSpecified = 0,
        GeneralQuestions = 1,
        BillingQuestions = 2,
        ChartCorrection = 3,
        LasikInquiries = 4,
        OpticalQuestions = 5,
        MedicalQuestions = 6,
        RxRefills = 7,
        ClinicalMessages = 8
    }

    public enum SecureMessageAccountTypes
    {
        NotSpecified = 0,
        Patient = 1,
        Clerical = 2,
        MedicalStaff = 3,
        SharedAccount = 4,
        ThirdParty = 5,
        TempPatient = 11
    }

    // This enumerator descrines how credentials  will be approved.
    public enum EmrCredentialTypes
    {
        PortalCredentials = 0,
        PracticeToken = 1
    }
}
