// Stands in for the phone: the application settings of isolated storage, kept in settings.json in the storage folder.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using WindowsPhone;

namespace System.IO.IsolatedStorage
{
    /// <summary>
    /// Values live in memory; Save writes them with their types, and the first use in a run
    /// reads them back.
    /// </summary>
    public class IsolatedStorageSettings
    {
        private static IsolatedStorageSettings applicationSettings;
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static IsolatedStorageSettings ApplicationSettings => applicationSettings ??= Load();

        public object this[string key]
        {
            get { return values[key]; }
            set { values[key] = value; }
        }

        public bool Contains(string key) => values.ContainsKey(key);

        public bool Remove(string key) => values.Remove(key);

        public void Save() => File.WriteAllText(Device.Storage("settings.json"), JsonSerializer.Serialize(values.ToDictionary(
            pair => pair.Key, pair => new[] { pair.Value.GetType().AssemblyQualifiedName, JsonSerializer.Serialize(pair.Value, pair.Value.GetType(), Options) })));

        private static IsolatedStorageSettings Load()
        {
            var settings = new IsolatedStorageSettings();
            string file = Device.Storage("settings.json");
            if (File.Exists(file))
                foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(file)))
                    settings.values[pair.Key] = JsonSerializer.Deserialize(pair.Value[1], Type.GetType(pair.Value[0]), Options);
            return settings;
        }
    }
}
