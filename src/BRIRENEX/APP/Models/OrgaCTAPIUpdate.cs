/*
 * Plain data classes that describe an update result: the top-level result nests a validity object,
 * a version policy and a list of firmware components, and most fields are nullable so absent
 * values stay null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BRIRENEX.APP.Models;

/// <summary>
/// The two Id fields are plain ints and read 0 when unset, unlike the nullable lists beside them.
/// </summary>
public class OrgaCTAPIUpdateResultVersionPolicy
{
    public int currentVersionWhitelistId { get; set; }
    public List<string>? currentVersionWhitelist { get; set; }
    public int updateVersionWhitelistId { get; set; }
    public List<string>? updateVersionWhitelist { get; set; }
    public bool? willInstall { get; set; }
}

public class OrgaCTAPIUpdateResultFirmwareComponents
{
    public string? name { get; set; }
    public string? currentVersion { get; set; }
    public string? updateVersion { get; set; }
    public string? change { get; set; }
    public bool? willInstall { get; set; }
}

public class OrgaCTAPIUpdateResult
{
    public int? maxDataLength { get; set; }
    public bool? moreDataNeeded { get; set; }
    public string? title { get; set; }
    public int? estimatedRebootSeconds { get; set; }
    public string? sessionid { get; set; }
    public List<string>? supportedHardware { get; set; }
    public OrgaCTAPIUpdateResultValidity? validity { get; set; }
    public OrgaCTAPIUpdateResultVersionPolicy? versionPolicy { get; set; }
    /// <summary>
    /// Null when no component list was set, which is distinct from an empty list.
    /// </summary>
    public List<OrgaCTAPIUpdateResultFirmwareComponents>? firmwareComponents { get; set; }
}
