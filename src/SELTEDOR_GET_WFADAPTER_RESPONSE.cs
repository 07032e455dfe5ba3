/*
 * Parses the adapter list response. Read takes a 2-byte wind field ID, a 2-byte count and a 4-byte
 * version, then that many adapter records in stream order. ADAPER_INFO.Read parses each record:
 * two 2-byte fields, three 4-byte fields and a fixed 32-byte name. BinaryReader reads the integers
 * little-endian.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_WFADAPTER_RESPONSE : IResponse
    {
        public Int16 nWindFieldID;
        public Int16 nConvNum;
        public UInt32 lVerSion;
        public List<ADAPER_INFO> stAdapterInfo;
        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nConvNum = reader.ReadInt16();
            lVerSion = reader.ReadUInt32();
            stAdapterInfo = new List<ADAPER_INFO>();
            // A zero or negative count leaves the list empty without reading further.
            for (int i = 0; i < nConvNum; i++)
            {
                ADAPER_INFO adapter = new ADAPER_INFO();
                adapter.Read(reader);
                stAdapterInfo.Add(adapter);
            }
        }
    }
    public class ADAPER_INFO
    {
        /// <summary>
        /// This matches the bytes Read consumes: 2+2+4+4+4+32 = 48.
        /// </summary>
        public static int ObjectSize = 48;
        private Int16 nconvid;
        public Int16 nConvID
        {
            get { return nconvid; }
            set { nconvid = value; }
        }
        private Int16 nenable;
        public Int16 nEnable
        {
            get { return nenable; }
            set { nenable = value; }
        }
        private Int32 uipaddr;
        public Int32 uIpAddr
        {
            get { return uipaddr; }
            set { uipaddr = value; }
        }
        private Int32 ldevicemodel;
        public Int32 lDeviceModel
        {
            get { return ldevicemodel; }
            set { ldevicemodel = value; }
        }
        private Int32 lmntrprotocal;
        public Int32 lMntrProtocal
        {
            get { return lmntrprotocal; }
            set { lmntrprotocal = value; }
        }
        private string cconvname;
        public string cConvName
        {
            get { return cconvname; }
            set { cconvname = value; }
        }
        public void Read(BinaryReader reader)
        {
            nConvID = reader.ReadInt16();
            nEnable = reader.ReadInt16();
            uIpAddr = reader.ReadInt32();
            lDeviceModel = reader.ReadInt32();
            lMntrProtocal = reader.ReadInt32();
            // The name is always a 32-byte field, and ReadBytes returns fewer bytes only at the
            // end of the stream.
            byte[] bytes = reader.ReadBytes(32);
            string convname = System.Text.Encoding.UTF8.GetString(bytes);
            // Every NUL is removed, not only trailing padding, so a field holding "AB" then 30
            // zero bytes becomes "AB".
            cConvName = convname.Replace("\0", "");
        }
    }
}
