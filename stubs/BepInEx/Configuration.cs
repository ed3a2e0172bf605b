// Stand-in for BepInEx.Configuration: a config file of [Section] blocks with "Key = value" lines.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace BepInEx.Configuration;

public class ConfigDescription
{
    public ConfigDescription(string description)
    {
        Description = description;
    }

    public string Description { get; }
}

public class ConfigEntry<T>
{
    internal ConfigEntry(T value)
    {
        Value = value;
    }

    /// <summary>
    /// Read-only in this stub; in BepInEx, Value also has a setter that saves the file and raises
    /// SettingChanged.
    /// </summary>
    public T Value { get; }
}

public class ConfigFile
{
    private readonly List<(string Section, string Key, string Value, ConfigDescription Description)> entries = new();

    private readonly Dictionary<(string Section, string Key), string> saved = new();

    public ConfigFile(string configPath)
    {
        ConfigFilePath = configPath;
        if (!File.Exists(configPath))
        {
            return;
        }
        string section = null;
        foreach (string line in File.ReadAllLines(configPath).Select(line => line.Trim()))
        {
            if (line.StartsWith('[') && line.EndsWith(']'))
            {
                section = line[1..^1];
            }
            else if (!line.StartsWith('#') && line.Split('=', 2) is [string key, string value])
            {
                saved[(section, key.Trim())] = value.Trim();
            }
        }
    }

    public string ConfigFilePath { get; }

    /// <summary>
    /// Returns the saved value of the section and key, or the default where there is none or it
    /// can't be read, then writes the file with every entry bound so far.
    /// </summary>
    public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, ConfigDescription configDescription)
    {
        T value = defaultValue;
        if (saved.TryGetValue((section, key), out string text))
        {
            try
            {
                value = (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
            }
        }
        text = Convert.ToString(value, CultureInfo.InvariantCulture);
        // Binding the same section and key twice adds a second entry here, whereas BepInEx returns
        // the entry already bound.
        entries.Add((section, key, value is bool ? text.ToLowerInvariant() : text, configDescription));
        Directory.CreateDirectory(Path.GetDirectoryName(ConfigFilePath));
        File.WriteAllLines(ConfigFilePath, entries.GroupBy(entry => entry.Section).SelectMany(group =>
            new[] { $"[{group.Key}]", "" }.Concat(group.SelectMany(entry =>
                new[] { $"## {entry.Description.Description}", $"{entry.Key} = {entry.Value}", "" }))));
        return new ConfigEntry<T>(value);
    }
}
