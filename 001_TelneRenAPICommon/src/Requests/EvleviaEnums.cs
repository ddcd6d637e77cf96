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

}
