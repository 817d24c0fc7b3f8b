/*
 * Message types for CT-API web service calls: a common envelope of header and payload, plus
 * request and response bodies for login, API version, credential change and factory reset.
 */
namespace BRIRENEX.APP.Models;


#region Base messages

/// <summary>
/// Each id appears in both camelCase and PascalCase. With case-sensitive binding, only the property
/// matching the sent name is filled, so readers may need to check both.
/// </summary>
public class CTAPIHeader
{
    public string msgId { get; set; }
    public string MsgId { get; set; }
    public string inReplyToId { get; set; }
    public string InReplyToId { get; set; }
    public string sessionId { get; set; }
    public string SessionId { get; set; }

}

/// <summary>
/// Each CT-API's (web-)service returns a message containing at least header information.
/// The actual content of the message is passed in the payload
/// </summary>

public class CTAPIMessage
{
    /// <summary>
    /// Header and payload fields are also duplicated by casing, as in CTAPIHeader.
    /// </summary>
    public CTAPIHeader header { get; set; }
    public CTAPIHeader Header { get; set; }
    public string payloadType { get; set; }
    public string PayloadType { get; set; }
    public object payload { get; set; }
    public object Payload { get; set; }
}

public class CTAPILoginRequest
{
    public string username { get; set; }
    public string password { get; set; }
    /// <summary>
    /// Nullable, so the flag has three states: unset, true or false.
    /// </summary>
    public bool? forceLogin { get; set; }
}

public class CTAPILoginResponse
{
    public string error { get; set; }
    public string sessionId { get; set; }
}

public class CTAPIApiVersion
{
    public string apiVersion { get; set; }
}

#endregion

public class CTAPISetLoginCredentialsRequest
{
    public string username { get; set; }
    public string adminPassword { get; set; }
    public string passwordType { get; set; }
    public string passwordUser { get; set; }
    public string newPassword { get; set; }
}

public class CTAPIFactoryResetRequest
{
    public string adminPassword { get; set; }
}

public class CTAPISetLoginCredentialsResponse
{
    public string error { get; set; }
}
