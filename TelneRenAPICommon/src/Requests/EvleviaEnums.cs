namespace TelneRen.API.Common.Requests {
    /// <summary>
    /// Image response modes; Unknown is the default value 0.
    /// </summary>
    public enum EVLEVIAGetImageResponseMode {
        Unknown,
        File,
        Url,
        Document
    }

    /// <summary>
    /// Entity kinds that images belong to; Unknown is the default value 0.
    /// </summary>
    public enum EVLEVIAGetImagesEntityType {
        Unknown,
        Provider,
        Location,
        Practice
    }

    /// <summary>
    /// Time of day for open slots: 1 Morning, 2 Afternoon, 3 All.
    /// </summary>
    public enum SELRARIAMorningAfternoonSchedule {
        Morning = 1,
        Afternoon = 2,
        All = 3
    }

}
