/*
 * Data classes for a JSON message protocol. Requests, responses or failures, subscriptions,
 * cancellations and notifications each sit in a wrapper class whose one property is named after
 * the message kind. Every envelope carries an optional token, a service name and an object-typed
 * payload whose concrete shape depends on the service. The later classes describe typed result
 * payloads such as sessions, pairing key blocks and per-card PIN states. Most property names are
 * lowercase, so System.Text.Json's default naming writes them unchanged as JSON keys.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace BRIRENEX.APP.Models
{
    // orga-ct-api start

    //A single all-purpose Request Class
    public class OrgaCTAPIRequest
    {
        public string? token { get; set; }
        public string service { get; set; }
        /// <summary>
        /// Typed as object so any method payload fits; System.Text.Json serializes an object-typed
        /// property by its runtime type.
        /// </summary>
        public object method { get; set; }
    }

    /// <summary>
    /// Wrapper that puts the request under a "request" key in the serialized JSON.
    /// </summary>
    public class OrgaCTAPIRequestModel
    {
        public OrgaCTAPIRequest request { get; set; }
    }

    //A single all-purpose Response Class
    public class OrgaCTAPIResponse
    {
        public string? token { get; set; }
        public string service { get; set; }
        public object result { get; set; }
    }

    public class OrgaCTAPIInvalidProperties
    {
        public string propertyId { get; set; }
        public string invalidValue { get; set; }
        public string issue { get; set; }
    }

    public class OrgaCTAPIExceptionContent
    {
        public string? error { get; set; }
        public string? description { get; set; }
        /// <summary>
        /// Nullable, so a failure without a count has no value here rather than zero.
        /// </summary>
        public int? attemptsRemaining { get; set; }
        public List<OrgaCTAPIInvalidProperties>? invalidProperties { get; set; }
    }

    /// <summary>
    /// One nullable slot per failure kind, all sharing the same content shape; slots missing from
    /// the JSON stay null.
    /// </summary>
    public class OrgaCTAPIException
    {
        public OrgaCTAPIExceptionContent? invalidPropertiesException { get; set; }
        public OrgaCTAPIExceptionContent? authException { get; set; }
        public OrgaCTAPIExceptionContent? rpcException { get; set; }
        public OrgaCTAPIExceptionContent? pairingException { get; set; }
        public OrgaCTAPIExceptionContent? updateException { get; set; }
        public OrgaCTAPIExceptionContent? subscriptionException { get; set; }
        public OrgaCTAPIExceptionContent? pinException { get; set; }
        public OrgaCTAPIExceptionContent? unexpectedRequestException { get; set; }
        public OrgaCTAPIExceptionContent? cardCommunicationException { get; set; }
        public OrgaCTAPIExceptionContent? invalidArgumentException { get; set; }
        public OrgaCTAPIExceptionContent? invalidIccsnException { get; set; }
        public OrgaCTAPIExceptionContent? accessDeniedException { get; set; }
        public OrgaCTAPIExceptionContent? timeoutException { get; set; }
    }

    public class OrgaCTAPIExceptionResponse
    {
        public string? token { get; set; }
        public string service { get; set; }
        /// <summary>
        /// Typed as object, not OrgaCTAPIException; deserializing with System.Text.Json yields a
        /// JsonElement here, which can then be read into OrgaCTAPIException.
        /// </summary>
        public object exception { get; set; }
    }

    public class OrgaCTAPIResponseModel
    {
        /// <summary>
        /// Both members are nullable so a single type can deserialize either a successful response
        /// or a failure envelope; test which one is non-null.
        /// </summary>
        public OrgaCTAPIResponse? response { get; set; }
        public OrgaCTAPIExceptionResponse? failure { get; set; }
    }

    //A single all-purpose subscription Class
    public class OrgaCTAPISubscription
    {
        public string? token { get; set; }
        public string service { get; set; }
        public object topic { get; set; }
    }

    public class OrgaCTAPISubscriptionModel
    {
        public OrgaCTAPISubscription subscription { get; set; }
    }

    public class OrgaCTAPISubscriptionCancellation
    {
        public string? token { get; set; }
        public string service { get; set; }
        public object subscriptionId { get; set; }
    }

    public class OrgaCTAPISubscriptionCancellationModel
    {
        public OrgaCTAPISubscriptionCancellation cancellation { get; set; }
    }

    public class OrgaCTAPINotification
    {
        public string subscriptionId { get; set; }
        public string service { get; set; }

        /// <summary>
        /// Maps to the JSON key "event", which cannot be a plain C# property name because event is
        /// a keyword.
        /// </summary>
        [JsonPropertyName("event")]
        public object Event { get; set; }
    }
    public class OrgaCTAPINotificationModel
    {
        public OrgaCTAPINotification notification { get; set; }
    }


    public class OrgaCTAPIResultSession
    {
        public string id { get; set; }
        public string userName { get; set; }
        public List<string> permissions { get; set; }
    }

    public class OrgaCTAPIResultBasicAuth
    {
        public OrgaCTAPIResultSession session { get; set; }
    }

    /// <summary>
    /// Same shape as OrgaCTAPIResultBasicAuth: a single session.
    /// </summary>
    public class OrgaCTAPIResultGetProperties
    {
        public OrgaCTAPIResultSession session { get; set; }
    }
    public class OrgaCTAPIPairingPublicKey
    {
        public int id { get; set; }
        public string? name { get; set; }
        public string? type { get; set; }
        /// <summary>
        /// The key is non-nullable while name and type may be null.
        /// </summary>
        public string key { get; set; }
    }
    public class OrgaCTAPIPairingBlock
    {
        public int id { get; set; }
        public string name { get; set; }
        public List<OrgaCTAPIPairingPublicKey> publicKeys { get; set; }
    }
    public class OrgaCTAPIPairingBlocks
    {
        public List<OrgaCTAPIPairingBlock> blocks { get; set; }
    }

    public class OrgaCTAPIPinInfo
    {
        public string pinId { get; set; }
        public string pinStatus { get; set; }
        /// <summary>
        /// Unlike the count in the exception content, this is non-nullable, so a missing value
        /// deserializes as 0.
        /// </summary>
        public int attemptsRemaining { get; set; }
    }

    public class OrgaCTAPICardInfo
    {
        public int slotNo { get; set; }
        public string formfactor { get; set; }
        public string iccsn { get; set; }
        public List<OrgaCTAPIPinInfo> pinInfos { get; set; }
    }

    public class OrgaCTAPIPinInfos
    {
        public List<OrgaCTAPICardInfo> cardInfos { get; set; }
    }

    // orga-ct-api end
}
