namespace TorreVio
{
    /// <summary>
    /// Handshake state; pass it back to LoginExEnd with the hash.
    /// </summary>
    public interface ILoginExInfo
    {
        //! <summary> Returns the result of the login attempt. </summary>
        LoginResult Result { get; }
        //! <summary> Returns the string containing a login handshake (or extension). </summary>
        string Nonce { get; }
    };
}
