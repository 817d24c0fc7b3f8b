/*
 * Wraps a list of ResponseFormat entries that starts empty, never null.
 */
using System.Collections.Generic;

namespace BRIRENEX.APP.Models
{
    public class ScriptResponse
    {
        public List<ResponseFormat> Responses { get; set; } = new List<ResponseFormat>();
    }
}
