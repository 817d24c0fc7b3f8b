/*
 * Turns a structured API error into one display string by checking its sub-exception fields in a
 * fixed order and formatting the first one that is set, and separately tests whether text parses
 * as JSON.
 */
namespace BRIRENEX.APP.Services
{
    internal static class ExceptionMessage
    {
        /// <summary>
        /// Returns true only when the whole string parses as a JSON document; a JsonException means
        /// false, and the parsed document is discarded.
        /// </summary>
        public static bool IsValidJson(string jsonString)
        {
            try
            {
                System.Text.Json.JsonDocument.Parse(jsonString);
                return true;
            }
            catch (System.Text.Json.JsonException)
            {
                return false;
            }
        }

        /// <summary>
        /// Only the first non-null sub-exception in this chain is used, so if several are set, the
        /// earlier branch hides the later ones; reordering the branches changes which message
        /// appears.
        /// </summary>
        public static string GetExceptionString(BRIRENEX.APP.Models.OrgaCTAPIException error)
        {
            string exceptionString = null;

            if (error != null)
            {
                if (error.authException != null)
                {
                    // Coded errors use the form "error (description)", for example error "E1" and
                    // description "bad token" give "E1 (bad token)".
                    exceptionString = error.authException.error + " (" + error.authException.description + ")";
                }
                else if (error.rpcException != null)
                {
                    exceptionString = error.rpcException.error + " (" + error.rpcException.description + ")";
                }
                else if (error.pairingException != null)
                {
                    exceptionString = error.pairingException.error + " (" + error.pairingException.description + ")";
                }
                else if (error.updateException != null)
                {
                    exceptionString = error.updateException.error + " (" + error.updateException.description + ")";
                }
                else if (error.unexpectedRequestException != null)
                {
                    // Some branches report only the description and leave out the error field.
                    exceptionString = error.unexpectedRequestException.description;
                }
                else if (error.pinException != null)
                {
                    exceptionString = error.pinException.error + " (" + error.pinException.description + ")";
                    // The remaining attempt count is appended only when it is present.
                    if (error.pinException.attemptsRemaining != null)
                        exceptionString += ", Verbleibende Versuche=" + error.pinException.attemptsRemaining;
                }
                else if (error.cardCommunicationException != null)
                {
                    exceptionString = error.cardCommunicationException.description;
                }
                else if (error.invalidArgumentException != null)
                {
                    exceptionString = error.invalidArgumentException.description;
                }
                else if (error.invalidIccsnException != null)
                {
                    exceptionString = error.invalidIccsnException.description;
                }
                else if (error.accessDeniedException != null)
                {
                    exceptionString = error.accessDeniedException.description;
                }
                else if (error.timeoutException != null)
                {
                    exceptionString = error.timeoutException.description;
                }
                else if (error.subscriptionException != null)
                {
                    exceptionString = error.subscriptionException.description;
                }
                else if (error.invalidPropertiesException != null)
                {
                    // The text starts as null and grows by concatenation, so an empty property
                    // list leaves the result null, while each entry adds a segment ending in "; ".
                    foreach (var invalidProperty in error.invalidPropertiesException.invalidProperties)
                    {
                        exceptionString += "PropertyId=" + invalidProperty.propertyId + ", Invalider Wert=" + invalidProperty.invalidValue + " (" + invalidProperty.issue + "); ";
                    }
                }
                else
                {
                    // With no known sub-exception set, the object's own ToString output is the
                    // fallback.
                    exceptionString = error.ToString();
                }
            }

            // A null error yields null, so callers must handle a null message.
            return exceptionString;
        }
    }
}
