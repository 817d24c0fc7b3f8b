/*
 * Models for running ordered steps against a card terminal and reporting the outcome.
 * Konfiguration records the last run and whether one is in progress. Brick wraps one ordered step
 * whose content is a ScriptRequest. KonfigurationReport collects the per-step BrickReport results
 * for one terminal together with start and end times. BrickTransport carries the same step with
 * its content held as a plain string.
 */
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models
{
    public class Konfiguration
    {
        /// <summary>
        /// The format renders day.month.four-digit year with 24-hour time. Because
        /// ApplyFormatInEditMode is not set, it applies only when displayed, not in edit fields.
        /// LastExecution stays null until a run is recorded.
        /// </summary>
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy HH:mm:ss}")]
        public DateTime? LastExecution { get;set; }
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy HH:mm:ss}")]
        public bool InExecution { get; set; }
    }
    public class KonfigurationReport
    {
        [Display(Name="Kartenterminal")]
        public KonfigurationKartenterminal Kartenterminal { get; set; }
        /// <summary>
        /// Non-nullable but uninitialized, so this list is null until assigned.
        /// </summary>
        public List<BrickReport> ScriptResponse { get; set; }
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy HH:mm:ss}")]
        public DateTime StartExecution { get; set; }
        [DataType(DataType.DateTime)]
        [DisplayFormat(DataFormatString = "{0:dd.MM.yyyy HH:mm:ss}")]
        public DateTime EndExecution { get; set; }
        /// <summary>
        /// ExecutionDuration is set on its own, not computed here from StartExecution and
        /// EndExecution, and no unit is declared.
        /// </summary>
        public int ExecutionDuration { get; set; }
    }
    public class KonfigurationKartenterminal
    {
        [Display(Name="SICCT Name")]
        public string? SICCTName { get; set; }
        [Display(Name="MAC-Adresse")]
        public string? MacAdresse { get; set; }
        [Display(Name="IP-Adresse")]
        public string? IpAdresse { get; set; }
    }

    public class Brick
    { 
        /// <summary>
        /// brickOrder gives the step's position, and BrickReport carries the same brickOrder so
        /// results can be lined up with their steps.
        /// </summary>
        public int brickOrder { get; set;}
        public string? brickId { get; set;}
        public string? brickDescription { get; set; }
        public ScriptRequest? brickContent { get; set;}
    }

    public class BrickReport
    {
        public int brickOrder { get; set; }
        public string? brickId { get; set; }
        public string? brickDescription { get; set; }
        public ScriptResponse? brickContent { get; set; }
    }

    public class BrickTransport
    {
        public string? brickId { get; set; }
        public string? brickDescription { get; set; }
        public string? brickContent { get; set; }
    }
}
