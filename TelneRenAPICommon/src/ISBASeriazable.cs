namespace TelneRen.API.Common
{
    /// <summary>
    /// Marks the contracts that SerializationExtensions writes and reads as XML or JSON.
    /// </summary>
    public interface ISBASeriazable
    {
    }
}
