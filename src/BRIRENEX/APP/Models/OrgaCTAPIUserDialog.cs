/*
 * Data classes for two user prompts, a PIN entry and a confirm-or-reject dialog, each reached
 * through a wrapper with one nullable property.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models;

public class OrgaCTAPIPinVerificationEvent
{
    public string? iccsn { get; set; }
    public string? pinId { get; set; }
    /// <summary>
    /// Length bounds and timeouts are non-nullable ints, so they read 0 when unset.
    /// </summary>
    public int minPinLength { get; set; }
    public int maxPinLength { get; set; }
    public string? dialogMsg { get; set; }
    public string? pinPrompt { get; set; }
    public string? successMsg { get; set; }
    public string? abortMsg { get; set; }
    public int idleTimeoutSeconds { get; set; }
    public int overallTimeoutSeconds { get; set; }
}

public class OrgaCTAPIPairingEvent
{
    public string? dialogId { get; set; }
    public string? purpose { get; set; }
    public string? severity { get; set; }
    public int priority { get; set; }
    public string? title { get; set; }
    public string? message { get; set; }
    public string? confirmationButton { get; set; }
    public string? rejectionButton { get; set; }
    /// <summary>
    /// Also 0 when unset, as with the PIN timeouts.
    /// </summary>
    public int submitTimeoutSeconds { get; set; }
}

public class OrgaCTAPIPinVerificationEventModel
{
    public OrgaCTAPIPinVerificationEvent? pinVerificationEvent { get; set; }
}

public class OrgaCTAPIPairingEventModel
{
    /// <summary>
    /// The property is named dialogPromptEvent although it holds a pairing event.
    /// </summary>
    public OrgaCTAPIPairingEvent? dialogPromptEvent { get; set; }
}
