namespace TorreVio
{
    /// <summary>
    /// LPR match event: the plate that was read, the candidate it matched and the engine's
    /// confidence.
    /// </summary>
    public interface IEventDeviceLprMatch : IEventCategoryDevice
    {
        //! <summary> Returns the string associated with the detected license plate. </summary>
        string DetectedLicensePlate { get; }    //! The license plate "string" that was detected - only valid for 'discovery', 'match', 'reject'.
        //! <summary> Returns the string associated with the candidate license plate. </summary>
        string CandidateLicensePlate { get; }
        //! <summary> Returns the confidence assigned by the lpr engine to the match. </summary>
        float Confidence { get; }
    };
}
