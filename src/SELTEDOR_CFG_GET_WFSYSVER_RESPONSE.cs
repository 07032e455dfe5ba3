/*
 * Decodes a version response made of nine unsigned 32-bit values, 36 bytes in all, read back to
 * back from a BinaryReader into properties. Nothing else is parsed, so the reader must sit at the
 * first version value, and it ends just past the last one.
 */
using System;
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    // 获取风场系统各个组件最新版本的应答
    public class SELTEDOR_CFG_GET_WFSYSVER_RESPONSE : IResponse
    {
        private UInt32 ProtocalVer;
        public UInt32 ulProtocalVer
        {
            get { return ProtocalVer; }
            set { ProtocalVer = value; }
        }

        private UInt32 ResourceVer;
        public UInt32 ulResourceVer
        {
            get { return ResourceVer; }
            set { ResourceVer = value; }
        }

        private UInt32 WindTurbineListCfgVer;
        public UInt32 ulWindTurbineListVer
        {
            get { return WindTurbineListCfgVer; }
            set { WindTurbineListCfgVer = value; }
        }

        private UInt32 UserListVer;
        public UInt32 ulUserListVer
        {
            get { return UserListVer; }
            set { UserListVer = value; }
        }

        private UInt32 WFSerMntrProtocalVer;
        public UInt32 ulWFServerMntrProtocalVer
        {
            get { return WFSerMntrProtocalVer; }
            set { WFSerMntrProtocalVer = value; }
        }

        private UInt32 APPParamListCfgVer;
        public UInt32 ulAppParamListVer
        {
            get { return APPParamListCfgVer; }
            set { APPParamListCfgVer = value; }
        }

        private UInt32 CenterBasicCfgVer;
        public UInt32 ulCenterBasicCfgVer
        {
            get { return CenterBasicCfgVer; }
            set { CenterBasicCfgVer = value; }
        }

        private UInt32 WFCommParamCfgVer;
        public UInt32 ulWFParamCfgVer
        {
            get { return WFCommParamCfgVer; }
            set { WFCommParamCfgVer = value; }
        }

        private UInt32 AdapterListVer;
        public UInt32 ulAdapterListVer
        {
            get { return AdapterListVer; }
            set { AdapterListVer = value; }
        }

        /// <summary>
        /// The assignment order is the wire order: the first four bytes go to ulProtocalVer, the
        /// seventh group (bytes 24–27) to ulCenterBasicCfgVer, and the last (bytes 32–35) to
        /// ulAdapterListVer. Each value is read little-endian. A stream with fewer than 36 bytes
        /// left makes ReadUInt32 throw EndOfStreamException partway, and the earlier properties
        /// stay already set.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.ulProtocalVer = reader.ReadUInt32();
            this.ulResourceVer = reader.ReadUInt32();
            this.ulWindTurbineListVer = reader.ReadUInt32();
            this.ulUserListVer = reader.ReadUInt32();
            this.ulWFServerMntrProtocalVer = reader.ReadUInt32();
            this.ulAppParamListVer = reader.ReadUInt32();
            this.ulCenterBasicCfgVer = reader.ReadUInt32();
            this.ulWFParamCfgVer = reader.ReadUInt32();
            this.ulAdapterListVer = reader.ReadUInt32();
        }
    }
}
