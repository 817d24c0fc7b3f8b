/*
 * Simple shapes for describing a form as a titled list of sections, each holding field names, and
 * for asking for and returning log entries.
 */
using System.Collections.Generic;

namespace BRIRENEX.APP.Models
{
    // ------------------------------------------
    // Formularstruktur
    // ------------------------------------------

    public class FormStructure
    {
        public string Title { get; set; } = string.Empty;
        /// <summary>
        /// Sections and Fields start as empty lists through collection expressions, so callers can
        /// add to them without a null check.
        /// </summary>
        public List<FormSection> Sections { get; set; } = [];
    }

    public class FormSection
    {
        public string Name { get; set; } = string.Empty;
        public List<string> Fields { get; set; } = [];
    }


    // ------------------------------------------
    // LogResponse aus der Logdatei
    // ------------------------------------------
    
    public class LogRequest
    {
        /// <summary>
        /// Messages is a plain int and reads 0 when unset, and FilterContent starts empty rather
        /// than null.
        /// </summary>
        public int Messages { get; set; }
        public string FilterContent { get; set; } = string.Empty;


    }

    public class LogResponse
    {
        public int Id { get; set; }
        /// <summary>
        /// Response starts as an empty string, so an unfilled entry is never null.
        /// </summary>
        public string Response { get; set; } = string.Empty;

    }
}
