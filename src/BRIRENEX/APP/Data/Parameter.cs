/*
 * Keeps the application's settings in memory as a list of named entries, loaded from a JSON file
 * in the per-user application data folder when the class is first used. If no list can be read, a
 * default set is built and written back. Getters look entries up by name. setParameter and
 * delParameter change the list and normally rewrite the whole file.
 */
using System.Collections.Generic;
using System;
using BRIRENEX.APP.Models;
using BRIRENEX.APP.Services;
using BRIRENEX.APP.Data;
using System.Text.Json;

namespace BRIRENEX.APP.Data;

public static class environment
{
    /// <summary>
    /// Creates the folder on first use, so later reads and writes in it do not fail because the
    /// directory is missing.
    /// </summary>
    public static string getStdDirectory()
    {
        string folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "BRIRENEX.GO");
        if (!Directory.Exists(folder))
            Directory.CreateDirectory(folder);

        return folder;

    }
}

public static class Parameter
{

    private static string _configFile = "BRIRENEX.GO.parameter";
    /// <summary>
    /// This initializer runs on first use of the class and reads _configFile through
    /// getAllParameter, so _configFile must stay declared above this field to be set in time.
    /// </summary>
    private static List<ParameterModel> _parameter = getAllParameter();

    /// <summary>
    /// False when the file could not be written.
    /// </summary>
    public static bool storeAllParameter()
    {
        try
        {
            string filepath = Path.Combine(environment.getStdDirectory(), _configFile);

            string json = JsonSerializer.Serialize(_parameter);
            // File.Create truncates an existing file, so its content is replaced by the full
            // current list rather than merged with older content.
            using (FileStream fs = File.Create(filepath))
            {
                if (json != null)
                {
                    byte[] bytesConfig = new System.Text.UTF8Encoding(true).GetBytes(json);
                    fs.Write(bytesConfig, 0, bytesConfig.Length);
                }
            }
            return true;
        }
        catch (Exception ex)
        {
            return false;
        }

    }

    private static void fetchAllParameter()
    {
        try
        {
            string filepath = Path.Combine(environment.getStdDirectory(), _configFile);
            // A missing file, or a read or parse error, leaves _parameter as it was. During
            // startup that is still null, which triggers a reset.
            if (File.Exists(filepath))
            {
                string json = File.ReadAllText(filepath);
                _parameter = JsonSerializer.Deserialize<List<ParameterModel>>(json);
            }

        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// Entries whose names start with Licence survive a reset. All others are replaced by the four
    /// built-in defaults, and the result is written to disk.
    /// </summary>
    public static List<ParameterModel> resetAllParameter()
    {
        List<ParameterModel> licences = new();
        if (_parameter != null)
        {
            licences = _parameter.Where(p => p.Parametername.StartsWith("Licence")).ToList();
        }

        _parameter = [
            new ()
            {
                Parametername = "CardTerminalStandardPassword",
                Parameterwert = "12345678",
                ParameterDefault = "12345678",
                Beschreibung = "Standard-Administrationspasswort",
                standard = true
            },
            new ()
            {
                Parametername = "CardTerminalStandardAdminUser",
                Parameterwert = "admin",
                ParameterDefault = "admin",
                Beschreibung = "Standard-Admininstrationsbenutzerkennung",
                standard = true
            },
            new ()
            {
                Parametername = "CurrentStandardSubnet",
                Parameterwert = Services.Network.GetOwnSubnet(),
                ParameterDefault = Services.Network.GetOwnSubnet(),
                Beschreibung = "Standard-Subnet (Eigenes Subnet)",
                standard = true
            },
            new ()
            {
                Parametername = "CurrentStandardOwnPort",
                Parameterwert = "4742",
                ParameterDefault = "4742",
                Beschreibung = "Eigener Standard-Port",
                standard = true
            }
        ];

        if (licences.Count != 0)
        {
            _parameter.AddRange(licences);
        }

        storeAllParameter();

        return _parameter;

    }

    public static List<ParameterModel>? getAllParameter()
    {
        fetchAllParameter();
        // A file holding the JSON literal null also deserializes to null and ends up here.
        if (_parameter == null)
        {
            resetAllParameter();
        }
        return _parameter;
    }

    /// <summary>
    /// Returns the value of the first entry with that name, or null when the name is unknown, which
    /// lets callers supply a fallback with ??.
    /// </summary>
    public static string getParameter(string parameterName)
    {
        return _parameter.Where(p => p.Parametername == parameterName).Select(p => p.Parameterwert).FirstOrDefault();
    }

    public static bool? getParameterStandard(string parameterName)
    {
        return _parameter.Where(p => p.Parametername == parameterName).Select(p => p.standard).FirstOrDefault();
    }

    public static string getParameterBeschreibung(string parameterName)
    {
        return _parameter.Where(p => p.Parametername == parameterName).Select(p => p.Beschreibung).FirstOrDefault();
    }

    public static string getParameterDefault(string parameterName)
    {
        return _parameter.Where(p => p.Parametername == parameterName).Select(p => p.ParameterDefault).FirstOrDefault();
    }

    public static bool setParameter(string parameterName, string parameterWert, string Beschreibung = null, bool standard = false, bool store = true)
    {
        bool retCode = false;

        // An update keeps the stored default and description, because the Beschreibung argument is
        // used only for new entries. standard is overwritten on every call, so leaving the
        // argument out resets it to false.
        ParameterModel? currentParameter = _parameter.Where(p => p.Parametername == parameterName).FirstOrDefault();
        if (currentParameter != null)
        {
            currentParameter.Parameterwert = parameterWert;
            currentParameter.standard = standard;
            retCode = true;
        }
        else
        {
            // Example: setParameter("X", "1") for an unknown name adds an entry whose value and
            // default are both "1", with description "Unbekannter Parameter" and standard false.
            currentParameter = new()
            {
                Parametername = parameterName,
                Parameterwert = parameterWert,
                ParameterDefault = parameterWert,
                Beschreibung = (Beschreibung == null ? "Unbekannter Parameter" : Beschreibung),
                standard = standard
            };
            _parameter.Add(currentParameter);
            retCode = true;
        }
        // Pass store false to batch several changes and write once afterward. A failed write
        // returns false.
        if (store) retCode = storeAllParameter();

        return retCode;
    }

        public static bool delParameter(string parameterName)
    {
        bool retCode = false;

        // Only the first entry with the name is removed. An unknown name returns false even when
        // the file write succeeds.
        ParameterModel? currentParameter = _parameter.Where(p => p.Parametername == parameterName).FirstOrDefault();
        if (currentParameter != null)
        {
            _parameter.Remove(currentParameter);
            retCode = true;
        }
        // The file is rewritten even when nothing was removed; a failed write returns false.
        retCode &= storeAllParameter();

        return retCode;
    }
}
