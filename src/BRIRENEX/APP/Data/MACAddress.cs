/*
 * Maps a device's vendor, given either as a MAC address or as a short vendor id, to a provider
 * display name, and falls back to the unknown-provider text. The getters return the same name
 * strings, so callers can compare a lookup result against them.
 */
using System;

namespace BRIRENEX.APP.Data
{
    internal class MACAddress
    {
        private static readonly String _orgamac = "00:0d:f8";
        private static readonly String _st1506mac = "00:1b:b5";
        private static readonly String _gt900mac = "00:25:0e";
        private static readonly String _orgaid = "INGHC";
        private static readonly String _st1506id = "DECHY";
        private static readonly String _gt900id = "GERTE";
        private static readonly String _providerUnknown = "Unbekannt";
        private static readonly String _providerWorldline = "Worldline Healthcare GmbH";
        private static readonly String _providerCherry = "Cherry Digital Health GmbH";
        private static readonly String _providerGermanTelematics = "German Telematics GmbH";

        public static String GetProviderFromId(String providerid)
        {
            String provider = _providerUnknown;
            // Ids are compared exactly and case-sensitively, so a lowercase id or a null id yields
            // the unknown text.
            if (providerid == _orgaid)
            {
                provider = _providerWorldline;
            }
            else if (providerid == _gt900id)
            {
                provider = _providerGermanTelematics;
            }
            else if (providerid == _st1506id)
            {
                provider = _providerCherry;
            }

            return provider;
        }

        public static String GetProviderFromMac(String macAddress)
        {
            String provider = _providerUnknown;
            // The address is lowercased and then checked for a colon-separated prefix. Upper case
            // is therefore accepted, but a dash-separated form such as 00-25-0E falls through to
            // unknown, and a null address throws.
            if (macAddress.ToLower().StartsWith(_orgamac))
            {
                provider = _providerWorldline;
            }
            else if (macAddress.ToLower().StartsWith(_gt900mac))
            {
                provider = _providerGermanTelematics;
            }
            else if (macAddress.ToLower().StartsWith(_st1506mac))
            {
                provider = _providerCherry;
            }

            return provider;
        }

        /// <summary>
        /// These return the exact strings the lookups produce, so a caller can test a result by
        /// equality instead of repeating the literals.
        /// </summary>
        public static String getProviderUnknown()
        {
            return _providerUnknown;
        }

        public static String getProviderCherry()
        {
            return _providerCherry;
        }

        public static String getProviderGermanTelematics()
        {
            return _providerGermanTelematics;
        }

        public static String getProviderWorldline()
        {
            return _providerWorldline;
        }
    }
}
