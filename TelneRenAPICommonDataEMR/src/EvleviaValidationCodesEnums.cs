namespace TelneRen.API.Common.Data.EMR
{
    /// <summary>
    /// Patient check codes occupy 500-506.
    /// </summary>
    public enum EmrPatientValidationCodes
    {
        InvalidOrEmptyPatientId = (int)500,
        EmptyNames = (int)501,
        InvalidOrEmptyBD = (int)502,
        MoreThanOnePatientFound = (int)503,
        GeneralExeption = (int)504,
        PatientAlreadyHasAccount = (int)505,
        InvalidId = (int)506
    }

    /// <summary>
    /// The values 1-6 match the EmrTrackingEntities ids, and 100 and above are for non-patient
    /// items.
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

    /// <summary>
    /// Secure message codes occupy 200-206.
    /// </summary>
    public enum EmrSecureMessageValidationCodes
    {
        ForwardingAccountNotFound = (int)200,
        DuplicateMessageID = (int)201,
        AttachmentsNotSupported = (int)202,
        ContentIsNotBase64 = (int)203,
        UnsupportedFileType = (int)204,
        AttachmentGeneralError = (int)205,
        SsmGeneralError = (int)206
    }

    /// <summary>
    /// Document codes occupy 100-110.
    /// </summary>
    public enum EmrDocumentValidationCodes
    {
        UnknownDocumentType = (int)100,
        EmptyDocumentBody = (int)101,
        ArticleIdIsEmpty = (int)102,
        RequestedArticleNotFound = (int)103,
        UnsupportedUrlSchema = (int)104,
        UnknownDocumentFormat = (int)105,
        UnknownContentType = (int)106,
        UnsupportedMimeOrExtension = (int)107,
        ArticleDocumentIsNotAllowed = (int)108,
        DocumentsLimitExceeded = (int)109,
        AAOArticleIncorrecId = (int)110
    }

    /// <summary>
    /// All is 0 and Unknown is -1. The other values are stored as raw ints in the messages, so
    /// existing numbers must not change.
    /// </summary>
    public enum EmrTrackingEntities
    {
        Unknown = (int)-1,
        All = (int)0,
        PatientChart = (int)1,
        ClinicalSummary = (int)2,
        EducationDelivery = (int)3,
        SecureMessage = (int)4,
        Patient = (int)5,
        AuthorizedUser = (int)6,
        Recall = (int)7,
        SummaryOfCare = (int)8,
        SmokingCessation = (int)9,
        PreventativeCare = (int)10,
        BreviumRecall = (int)11, 
        Enrollment = (int)12,
        Appointment = (int)13
    }

    /// <summary>
    /// VDT is -2, below Unknown. The numbers are carried as raw ints, so they must stay stable.
    /// </summary>
    public enum EmrTrackingActions
    {
        VDT = (int)-2,
        Unknown = (int)-1,
        All = (int)0,
        Received = (int)1,
        NotificationQueued = (int)2,
        NotificationSent = (int)3,
        NotificationDelivered = (int)4,
        NotificationResponded = (int)5,
        Downloaded = (int)6,
        Viewed = (int)7,

        ChartTransmitRequested = (int)8,
        ChartTransmitted = (int)9,

        LoggedIn = (int)10,
        Registred = (int)11,
        InvitationRequested = (int)12,
        InvitationSent = (int)13,
        InvitationRejected = (int)14,

        Authorized = (int)15,
        Suspended = (int)16,

        Sent = (int)17,
        Registration_Start = (int)18
    }

    /// <summary>
    /// There is no value 0, so an unset formatTypeId reads back as Unknown.
    /// </summary>
    public enum EmrDocumentFormats
    {
        Unknown = (int)-1,
        BinaryFile = (int)1,
        TextFile = (int)2,
        Url = (int)3,
        AtricleId = (int)4,
        AAOArticleId = (int)5
    }

    /// <summary>
    /// These values reuse the EmrTrackingEntities numbers 3, 9 and 10.
    /// </summary>
    public enum EmrEducationDocumentTypes
    {
        Unknown = -1,
        EducationDocument = (int)3,
        SmokingCessation = (int)9,
        PreventativeCare = (int)10
    }

    /// <summary>
    /// 0 is NotSpecified, the fallback for undefined ids.
    /// </summary>
    public enum SecureMessageTypes
    {
        NotSpecified = (int)0,
        GeneralQuestions = (int)1,
        BillingQuestions = (int)2,
        ChartCorrection = (int)3,
        LasikInquiries = (int)4,
        OpticalQuestions = (int)5,
        MedicalQuestions = (int)6,
        RxRefills = (int)7,
        ClinicalMessages = (int)8
    }

    /// <summary>
    /// TempPatient is 11, leaving a gap after 5.
    /// </summary>
    public enum SecureMessageAccountTypes
    {
        NotSpecified = (int)0,
        Patient = (int)1,
        Clerical = (int)2,
        MedicalStaff = (int)3,
        SharedAccount = (int)4,
        ThirdParty = (int)5,
        TempPatient = (int)11
    }

    // This enumerator descrines how credentials  will be approved.
    public enum EmrCredentialTypes
    {
        PortalCredentials = (int)0,
        PracticeToken = (int)1
    }
}
