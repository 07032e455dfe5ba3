// Data of the stand-in monitoring server (see StandInServer.cs), read from data.json.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.Json;

    public class StandInData
    {
        public int[] SoftwareVersion { get; set; }
        public uint SvnVersion { get; set; }
        public byte ServerType { get; set; }
        public Dictionary<string, uint> ProtocolVersions { get; set; }
        public List<StandInUser> Users { get; set; }
        public StandInFarm Farm { get; set; }

        public static StandInData Load(string path)
        {
            return JsonSerializer.Deserialize<StandInData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public static StandInData Load()
        {
            return Load(Path.Combine(AppContext.BaseDirectory, "data.json"));
        }
    }

    public class StandInUser
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public byte Level { get; set; }
        public short CompanyId { get; set; }
        public int[] Permissions { get; set; }
    }

    public class StandInFarm
    {
        public short Id { get; set; }
        public string Name { get; set; }
        public List<StandInConverter> Converters { get; set; }
    }

    public class StandInConverter
    {
        public short Id { get; set; }
        public string Name { get; set; }
        public string Ip { get; set; }
        public short Enable { get; set; }
        public int RatedPower { get; set; }
    }
}
