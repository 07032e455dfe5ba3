// Data of the stand-in monitoring server (see StandInServer.cs), read from data.json.
namespace Zaltetec.Monitoring.StandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.Json;
    using Zaltetec.Monitoring.Utility;

    public class StandInData
    {
        public int[] SoftwareVersion { get; set; }
        public uint SvnVersion { get; set; }
        public byte ServerType { get; set; }
        public Dictionary<string, uint> ProtocolVersions { get; set; }
        public List<StandInUser> Users { get; set; }
        public StandInFarm Farm { get; set; }
        public List<StandInEvent> Events { get; set; }
        public List<StandInWaveFile> WaveFiles { get; set; }
        public List<StandInHistoryParam> HistoryParams { get; set; }

        /// <summary>
        /// Power-trend points in percent of a converter's rated power.
        /// </summary>
        public int[] PowerTrend { get; set; }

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

        private string cipher;

        /// <summary>
        /// The password as it travels (EncryptUtil's cipher text); a set stores the cipher it gets.
        /// </summary>
        public string Cipher
        {
            get { return this.cipher ?? EncryptUtil.Encrypt(this.Password); }
            set { this.cipher = value; }
        }
    }

    public class StandInFarm
    {
        public short Id { get; set; }
        public string Name { get; set; }
        public short MaxConverters { get; set; }
        public uint ConfigVersion { get; set; }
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

    public class StandInEvent
    {
        public int Time { get; set; }
        public int EndTime { get; set; }
        public short Code { get; set; }
        public bool Display { get; set; }
        public byte Detail { get; set; }
        public byte Inv { get; set; }
        public byte Dev { get; set; }
    }

    public class StandInWaveFile
    {
        public uint Id { get; set; }
        public int Time { get; set; }
        public byte Dev { get; set; }
        public byte Inv { get; set; }
        public ushort Type { get; set; }
        public int Size { get; set; }
    }

    public class StandInHistoryParam
    {
        public byte Id { get; set; }
        public string Name { get; set; }
        public int Base { get; set; }
    }
}
