namespace TorreVio
{
    /// <summary>
    /// A plate that has left view, with the last confidence.
    /// </summary>
    public interface IEventDeviceLprPlateLost : IEventCategoryDevice
    {
        //! <summary> Returns the string associated with the detected license plate. </summary>
        string LicensePlateString { get; }    //! The license plate "string" that was detected - only valid for 'discovery', 'match', 'reject'.
        //! <summary> Returns the confidence assigned by the lpr engine to the match. </summary>
        float Confidence { get; }
    }
}
