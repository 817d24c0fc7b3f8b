/*
 * Holds one shared Konfiguration and list of KonfigurationReport objects in mutable static fields.
 */
using System.Collections.Generic;
using BRIRENEX.APP.Models;

namespace BRIRENEX.APP.Models
{
    public static class KonfigurationOperation
    {
        public static Konfiguration _konfiguration = new Konfiguration();
        public static List<KonfigurationReport> _reports = new List<KonfigurationReport>();
    }
}
