/*
 * Opens a logged-in channel against the StandInServer and checks each query method's reply against
 * the server's data. The queries cover event records, wave file lists and contents, day, month and
 * year history, the configuration file and its version, the power trend, and users and adapters.
 * The set-then-get tests depend on order: a set request changes what the following get returns on
 * the same channel.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using Xunit;
using Zaltetec.Monitoring.StandIn;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client.Tests
{
    public class QueryTests : StandInTest
    {
        /// <summary>
        /// This is the base time for every request; all ranges are given as offsets from it.
        /// </summary>
        private const int Jan1 = 1767225600;

        [Fact]
        public void EventRecordsInTheRangeForTheConverterAskedFor()
        {
            TcpChannel channel = Open();
            EventRecordDataRequest request = new EventRecordDataRequest { StartTime = Jan1, EndTime = Jan1 + 7200 };
            // With no converter filter, all three records in the two-hour range come back in the
            // server's order.
            Assert.Equal(new short[] { 101, 205, 101 }, channel.GetEventRecord(request).Record.Select(r => r.EventCode));

            // Adding InvFrom 2 and DevFrom 1 narrows the result to the single record code 205, and
            // its fields are checked one by one.
            request = new EventRecordDataRequest { StartTime = Jan1, EndTime = Jan1 + 7200, InvFrom = 2, DevFrom = 1 };
            EventRecord record = Assert.Single(channel.GetEventRecord(request).Record);
            Assert.Equal(205, record.EventCode);
            Assert.False(record.Display);
            Assert.Equal(2, record.EventDetail);
            Assert.Equal(Jan1 + 3900, record.EventEndTime);
        }

        [Fact]
        public void WaveFileListAndAFileSpanningSeveralParts()
        {
            TcpChannel channel = Open();
            FileListResponse list = channel.GetFileList(new FileListRequest { StartTime = Jan1, EndTime = Jan1 + 3600 });
            Assert.Equal(new uint[] { 501, 502 }, list.Record.Select(f => f.FileIdentifyCode));
            Assert.Equal(10000, list.Record[0].FileSize);

            // File 501 must match the server's wave data byte for byte, even though it arrives in
            // several parts. An unknown ID such as 999 gives RecordResult -1.
            FileDataResponse file = channel.GetFileData(new FileDataRequest { FileID = 501 });
            Assert.Equal(0, file.RecordResult);
            Assert.Equal(StandInServer.WaveData(Server.Data.WaveFiles[0]), file.Data);
            Assert.Equal(-1, channel.GetFileData(new FileDataRequest { FileID = 999 }).RecordResult);
        }

        /// <summary>
        /// Returns the two points in a fixed order, (InvID 2, ParamID 1) then (InvID 1, ParamID 2).
        /// Records come back in this order, so record 0 starts at 1700 and record 1 starts at 180.
        /// </summary>
        private static List<HistDataPointInfo> Points()
        {
            return new List<HistDataPointInfo> { new HistDataPointInfo { InvID = 2, ParamID = 1 }, new HistDataPointInfo { InvID = 1, ParamID = 2 } };
        }

        [Fact]
        public void HistoryOfThePointsAndPeriodAskedFor()
        {
            TcpChannel channel = Open();
            HistDataDayResponse day = channel.GetHistDayData(new HistDataDayRequest { MinTime = Jan1, MaxTime = Jan1 + 3600, ParamNum = 2, HistPointInfos = Points() });
            Assert.Equal(2, day.RecordNum);
            // Over one hour the first point has seven values, 1700 to 1706, and then a zero.
            Assert.Equal(new[] { 1700, 1701, 1702, 1703, 1704, 1705, 1706, 0 }, day.HistDayRecords[0].ParamValue.Take(8));
            Assert.Equal(1, day.HistDayRecords[1].HistParamInfo.InvID);
            Assert.Equal(180, day.HistDayRecords[1].ParamValue[0]);

            HistDataMonthResponse month = channel.GetHisMonthData(new HistDataMonthRequest { MinTime = Jan1, MaxTime = Jan1 + 3 * 21600, ParamNum = 2, HistPointInfos = Points() });
            // Over three 21600-second steps the month reply has four values, 1700 to 1703, and
            // then a zero.
            Assert.Equal(new[] { 1700, 1701, 1702, 1703, 0 }, month.HistDayRecords[0].ParamValue.Take(5));
            // Without points each request is still framed by its length.
            Assert.Equal(0, channel.GetHistDayData(new HistDataDayRequest { MinTime = Jan1, MaxTime = Jan1 + 3600 }).RecordNum);
            Assert.Equal(0, channel.GetHisMonthData(new HistDataMonthRequest { MinTime = Jan1, MaxTime = Jan1 + 3600 }).RecordNum);
            Assert.Equal(0, channel.GetHisYearData(new HistDataYearRequest { MinTime = Jan1, MaxTime = Jan1 + 3600 }).RecordNum);

            HistDataYearRequest yearRequest = new HistDataYearRequest { MinTime = Jan1, MaxTime = Jan1 + 172800, ParamNum = 1, HistPointInfos = Points() };
            // With ParamNum 1, only record 0 is checked: over the 172800-second span it has two
            // values and then a zero.
            Assert.Equal(new[] { 1700, 1701, 0 }, channel.GetHisYearData(yearRequest).HistDayRecords[0].ParamValue.Take(3));
            // After ParamNum is raised to 2, the same request goes through GetHistYearData, and
            // record 1, the InvID 1 point, is read from it.
            yearRequest.ParamNum = 2;
            Assert.Equal(new[] { 180, 181, 0 }, channel.GetHistYearData(yearRequest).HistDayRecords[1].ParamValue.Take(3));
        }

        [Fact]
        public void ServerConfigurationFileAndVersion()
        {
            TcpChannel channel = Open();
            GetServerFileConfResponse file = channel.GetServerConfigFile(new GetServerFileConfRequest { FileType = 4 });
            // The file is read as UTF-8 and must equal the server's ConfigFile text, which
            // includes a [Converter3] section.
            Assert.Equal(Server.ConfigFile(), Encoding.UTF8.GetString(file.FileDatas));
            Assert.Contains("[Converter3]", Encoding.UTF8.GetString(file.FileDatas));
            Assert.Equal(12u, channel.GetCfgVersion(4));
            // An unknown configuration type such as 7 gives version 0.
            Assert.Equal(0u, channel.GetCfgVersion(7));
        }

        [Fact]
        public void PowerTrendOfTheConverter()
        {
            TcpChannel channel = Open();
            // Each trend value is scaled as 2500 * p / 100; for example, p = 40 gives 1000.
            // Converter 9 has no trend, so its chart is empty.
            Assert.Equal(Server.Data.PowerTrend.Select(p => 2500 * p / 100), channel.GetPowerChart(3));
            Assert.Empty(channel.GetPowerChart(9));
        }

        [Fact]
        public void UsersSetThenGet()
        {
            TcpChannel channel = Open();
            UserInfo admin = channel.GetUserInfo(new GetUserInfoRequest()).Users[0];
            // The first user is admin, marked as logged in because this channel is logged in as
            // admin.
            Assert.Equal(1, admin.IsLoged);

            SetUserInfoRequest set = new SetUserInfoRequest();
            set.SetUsers = new List<SetUserInfo>
            {
                new SetUserInfo { State = 0, User = new UserInfo { UserName = "guest", Password = EncryptUtil.Encrypt("g1"), UserLevel = 1 } },
                new SetUserInfo { State = 1, User = new UserInfo { UserName = "observer", Password = EncryptUtil.Encrypt("w2"), UserLevel = 3 } },
                new SetUserInfo { State = 2, User = new UserInfo { UserName = "operator", Password = "" } },
                new SetUserInfo { State = 0, User = new UserInfo { UserName = "admin", Password = "" } },
            };
            set.UserNum = 4;
            // Only the last entry, admin with State 0, is refused with -1. Afterwards the operator
            // (State 2) is gone and observer and guest are listed.
            Assert.Equal(new[] { 0, 0, 0, -1 }, channel.SetUserInfo(set).SetUserInfoResult);

            List<UserInfo> users = channel.GetUserInfo(new GetUserInfoRequest()).Users;
            Assert.Equal(new[] { "admin", "observer", "guest" }, users.Select(u => u.UserName));
            Assert.Equal(3, users[1].UserLevel);
            // The password is sent already encrypted with EncryptUtil.Encrypt and comes back
            // unchanged.
            Assert.Equal(EncryptUtil.Encrypt("w2"), users[1].Password);
        }

        [Fact]
        public void AdaptersSetThenGet()
        {
            TcpChannel channel = Open();
            GetAdapterCfgResponse cfg = channel.GetAdaptorCfg(new GetAdapterCfgRequest());
            Assert.Equal("North Ridge", cfg.FieldName);
            Assert.Equal(new[] { "WT01", "WT02", "WT03" }, cfg.Adapters.Select(a => a.ConvName));

            // The set sends back the version it just read. ConvNum is set separately so that it
            // matches the two adapters in the list.
            SetAdapterCfgRequest set = new SetAdapterCfgRequest { VerSion = cfg.VerSion, MaxConvNum = 4, FieldName = "South Ridge" };
            set.Adapters = new List<AdapterCfg>
            {
                new AdapterCfg { ConvID = 1, Enable = 0, IpAddr = IPAddress.Parse("192.0.2.21"), ConvName = "S01" },
                new AdapterCfg { ConvID = 5, Enable = 1, IpAddr = IPAddress.Parse("192.0.2.25"), ConvName = "S05" },
            };
            set.ConvNum = 2;
            Assert.NotNull(channel.SetAdaptorCfg(set));

            cfg = channel.GetAdaptorCfg(new GetAdapterCfgRequest());
            Assert.Equal("South Ridge", cfg.FieldName);
            // After the set, the field name, MaxConvNum, adapter IDs and addresses, the version
            // (now 13) and Enable 0 on S01 all read back as sent.
            Assert.Equal(13u, cfg.VerSion);
            Assert.Equal(4, cfg.MaxConvNum);
            Assert.Equal(new short[] { 1, 5 }, cfg.Adapters.Select(a => a.ConvID));
            Assert.Equal("192.0.2.25", cfg.Adapters[1].IpAddr.ToString());
            Assert.Equal(0, cfg.Adapters[0].Enable);
        }
    }
}
