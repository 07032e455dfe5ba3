/*
 * Pins the client's cloud message wire layouts byte for byte. Each request object's GetBuffer is
 * compared with a body built by hand through BinaryWriter, which writes little-endian. Each reply
 * is decoded from a hand-built body through CldMessageFactory or MessageFactory by its type code,
 * and the decoded fields are then compared as one comma-joined string. Decode also requires Read
 * to consume exactly the bytes given, so an extra or a missing field fails the test. Text, Roles
 * and User rebuild the shared sub-layouts: zero-padded UTF-8 text cut at the byte, a
 * count-prefixed int list and the 84-byte user record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;
using Zaltetec.Monitoring.Client;

namespace Zaltetec.Monitoring.Client.Tests
{
    /// <summary>
    /// The cloud message set: request bodies as GetBuffer gives them, reply bodies laid out here and
    /// decoded through the factories by type code.
    /// </summary>
    public class CloudMessageTests
    {
        /// <summary>
        /// Being expression-bodied, Cq builds a new object on every access, so a test that changes
        /// it cannot affect another. Its LoginNumber 7 and LoginConfirmCode 9 are the two ints that
        /// every Body expectation starts with.
        /// </summary>
        static QUICKLYCONFIRM_INFO Cq => new QUICKLYCONFIRM_INFO { LoginNumber = 7, LoginConfirmCode = 9 };

        static byte[] Bin(Action<BinaryWriter> write)
        {
            // BinaryWriter writes little-endian, so w.Write(7) gives the four bytes 07 00 00 00
            // and w.Write((short)3) gives 03 00. Each cast in the expectations therefore fixes a
            // field's width as well as its value.
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            write(writer);
            writer.Flush();
            return stream.ToArray();
        }

        // A request body is the confirm block (7, 9) followed by the request's own fields.
        static void Body(IGetBuffer request, Action<BinaryWriter> fields)
        {
            // Assert.Equal on two byte arrays compares their lengths and every element. A single
            // missing pad byte, or a field written one size too wide, fails the test even when
            // every value is right.
            Assert.Equal(Bin(w => { w.Write(7); w.Write(9); fields(w); }), request.GetBuffer());
        }

        // Requests of one layout, each filled with the same values.
        static void Bodies(Action<BinaryWriter> fields, params IGetBuffer[] requests)
        {
            // Each request is checked separately and fields runs once per request, so the first
            // request whose bytes differ stops the test.
            foreach (IGetBuffer request in requests)
            {
                Body(request, fields);
            }
        }

        // Text longer than its field is cut at the field's end.
        static void Text(BinaryWriter w, string text, int width)
        {
            // The cut is made by bytes, not by characters. A 64-byte field given 22 three-byte
            // characters keeps 21 whole ones and the first byte of the 22nd. Text shorter than the
            // field leaves zero bytes after it, and empty text gives width zeros.
            byte[] field = new byte[width];
            Encoding.UTF8.GetBytes(text).Take(width).ToArray().CopyTo(field, 0);
            w.Write(field);
        }

        static ST_ROLE_INFO Roles(params int[] roles)
        {
            // lRoleNum is taken from the array, so the count written ahead of the roles always
            // matches them. Roles(5, 6) gives the same bytes as the writer overload below: 2, 5,
            // 6.
            return new ST_ROLE_INFO { lRoleNum = roles.Length, alRole = roles };
        }

        static void Roles(BinaryWriter w, params int[] roles)
        {
            // An empty list writes only the int 0, which is what the default login request in
            // TextOverItsFieldIsCutAndUnsetTextIsEmpty is expected to end with.
            w.Write(roles.Length);
            foreach (int role in roles)
            {
                w.Write(role);
            }
        }

        // One user record: name, password, id, role, group flag / login state nibbles, company, phone.
        static void User(BinaryWriter w)
        {
            // The record totals 84 bytes: 32 for the name, 32 for the password (1, 2 and 30
            // zeros), 4 for the id, 1 for the role, 1 for 0x21, 2 for the company and 12 for the
            // phone. The same 84 comes back as the user part of the 88-byte change record and of
            // the 88-byte registration notice data.
            Text(w, "alice", 32);
            w.Write(new byte[] { 1, 2 });
            w.Write(new byte[30]);
            w.Write(42);
            w.Write((byte)3);
            // UsersAndRoles expects this byte to read as UserGrpFlag 1 from its low nibble and
            // LoginState 2 from its high nibble.
            w.Write((byte)0x21);
            w.Write((short)8);
            Text(w, "13800138000", 12);
        }

        static T Decode<T>(IResponse message, Action<BinaryWriter> body)
        {
            // IsType runs before Read, so a factory that maps the code to a different type fails
            // here before any byte is decoded.
            T typed = Assert.IsType<T>(message);
            MemoryStream stream = new MemoryStream(Bin(body));
            message.Read(new BinaryReader(stream));
            // Read takes the whole body, no more and no less.
            Assert.Equal(stream.Length, stream.Position);
            return typed;
        }

        static T Cld<T>(CldMessageType code, Action<BinaryWriter> body)
        {
            // CldMessageFactory and MessageFactory are looked up separately by code. Replies
            // checked through Msg are those this test treats as known only to MessageFactory.
            return Decode<T>(CldMessageFactory.CreateMessage((ushort)code), body);
        }

        static T Msg<T>(MessageType code, Action<BinaryWriter> body)
        {
            return Decode<T>(MessageFactory.CreateMessage((ushort)code), body);
        }

        // Decoded values in order, joined by commas; lists and arrays are joined by spaces.
        static void Fields(string expected, params object[] values)
        {
            // Strings are kept out of the list case because a string is itself an IEnumerable of
            // char: without that check "alice" would come out as "a l i c e". For example, the
            // values 3, new[] { 5, 6 } and "ok" give "3,5 6,ok".
            Assert.Equal(expected, string.Join(",", values.Select(v => v is IEnumerable list && !(v is string) ? string.Join(" ", list.Cast<object>()) : v)));
        }

        [Fact]
        public void UsersAndRoles()
        {
            // The login request is compared whole, with no confirm block: bytes 3 and 0x81, a zero
            // short, "pad-01" in 32 bytes, 32 password bytes, a 12-byte phone, a 16-byte MAC and
            // the role list.
            SELTEDOR_LOGIN_USER_INFO_REQUEST login = new SELTEDOR_LOGIN_USER_INFO_REQUEST { cClientType = 3, cPrivilege = 0x81, PhoneRegisterID = "pad-01", CellPhoneNumber = "13800138000", MacAddr = "00-1A-2B", stRoleInfo = Roles(5, 6) };
            // Password is written to in place, so the new request already holds a password array.
            // The expected bytes show it as 0xA5 followed by 31 zeros.
            login.Password[0] = 0xA5;
            byte[] loginFields = Bin(w => { w.Write((byte)3); w.Write((byte)0x81); w.Write((short)0); Text(w, "pad-01", 32); w.Write((byte)0xA5); w.Write(new byte[31]); Text(w, "13800138000", 12); Text(w, "00-1A-2B", 16); Roles(w, 5, 6); });
            Assert.Equal(loginFields, login.GetBuffer());
            // Five request types share one body, the int 11 after the confirm block. Their field
            // is named Rsv in two of them and lRsv in three, but each writes it as one 4-byte int.
            Bodies(w => w.Write(11),
                new SELTEDOR_GET_USER_INFO_REQUEST { stQuicklyConfirmInfo = Cq, Rsv = 11 },
                new SELTEDOR_GET_GROUP_INFO_REQUEST { stQuicklyConfirmInfo = Cq, Rsv = 11 },
                new ST_SELTEDOR_HVC_GET_USER_ROLE_REQ { stQuicklyConfirmInfo = Cq, lRsv = 11 },
                new ST_SELTEDOR_HVC_GET_USERGRP_ROLE_REQ { stQuicklyConfirmInfo = Cq, lRsv = 11 },
                new ST_SELTEDOR_HEARTBEAT_MSG { stQuicklyConfirmInfo = Cq, lRsv = 11 });
            // Logout carries LoginNumber and LoginConfirmCode as its own fields rather than a
            // confirm block member, and its body is just those two ints.
            Assert.Equal(Bin(w => { w.Write(7); w.Write(9); }), new SELTEDOR_LOGOUT_INFO_REQUEST { LoginNumber = 7, LoginConfirmCode = 9 }.GetBuffer());
            HWCLOUD_SET_USERGROUP_INFO group = new HWCLOUD_SET_USERGROUP_INFO { State = 1, GroupID = 5, GroupName = "ops", UserNum = 1, SetUserInfo = new List<SET_USERINFO> { new SET_USERINFO { SetState = 2, UserID = 42 } } };
            // All fields are ints except the name: group count 1, then State 1, GroupID 5, the
            // 64-byte name and UserNum 1, then SetState 2 and UserID 42 for the one user.
            Body(new SELTEDOR_SET_USERGROUP_REQUEST { stQuicklyConfirmInfo = Cq, UserGrpNum = 1, HwCloudSetUserGroup = new List<HWCLOUD_SET_USERGROUP_INFO> { group } },
                w => { w.Write(1); w.Write(1); w.Write(5); Text(w, "ops", 64); w.Write(1); w.Write(2); w.Write(42); });
            ST_SELTEDOR_HVC_SET_USER_ROLE_REQ userRoles = new ST_SELTEDOR_HVC_SET_USER_ROLE_REQ { stQuicklyConfirmInfo = Cq, nRecordNum = 1 };
            userRoles.stSeltedorClientUserRoleInfo.Add(new ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO { lUserID = 42, stRoleInfo = Roles(5, 6) });
            // nRecordNum goes out as a short followed by a zero short, and then come the user id
            // 42 and the role list. The group variant below has the same shape.
            Body(userRoles, w => { w.Write((short)1); w.Write((short)0); w.Write(42); Roles(w, 5, 6); });
            ST_SELTEDOR_HVC_SET_USERGRP_ROLE_REQ groupRoles = new ST_SELTEDOR_HVC_SET_USERGRP_ROLE_REQ { stQuicklyConfirmInfo = Cq, nRecordNum = 1 };
            groupRoles.stSeltedorClientUserGrpRoleInfo.Add(new ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO { lUserGrpID = 5, stRoleInfo = Roles(7) });
            Body(groupRoles, w => { w.Write((short)1); w.Write((short)0); w.Write(5); Roles(w, 7); });
            ST_SELTEDOR_NEW_NOTICE_ACK ack = new ST_SELTEDOR_NEW_NOTICE_ACK { stQuicklyConfirmInfo = Cq };
            // lDataLen 4 matches the single 4-byte VersionState that follows it. GetNoticeBuffer
            // writes these two after the confirm block.
            ack.stNoticeData.lDataLen = 4;
            ack.stNoticeData.VersionState = 99;
            Assert.Equal(Bin(w => { w.Write(7); w.Write(9); w.Write(4); w.Write(99); }), ack.GetNoticeBuffer());

            // Decode pins that this code yields SELTEDOR_LOGIN_USER_INFO_RESPONSE. The pairing is
            // whatever CldMessageFactory returns, not what the code's name suggests, and the same
            // holds for each Cld call below.
            SELTEDOR_LOGIN_USER_INFO_RESPONSE loggedIn = Cld<SELTEDOR_LOGIN_USER_INFO_RESPONSE>(CldMessageType.SELTEDOR_DEL_USERGROUP_RESPONSE, w =>
            {
                // The first byte 0x21 is expected as RetStatus 1 from its low nibble and
                // ServerType 2 from its high nibble. A zero byte follows it, then CompanyID 3,
                // nWindFieldID 4 and an unchecked zero short. After that come UserID 42 and the
                // confirm pair 7 and 9.
                w.Write((byte)0x21); w.Write((byte)0); w.Write((short)3); w.Write((short)4); w.Write((short)0); w.Write(42); w.Write(7); w.Write(9);
                // There are 16 permission ints, 100 to 115, and only the first and the last are
                // checked.
                for (int i = 0; i < 16; i++)
                {
                    w.Write(100 + i);
                }
                Text(w, "alice", 32);
                Roles(w, 5, 6);
            });
            Fields("1,2,3,4,42,7,9,100,115,alice,5 6", loggedIn.RetStatus, loggedIn.ServerType, loggedIn.CompanyID, loggedIn.nWindFieldID, loggedIn.UserID, loggedIn.QuicklyConfirminfo.LoginNumber,
                loggedIn.QuicklyConfirminfo.LoginConfirmCode, loggedIn.UserPermission[0], loggedIn.UserPermission[15], loggedIn.aucUserName, loggedIn.stRoleInfo.alRole);
            // A ushort count of 1 and a zero short come before the user record. The expected
            // password "1 2" shows that the decoded array keeps only the two leading bytes, not
            // the 30 zeros after them.
            ST_HWCLOUD_CLIENT_USER_INFO user = Cld<SELTEDOR_GET_USER_INFO_RESPONSE>(CldMessageType.SELTEDOR_GET_USER_INFO_RESPONSE, w => { w.Write((ushort)1); w.Write((short)0); User(w); }).HwMsgUserInfo.Single();
            Fields("alice,1 2,42,3,1,2,8,13800138000", user.UserName, user.Password, user.UserID, user.UserRole, user.UserGrpFlag, user.LoginState, user.CompanyID, user.CellPhoneNumber);
            // A count of 2 and a short 4 come before two int states. Only the states 0 and -1 are
            // checked.
            Fields("0 -1", Cld<SELTEDOR_CHANGE_USER_INFO_RESPONSE>(CldMessageType.SELTEDOR_GET_USER_ROLE_RESPONSE, w => { w.Write((short)2); w.Write((short)4); w.Write(0); w.Write(-1); }).SetUserInfoState);
            Fields("1", Cld<SELTEDOR_LOGOUT_INFO_RESPONSE>(CldMessageType.SELTEDOR_UPDATE_FINISHED_RESPONSE, w => w.Write(1)).AckState);
            // Count 1 and a pad short come first. The one group then has a 64-byte name, id 5,
            // member count 2 and the members 42 and 43.
            HWCLOUD_SINGLE_GROUP_INFO groupInfo = Cld<SELTEDOR_GET_GROUP_INFO_RESPONSE>(CldMessageType.SELTEDOR_GET_USERGRP_INFO_RESPONSE,
                w => { w.Write((ushort)1); w.Write((short)0); Text(w, "ops", 64); w.Write(5); w.Write(2); w.Write(42); w.Write(43); }).HwMsgGroupInfo.Single();
            Fields("ops,5,42 43", groupInfo.GroupName, groupInfo.GroupID, groupInfo.MemberId);
            // The ints are group count 1, State 1, AckState 0, a per-user ack count of 2, and the
            // user acks 0 and -3.
            HWCLOUD_SET_USERGROUP_INFO_ACK groupAck = Cld<SELTEDOR_SET_USERGROUP_RESPONSE>(CldMessageType.SELTEDOR_SET_USERGROUP_RESPONSE,
                w => { w.Write(1); w.Write(1); w.Write(0); w.Write(2); w.Write(0); w.Write(-3); }).HwCloudSetUserGroupInfoAck.Single();
            Fields("1,0,0 -3", groupAck.State, groupAck.AckState, groupAck.SetUserInfoAck.Select(a => a.AckState));
            ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO userRole = Cld<ST_SELTEDOR_HVC_GET_USER_ROLE_RESULTS>(CldMessageType.SELTEDOR_ADD_USERGROUP_RESPONSE,
                w => { w.Write((ushort)1); w.Write((short)0); w.Write(42); Roles(w, 5, 6); }).stHwMsgUserInfo.Single();
            Fields("42,5 6", userRole.lUserID, userRole.stRoleInfo.alRole);
            ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO groupRole = Cld<ST_SELTEDOR_HVC_GET_USERGRP_ROLE_RESULTS>(CldMessageType.SELTEDOR_MODIFY_USERGROUP_RESPONSE,
                w => { w.Write((ushort)1); w.Write((short)0); w.Write(5); Roles(w, 7); }).stHwMsgUserGrpInfo.Single();
            Fields("5,7", groupRole.lUserGrpID, groupRole.stRoleInfo.alRole);
            SELTEDOR_NOTICE_MSG notice = Cld<SELTEDOR_NOTICE_MSG>(CldMessageType.SELTEDOR_ERROR_MSG, w => { w.Write(1); w.Write(2); });
            Fields("1,2", notice.lNoticeState, notice.lVersionState);
            // This is a notice of type 2 for message 72. After reason 1, the payload is lDataLen 4
            // and the int 99 read as VersionState, the same two ints that GetNoticeBuffer wrote
            // above.
            ST_SELTEDOR_NEW_NOTICE_MSG version = Cld<ST_SELTEDOR_NEW_NOTICE_MSG>(CldMessageType.SELTEDOR_INITIAL_STATE_RESPONSE, w => { w.Write((short)2); w.Write((short)72); w.Write(1); w.Write(4); w.Write(99); });
            Fields("2,72,1,4,99", version.nNoticeType, version.nMsgType, version.lNoticeReason, version.stNoticeData.lDataLen, version.stNoticeData.VersionState);

            // User replies that only MessageFactory knows.
            Fields("13", Msg<SELTEDOR_REGISTER_USER_INFO_RESPONSE>(MessageType.SELTEDOR_REGISTER_USER_INFO_RESPONSE, w => w.Write(13)).State);
            Fields("-2", Msg<SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE>(MessageType.SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE, w => w.Write(-2)).AckState);
            // The layout is twelve zero bytes, then five uints 1 to 5 of which the fourth is
            // expected as ServerSoftWareVer. Next come ServerType 2, 43 zero bytes, LoginState 1,
            // FuncCode 6, a ushort 2, and two data bytes that Data holds exactly.
            CldQuickConfirmResponse confirmed = Msg<CldQuickConfirmResponse>(MessageType.SELTEDOR_CONFIRM_REMOTING_RESPONSE, w =>
            {
                w.Write(new byte[12]);
                for (uint i = 1; i <= 5; i++)
                {
                    w.Write(i);
                }
                w.Write((byte)2); w.Write(new byte[43]); w.Write(1); w.Write((ushort)6); w.Write((ushort)2); w.Write(new byte[] { 8, 9 });
            });
            Fields("4,2,1,6,8 9", confirmed.HwMsgTestConnectionAck.ServerSoftWareVer, confirmed.HwMsgTestConnectionAck.ServerType, confirmed.QuicklyConfirmInfoAck.LoginState,
                confirmed.ClientReqMsgACK.FuncCode, confirmed.ClientReqMsgACK.Data);
        }

        [Fact]
        public void Configuration()
        {
            // The company record is PositionCode, a 64-byte name, a short Index, a byte Type and a
            // zero byte: 4+64+2+1+1 = 72 bytes.
            void Company(BinaryWriter w) { w.Write(-1); Text(w, "Zaltetec", 64); w.Write((short)2); w.Write((byte)1); w.Write((byte)0); }
            // The farm record is 4+64+2+1+1+2+2+4 = 80 bytes. The address 0x0A000001 is checked
            // later as 167772161, the same value in decimal.
            void Farm(BinaryWriter w) { w.Write(10); Text(w, "North", 64); w.Write((short)3); w.Write((byte)1); w.Write((byte)2); w.Write((short)120); w.Write((short)30); w.Write(0x0A000001); }
            // The turbine record is an sbyte type, a zero byte, a short id, model and protocol
            // ints, and a 20-byte number: 1+1+2+4+4+20 = 32 bytes.
            void Fan(BinaryWriter w) { w.Write((sbyte)1); w.Write((byte)0); w.Write((short)9); w.Write(1500); w.Write(2); Text(w, "WT-09", 20); }
            // The tree node is a 32-byte name and four shorts, 40 bytes in all, with -1 as the
            // father id.
            void Node(BinaryWriter w) { Text(w, "root", 32); w.Write((short)0); w.Write((short)1); w.Write((short)2); w.Write((short)-1); }

            // These five query requests each carry a single reserved int after the confirm block.
            Bodies(w => w.Write(21),
                new SELTEDOR_CFG_GET_SERVERSOFTWAREVER_REQUEST { stQuicklyConfirmInfo = Cq, lRsv = 21 },
                new CFG_GET_CLOUDSERVER_REQUEST { stQuicklyConfirmInfo = Cq, lRsv = 21 },
                new SELTEDOR_CFG_GET_CLOUDSYSVER_REQUEST { stQuicklyConfirmInfo = Cq, lRsv = 21 },
                new SELTEDOR_GET_COMPANYLIST_REQUEST { stQuicklyConfirmInfo = Cq, Rsv = 21 },
                new SELTEDOR_GET_WINDFIELDLIST_REQUEST { stQuicklyConfirmInfo = Cq, Rsv = 21 });
            // These three requests share two shorts, a farm id 3 and a reserved 0x55. Their field
            // names differ (nWindFiledID, WindFarmID, nWindFieldID) but the bytes are the same.
            Bodies(w => { w.Write((short)3); w.Write((short)0x55); },
                new SELTEDOR_CFG_GET_WFSYSVER_REQUEST { stQuicklyConfirmInfo = Cq, nWindFiledID = 3, nRsv = 0x55 },
                new SELTEDOR_GET_WINDTURBINELIST_REQUEST { stQuicklyConfirmInfo = Cq, WindFarmID = 3, Rsv = 0x55 },
                new SELTEDOR_GET_LICENSE_INFO_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nRsv = 0x55 });
            Body(new SELTEDOR_CFG_GET_WFCFGFILE_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, cFileType = 1, cServerType = 2 }, w => { w.Write((short)3); w.Write((byte)1); w.Write((byte)2); });
            Body(new SELTEDOR_GET_WFADAPTER_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nRsv = 0x55, lVerSion = 5 }, w => { w.Write((short)3); w.Write((short)0x55); w.Write(5u); });
            CompanyInfo company = new CompanyInfo { PositionCode = -1, CompanyName = "Zaltetec", Index = 2, Type = 1 };
            // Version is an int, but the company count is a short followed by a zero pad short
            // before the record.
            Body(new SELTEDOR_SET_COMPANYLIST_REQUEST { stQuicklyConfirmInfo = Cq, Version = 6, CompanyNumber = 1, CompanyInfo = new List<CompanyInfo> { company } }, w => { w.Write(6); w.Write((short)1); w.Write((short)0); Company(w); });
            WFListInfo farm = new WFListInfo { PositionCode = 10, WindFarmName = "North", Index = 3, Type = 1, cServerType = 2, nLongitude = 120, nLatitude = 30, lServerIPAddr = 0x0A000001 };
            // The farm list request has no version. Its count is a short with a pad short, and the
            // farm list reply instead starts with a version int.
            Body(new SELTEDOR_SET_WINDFIELDLIST_REQUEST { stQuicklyConfirmInfo = Cq, WindFieldNumber = 1, WindFieldInfo = new List<WFListInfo> { farm } }, w => { w.Write((short)1); w.Write((short)0); Farm(w); });
            FanListInfo fan = new FanListInfo { cType = 1, WindTurbineID = 9, DeviceModel = 1500, MntrProtocal = 2, DeviceNumber = "WT-09" };
            // Here the farm id and the turbine count are two shorts, and the turbine record
            // follows them with no pad.
            Body(new SELTEDOR_SET_WINDTURBINELIST_REQUEST { stQuicklyConfirmInfo = Cq, WindFieldID = 3, WindTurbinenumber = 1, WindTurbinelistInfo = new List<FanListInfo> { fan } }, w => { w.Write((short)3); w.Write((short)1); Fan(w); });
            ORGANIZATION_TREE_NODE node = new ORGANIZATION_TREE_NODE { NodeName = "root", nNodeLevel = 0, nNodeID = 1, nSubNodeNum = 2, nFatherNodeID = -1 };
            // The body is lVersion as an int, then the company identifier and the node count as
            // shorts, then the 40-byte node.
            Body(new SELTEDOR_SET_PARAMRELATION_DATA_REQUEST { stQuicklyConfirmInfo = Cq, lVersion = 6, nCompanyIdentifier = 4, nNodeNum = 1, astOrganizationTreeNode = new List<ORGANIZATION_TREE_NODE> { node } },
                w => { w.Write(6); w.Write((short)4); w.Write((short)1); Node(w); });

            SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE software = Cld<SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE>(CldMessageType.SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE, w => { w.Write(3u); w.Write(1234u); });
            Fields("3,1234", software.ulServerSoftWareVer, software.ulServerSoftWareSvnVer);
            // The version replies are flat runs of uints read in declared order. The names listed
            // in Fields spell out that order, with the values 1 to 8 here and 1 to 9 below.
            CFG_GET_CLOUDSERVER_RESPONSE cloud = Cld<CFG_GET_CLOUDSERVER_RESPONSE>(CldMessageType.SELTEDOR_GET_CFG_SERVER_RESPONSE, w => { for (uint i = 1; i <= 8; i++) { w.Write(i); } });
            Fields("1,2,3,4,5,6,7,8", cloud.ulProtocalVer, cloud.ulResourceVer, cloud.ulCompanylistVer, cloud.ulWindFieldListVer, cloud.ulWindTurbineListVer, cloud.ulUserListVer, cloud.ulParamRelationVer, cloud.ulAppParamListVer);
            SELTEDOR_CFG_GET_WFSYSVER_RESPONSE farmVersions = Cld<SELTEDOR_CFG_GET_WFSYSVER_RESPONSE>(CldMessageType.SELTEDOR_CFG_GET_SYSVER_RESPONSE, w => { for (uint i = 1; i <= 9; i++) { w.Write(i); } });
            Fields("1,2,3,4,5,6,7,8,9", farmVersions.ulProtocalVer, farmVersions.ulResourceVer, farmVersions.ulWindTurbineListVer, farmVersions.ulUserListVer, farmVersions.ulWFServerMntrProtocalVer,
                farmVersions.ulAppParamListVer, farmVersions.ulCenterBasicCfgVer, farmVersions.ulWFParamCfgVer, farmVersions.ulAdapterListVer);
            // The cloud system versions and licence info have no reply code; they are decoded as they come.
            SELTEDOR_CFG_GET_CLOUDSYSVER_RESPONSE cloudVersions = Decode<SELTEDOR_CFG_GET_CLOUDSYSVER_RESPONSE>(new SELTEDOR_CFG_GET_CLOUDSYSVER_RESPONSE(), w => { for (uint i = 1; i <= 9; i++) { w.Write(i); } w.Write(new byte[24]); });
            // Only four of the nine uints are checked, but Decode still requires the 24 zero bytes
            // after them to be consumed.
            Fields("1,2,3,9", cloudVersions.ulServerSoftWareVer, cloudVersions.ulServerSoftWareSvnVer, cloudVersions.ulProtocalVer, cloudVersions.ulParamRelationVer);
            // The licence reply is farm id 3, a zero short, then left time 86400 and state 2.
            SELTEDOR_GET_LICENSE_INFO_RESPONSE licence = Decode<SELTEDOR_GET_LICENSE_INFO_RESPONSE>(new SELTEDOR_GET_LICENSE_INFO_RESPONSE(), w => { w.Write((short)3); w.Write((short)0); w.Write(86400); w.Write(2); });
            Fields("3,86400,2", licence.nWindFieldID, licence.lLicenseLeftTime, licence.lLicenseState);
            // After the farm id come file type 1 and server type 0 as bytes, then a 32-byte name.
            // The int 3 comes just before the three data bytes.
            SELTEDOR_CFG_GET_WFCFGFILE_RESPONSE file = Cld<SELTEDOR_CFG_GET_WFCFGFILE_RESPONSE>(CldMessageType.SELTEDOR_CFG_GET_ALLCFGFILE_RESPONSE,
                w => { w.Write((short)3); w.Write((byte)1); w.Write((byte)0); Text(w, "wf3.cfg", 32); w.Write(3); w.Write(new byte[] { 7, 8, 9 }); });
            Fields("3,1,0,wf3.cfg,7 8 9", file.nWindFieldID, file.cFileType, file.cServerType, file.cFileName, file.acFileData);
            // The reply order is farm id, adapter count 1 and version 5u. Each adapter is then a
            // short id 9, a short enable 1, an int address (0x0A000009 = 167772169), model and
            // protocol ints, and a 32-byte name.
            SELTEDOR_GET_WFADAPTER_RESPONSE adapters = Cld<SELTEDOR_GET_WFADAPTER_RESPONSE>(CldMessageType.SELTEDOR_GET_WFADAPTER_RESPONSE,
                w => { w.Write((short)3); w.Write((short)1); w.Write(5u); w.Write((short)9); w.Write((short)1); w.Write(0x0A000009); w.Write(1500); w.Write(2); Text(w, "conv9", 32); });
            ADAPER_INFO adapter = adapters.stAdapterInfo.Single();
            Fields("3,5,9,1,167772169,1500,2,conv9", adapters.nWindFieldID, adapters.lVerSion, adapter.nConvID, adapter.nEnable, adapter.uIpAddr, adapter.lDeviceModel, adapter.lMntrProtocal, adapter.cConvName);
            SELTEDOR_GET_COMPANYLIST_RESPONSE companies = Cld<SELTEDOR_GET_COMPANYLIST_RESPONSE>(CldMessageType.SELTEDOR_GET_COMPANYLIST_RESPONSE, w => { w.Write(6); w.Write((short)1); w.Write((short)0); Company(w); });
            Fields("6,-1,Zaltetec,2,1", companies.Version, companies.CompanyInfo[0].PositionCode, companies.CompanyInfo[0].CompanyName, companies.CompanyInfo[0].Index, companies.CompanyInfo[0].Type);
            // This reply uses a ushort count and pad where the company list reply uses shorts. For
            // a count of 1 the bytes are the same either way.
            SELTEDOR_GET_WINDFIELDLIST_RESPONSE farms = Cld<SELTEDOR_GET_WINDFIELDLIST_RESPONSE>(CldMessageType.SELTEDOR_GET_WINDFIELDLIST_RESPONSE, w => { w.Write(6); w.Write((ushort)1); w.Write((ushort)0); Farm(w); });
            WFListInfo f = farms.WindFarmListinfo.Single();
            Fields("6,10,North,3,1,2,120,30,167772161", farms.Version, f.PositionCode, f.WindFarmName, f.Index, f.Type, f.cServerType, f.nLongitude, f.nLatitude, f.lServerIPAddr);
            // The reply holds version 6 and an int 1. Each farm then has a short id 3, a short
            // turbine count 1 and its 32-byte turbine records.
            SELTEDOR_GET_WINDTURBINELIST_RESPONSE turbines = Cld<SELTEDOR_GET_WINDTURBINELIST_RESPONSE>(CldMessageType.SELTEDOR_GET_WINDTURBINELIST_RESPONSE,
                w => { w.Write(6); w.Write(1); w.Write((short)3); w.Write((short)1); Fan(w); });
            FanListInfo t = turbines.WindFarmWindTurbinelistinfo.Single().WindTurbinelistInfo.Single();
            Fields("6,3,1,9,1500,2,WT-09", turbines.Version, turbines.WindFarmWindTurbinelistinfo[0].WindFarmID, t.cType, t.WindTurbineID, t.DeviceModel, t.MntrProtocal, t.DeviceNumber);
            SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE relation = Cld<SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE>(CldMessageType.SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE, w => { w.Write(6); w.Write((short)4); w.Write((short)1); Node(w); });
            ORGANIZATION_TREE_NODE n = relation.astOrganizationTreeNode.Single();
            Fields("6,4,root,0,1,2,-1", relation.lVersion, relation.nCompanyIdentifier, n.NodeName, n.nNodeLevel, n.nNodeID, n.nSubNodeNum, n.nFatherNodeID);
            // Twelve leading zero bytes come before Rsv 5.
            Fields("5", Msg<SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE>(MessageType.SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE, w => { w.Write(new byte[12]); w.Write(5); }).Rsv);
        }

        [Fact]
        public void History()
        {
            // The wave record is 4+4+1+1+2+4 = 16 bytes, the record size that the list reply below
            // carries.
            void Wave(BinaryWriter w) { w.Write(100); w.Write(3); w.Write((sbyte)4); w.Write((sbyte)2); w.Write((short)9); w.Write(77); }
            // This 28-byte parameter record holds farm 3, nConvFrom 9, a zero short and
            // nAllParamSize 3. Then come model, protocol, the two times 100 and 200 (checked as
            // alTime) and file code 77.
            void Record(BinaryWriter w) { w.Write((short)3); w.Write((short)9); w.Write((short)0); w.Write((short)3); w.Write(1500); w.Write(2); w.Write(100); w.Write(200); w.Write(77); }

            SELTEDOR_GET_EVENLOG_REQUEST events = new SELTEDOR_GET_EVENLOG_REQUEST { stQuicklyConfirmInfo = Cq };
            // The fields are set through a local taken from the request. The expected body holds
            // only if that local is the same object the request serializes; the same applies to
            // the other locals set this way below.
            HWMSG_EVENT_RECORD_REQ eq = events.stHwMsgEventRecordReq;
            eq.lMinTime = 100; eq.lMaxTime = 200; eq.nEventCode = 17; eq.cEventType = 2; eq.cEventState = 1; eq.nWindFieldID = 3; eq.nConvFrom = 9; eq.cDevFrom = 4; eq.nLimitNum = 50;
            // The event request is two time ints, a short code, two sbytes, a short farm and a
            // short nConvFrom. Then come the sbyte cDevFrom, a zero sbyte, and the short limit 50.
            Body(events, w => { w.Write(100); w.Write(200); w.Write((short)17); w.Write((sbyte)2); w.Write((sbyte)1); w.Write((short)3); w.Write((short)9); w.Write((sbyte)4); w.Write((sbyte)0); w.Write((short)50); });
            SELTEDOR_GET_FAULTOSC_LIST_REQUEST waves = new SELTEDOR_GET_FAULTOSC_LIST_REQUEST { stQuicklyConfirmInfo = Cq };
            HWMSG_WAVE_DATA_LIST_REQ wq = waves.stHwMsgWaveDatalistReq;
            wq.lMinTime = 100; wq.lMaxTime = 200; wq.cDevFrom = 4; wq.cFileType = 2; wq.nConvFrom = 9; wq.nWindFieldID = 3; wq.lLimitNum = 50;
            // The wave list order differs from the event request: cDevFrom and cFileType come
            // first, then nConvFrom, nWindFieldID, and lLimitNum sent as a short.
            Body(waves, w => { w.Write(100); w.Write(200); w.Write((sbyte)4); w.Write((sbyte)2); w.Write((short)9); w.Write((short)3); w.Write((short)50); });
            Body(new SELTEDOR_GET_ALLPARAMS_LIST_REQUEST { stQuicklyConfirmInfo = Cq, lMinTime = 100, lMaxTime = 200, nWindFieldID = 3, nConvFrom = 9 }, w => { w.Write(100); w.Write(200); w.Write((short)3); w.Write((short)9); });
            // The HWMSG variant is the SELTEDOR body above with lFileIdentifyCode 77 appended.
            Body(new HWMSG_GET_ALLPARAMS_LIST_REQUEST { stQuicklyConfirmInfo = Cq, stGetAllParamListReq = new GET_ALLPARAMS_LIST_REQ { lMinTime = 100, lMaxTime = 200, nWindFieldID = 3, nConvFrom = 9, lFileIdentifyCode = 77 } },
                w => { w.Write(100); w.Write(200); w.Write((short)3); w.Write((short)9); w.Write(77); });
            Body(new HWMSG_GET_ALLPARAMS_DATA_REQ { stQuicklyConfirmInfo = Cq, stGetAllParamDataReq = new GET_ALLPARAMS_DATA_REQ { nWindFieldID = 3, nRsv = 0x55, lFileIdentifyCode = 77 } }, w => { w.Write((short)3); w.Write((short)0x55); w.Write(77); });
            Body(new ST_HISTORYSERVER_GET_DATA_PACKET_REQ { stQuicklyConfirmInfo = Cq, stGetDataPacketReq = new ST_GET_DATA_PACKET_REQ { nWindFieldID = 3, nConvID = 9, lReqDataTime = 100, lTimeRange = 60 } },
                w => { w.Write((short)3); w.Write((short)9); w.Write(100); w.Write(60); });
            PARAM_CHANNEL_INFO channel = new PARAM_CHANNEL_INFO { nChannelNo = 1, nConvID = 9, nParamNo = 12 };
            // After farm, frequency and the two times come nChannelNum 1 and nLimitNum 50 as
            // shorts. Each channel is then three shorts and a zero pad short.
            Body(new HISTORYSERVER_GET_HIST_TENDENCY_CHART_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nParamFreq = 10, lStartTime = 100, lEndTime = 200, nChannelNum = 1, nLimitNum = 50, stParamChannelInfo = new List<PARAM_CHANNEL_INFO> { channel } },
                w => { w.Write((short)3); w.Write((short)10); w.Write(100); w.Write(200); w.Write((short)1); w.Write((short)50); w.Write((short)1); w.Write((short)9); w.Write((short)12); w.Write((short)0); });

            EVENT_RECORD e = Cld<SELTEDOR_GET_EVENLOG_RESPONSE>(CldMessageType.SELTEDOR_GET_EVENLOG_RESPONSE, w =>
            {
                // The header is farm 3, ushort count 1, ushort record size 20 and a pad. The
                // record is 4+2+2+1+1+2+4+4 = 20 bytes.
                w.Write((short)3); w.Write((ushort)1); w.Write((ushort)20); w.Write((short)0);
                // The byte 0x05 is expected as ucVisualState 1 and ucRsv 2. The last uint,
                // 0x81451234, is expected as nEventCode 564, nPowerStage 1, ucEventType 5, ulRsv1
                // 0, ucEventStatus 1 and ulRsv 129. These values match splitting 0x05 as 1 + 2·2,
                // and reading the uint upward from its low 12 bits (0x234 = 564) to the top byte
                // (0x81 = 129).
                w.Write(200); w.Write((short)2); w.Write((short)9); w.Write((byte)0x05); w.Write((byte)4); w.Write((short)1); w.Write(100); w.Write(0x81451234u);
            }).astRecord.Single();
            Fields("200,2,9,1,2,4,1,100,564,1,5,0,1,129", e.lEventEndTime, e.nRepeatNum, e.nConvFrom, e.ucVisualState, e.ucRsv, e.cDevFrom, e.nConvIndex, e.lEventTime,
                e.nEventCode, e.nPowerStage, e.ucEventType, e.ulRsv1, e.ucEventStatus, e.ulRsv);
            // The header is the same as in the event list, but with the 16-byte wave record and
            // its size.
            WAVE_RECORD r = Cld<SELTEDOR_GET_FAULTOSC_LIST_RESPONSE>(CldMessageType.SELTEDOR_GET_FAULTOSC_LIST_RESPONSE, w => { w.Write((short)3); w.Write((ushort)1); w.Write((ushort)16); w.Write((short)0); Wave(w); }).astRecord.Single();
            Fields("100,3,4,2,9,77", r.lFaultTime, r.lWaveSize, r.cDevFrom, r.cOscFileType, r.nConvFrom, r.ulFileIdentifyCode);
            // A single wave is farm id, a pad short, the 16-byte record, then its data bytes to
            // the end of the body.
            SELTEDOR_GET_FAULTOSC_DATA_RESPONSE wave = Cld<SELTEDOR_GET_FAULTOSC_DATA_RESPONSE>(CldMessageType.SELTEDOR_GET_FAULTOSC_DATA_RESPONSE, w => { w.Write((short)3); w.Write((short)0); Wave(w); w.Write(new byte[] { 7, 8, 9 }); });
            Fields("3,77,7 8 9", wave.nWindFieldID, wave.stWaveRecord.ulFileIdentifyCode, wave.aucWaveData);
            // There is no record size here: the count of 1 is followed directly by the 28-byte
            // record and a 20-byte device number.
            ALLPARAM_LIST_RECORD p = Cld<SELTEDOR_GET_ALLPARAMS_LIST_RESULTS>(CldMessageType.SELTEDOR_GET_ALLPARAMS_LIST_RESPONSE, w => { w.Write((short)3); w.Write((ushort)1); Record(w); Text(w, "WT-09", 20); }).astListRecord.Single();
            Fields("3,9,3,1500,2,100 200,77,WT-09", p.stRecord.nWindFieldID, p.stRecord.nConvFrom, p.stRecord.nAllParamSize, p.stRecord.lDeviceModel, p.stRecord.lMntrProtocal, p.stRecord.alTime, p.stRecord.lFileIdentifyCode, p.aucDeviceNumber);
            // The parameter data reply has no farm header; the 28-byte record is followed directly
            // by the data.
            SELTEDOR_GET_ALLPARAMS_DATA_RESULTS paramData = Cld<SELTEDOR_GET_ALLPARAMS_DATA_RESULTS>(CldMessageType.SELTEDOR_GET_ALLPARAMS_DATA_RESPONSE, w => { Record(w); w.Write(new byte[] { 7, 8, 9 }); });
            Fields("77,7 8 9", paramData.stParamHeader.lFileIdentifyCode, paramData.acData);
            GetFaultDataPackageResponse packet = Cld<GetFaultDataPackageResponse>(CldMessageType.SELTEDOR_GET_FAULTOSC_TRANSFER_RESPONSE, w =>
            {
                // After the confirm ints 7 and 9, lAllMsgSize 219 is the 216-byte head plus the 3
                // data bytes. The head is 4+2+2+4+20+32+4, then five 4-byte offsets (216 to 220)
                // and 128 zero bytes.
                w.Write(7); w.Write(9); w.Write(216 + 3); w.Write((short)3); w.Write((short)9); w.Write(42); Text(w, "WT-09", 20); Text(w, "overheat", 32); w.Write(100);
                for (int i = 0; i < 5; i++)
                {
                    w.Write(216 + i);
                }
                w.Write(new byte[128]);
                w.Write(new byte[] { 7, 8, 9 });
            });
            ST_CLOUD_PACKET_HEADINFO h = packet.stCloudPacketHeadInfo;
            Fields("7,219,3,9,42,WT-09,overheat,100,216,217,218,219,220,7 8 9", packet.stQuicklyConfirmInfo.LoginNumber, h.lAllMsgSize, h.nWindFieldID, h.nWindTurbineNo, h.lSubmitPersionID, h.aucDeviceNumber,
                h.cProblemAbstract, h.lFaultTime, h.lParamImageOffset, h.lEventlogOffset, h.lFaultOscOffset, h.lRemarkOffset, h.lAppendixOffset, packet.aDataBuff);
            // After farm 3, frequency 10 and the two uint times come channel count 1 and a short
            // 2. Then channel 1, a pad short and its two uint points 5 and 6.
            HISTORYSERVER_GET_HIST_TENDENCY_CHART_RESPONSE chart = Cld<HISTORYSERVER_GET_HIST_TENDENCY_CHART_RESPONSE>(CldMessageType.SELTEDOR_GET_HIST_TENDENCY_CHART_RESPONSE,
                w => { w.Write((short)3); w.Write((short)10); w.Write(100u); w.Write(200u); w.Write((short)1); w.Write((short)2); w.Write((short)1); w.Write((short)0); w.Write(5u); w.Write(6u); });
            Fields("3,10,100,200,1,5 6", chart.nWindFileID, chart.nParamFreq, chart.lStartTime, chart.lEndTime, chart.stParamChannelPointInfo.Single().nChannelNo, chart.stParamChannelPointInfo[0].alData);
        }

        [Fact]
        public void RealTimeAndStatistics()
        {
            Body(new SELTEDOR_GET_OVERVIEWPARAM_DATA_REQUEST { stQuicklyConfirmInfo = Cq, lRsv = 41 }, w => w.Write(41));
            // These three requests share two shorts, farm 3 and a second value 9 that each names
            // differently.
            Bodies(w => { w.Write((short)3); w.Write((short)9); },
                new SELTEDOR_GET_WINDFIELD_VIEWPARAM_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nRsv = 9 },
                new SELTEDOR_GET_CONV_ALLPARAM_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nConvFrom = 9 },
                new SELTEDOR_GET_ACTIVEPOWER_CURVE_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nConvID = 9 });
            // Farm and query type are shorts, while the year and the request data are ints.
            Body(new SELTEDOR_GET_FAULT_STAT_REQ { stQuicklyConfirmInfo = Cq, stHwMsgFaultStatReq = new SELTEDOR_GET_FAULTSTATISTICSDATA_REQUEST { nWindFieldID = 3, nQueryType = 2, lYear = 2024, ReqestData = 7 } },
                w => { w.Write((short)3); w.Write((short)2); w.Write(2024); w.Write(7); });

            // Count 1 comes first, then a short 12 that equals the size of the record after it
            // (2+2+4+4). That record is farm 3, a short 2 and the two values 50 and -5.
            WINDFILED_BASICPARAM_INFO overview = Cld<SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE>(CldMessageType.SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE,
                w => { w.Write((short)1); w.Write((short)12); w.Write((short)3); w.Write((short)2); w.Write(50); w.Write(-5); }).stWindFieldBasicParamInfo.Single();
            Fields("3,50 -5", overview.nWindFieldID, overview.alParamValue);
            SELTEDOR_GET_WINDFIELD_VIEWPARAM_RESPONSE view = Cld<SELTEDOR_GET_WINDFIELD_VIEWPARAM_RESPONSE>(CldMessageType.SELTEDOR_GET_WINDFILED_VIEWPARAM_RESPONSE, w =>
            {
                // The layout is farm 3, cDataStatus byte 1, a zero byte and lSerProVer 8. Then
                // comes the farm block: time 100, a short 30, a short 1 and 30 uints 0 to 29, of
                // which index 29 is checked.
                w.Write((short)3); w.Write((byte)1); w.Write((byte)0); w.Write(8); w.Write(100); w.Write((short)30); w.Write((short)1);
                for (uint i = 0; i < 30; i++)
                {
                    w.Write(i);
                }
                // The conv block starts with count 1, a pad and time 101. The byte 0x35 is
                // expected as ucConvAdapterCommState 5 from its low nibble and ucConvRunState 3
                // from its high nibble. Then come an unchecked byte 2, id 9, model 1500, the
                // versions 2, 3 and 4, and the params 11 and 12.
                w.Write((short)1); w.Write((short)0); w.Write(101); w.Write((byte)0x35); w.Write((byte)2); w.Write((short)9); w.Write(1500); w.Write(2); w.Write(3); w.Write(4); w.Write(11u); w.Write(12u);
            });
            CONV_BASIC_PARAM conv = view.stConvBasicParams.stConvBasicParam.Single();
            Fields("3,1,8,100,29,101,5,3,9,1500,2,3,4,11 12", view.nWindFieldID, view.cDataStatus, view.lSerProVer, view.stWindFiledBasicParams.lTime, view.stWindFiledBasicParams.aulParamArray[29],
                conv.lTime, conv.ucConvAdapterCommState, conv.ucConvRunState, conv.nConvID, conv.lConvModel, conv.lConvProVer, conv.lAdapterVer, conv.lAdapterSvnVer, conv.aulParamArray);
            // Farm and a pad come first, then the record header: nConvFrom 9, an unchecked short
            // 3, model, protocol, time 100 and file code 77. The data bytes follow.
            SELTEDOR_GET_CONV_ALLPARAM_RESPONSE convParams = Cld<SELTEDOR_GET_CONV_ALLPARAM_RESPONSE>(CldMessageType.SELTEDOR_GET_CONV_ALLPARAM_RESPONSE,
                w => { w.Write((short)3); w.Write((short)0); w.Write((short)9); w.Write((short)3); w.Write(1500); w.Write(2); w.Write(100); w.Write(77); w.Write(new byte[] { 7, 8, 9 }); });
            ALLPARAM_RECORD header = convParams.stAllParamRecord;
            Fields("3,9,1500,2,100,77,7 8 9", convParams.nWindFieldID, header.nConvFrom, header.lDeviceModel, header.lMntrProtocal, header.lTime, header.lFileIdentifyCode, convParams.acAllParamData);
            SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE curve = Cld<SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE>(CldMessageType.SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE, w =>
            {
                w.Write((short)3); w.Write((short)9);
                // These are 144 ints, 0 to 1430 in steps of 10, so the last one (index 143) is
                // 1430.
                for (int i = 0; i < 144; i++)
                {
                    w.Write(i * 10);
                }
            });
            Fields("3,9,0,1430", curve.nWindFieldID, curve.nConvID, curve.alDataBuff[0], curve.alDataBuff[143]);
            // nRecordSize 12 matches the record that follows: 2+2+1 plus 3 pad bytes plus 4.
            SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE faults = Cld<SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE>(CldMessageType.SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE,
                w => { w.Write((short)3); w.Write((short)0); w.Write((short)12); w.Write((ushort)1); w.Write((short)17); w.Write((short)9); w.Write((sbyte)4); w.Write(new byte[3]); w.Write(6); });
            FAULTSTATISTICS_INFO s = faults.stFaultStatisticsInfo.Single();
            Fields("3,12,17,9,4,6", faults.nWindFieldID, faults.nRecordSize, s.nEventCode, s.nConvID, s.cDevID, s.lTotalNum);
        }

        [Fact]
        public void Maintenance()
        {
            // The default role record is a role byte, 3 pad bytes, user id 42 and 0x11, which is
            // checked back as 17.
            void DefaultRole(BinaryWriter w) { w.Write((byte)2); w.Write(new byte[3]); w.Write(42); w.Write(0x11); }
            // The model entry is model 1500, visitor count 1, then the visitor as int id 42, short
            // type 1 and a pad short.
            void Model(BinaryWriter w) { w.Write(1500); w.Write(1); w.Write(42); w.Write((short)1); w.Write((short)0); }
            // The file entry is time, size, sbyte cDevFrom 4, byte 9, ushort type 2 and uint code
            // 77: 16 bytes.
            void FileEntry(BinaryWriter w) { w.Write(100); w.Write(3); w.Write((sbyte)4); w.Write((byte)9); w.Write((ushort)2); w.Write(77u); }

            // Data is 5 bytes: the description byte 0x41 and the 4-byte int 1 as notice info,
            // matching DescriptionSize 1 and NoticeInfoSize 4. The sizes 5 to 8 are written as
            // given, and ProblemResume sits in 32 bytes between the sizes and Data.
            Body(new SELTEDOR_BUILD_MAINTENANCE_REQUEST { stQuicklyConfirmInfo = Cq, BuildPersionID = 42, cQuestionType = 2, Rsv = new byte[3], WindFieldID = 3, ConvID = 9, FaultTime = 100, DescriptionSize = 1,
                NoticeInfoSize = 4, ParamImageSize = 5, EventlogSize = 6, FaultOscSize = 7, AppendixSize = 8, ProblemResume = "overheat", Data = new byte[] { 0x41, 1, 0, 0, 0 } },
                w => { w.Write(42); w.Write((byte)2); w.Write(new byte[3]); w.Write((short)3); w.Write((short)9); w.Write(100); w.Write((short)1); w.Write((short)4); w.Write(5); w.Write(6); w.Write(7); w.Write(8);
                    Text(w, "overheat", 32); w.Write(new byte[] { 0x41, 1, 0, 0, 0 }); });
            Body(new SELTEDOR_MAINTENANCE_GET_LIST_REQUEST { stQuicklyConfirmInfo = Cq, lMinTime = 100, lMaxTime = 200, nWindFieldID = 3, nConvID = 9, lMaintenanceOrder = 77, cState = 4, cUpdate = 1, cQuestionType = 2,
                cRoleID = 5, lBuildPersionID = 41, lScenePersionliableID = 42, lSceneHandlingPersionID = 43, lServiceExpertID = 44, lRDPersionliableID = 45, lRDHandlingPersionID = 46, lQuestionAuditorID = 47,
                lPracticeStayPersionID = 48, lAffiliatedPersionID = 49, nLimitNum = 50 },
                w =>
                {
                    // The four bytes 4, 1, 2 and 5 are cState, cUpdate, cQuestionType and cRoleID.
                    // The nine person ids 41 to 49 follow in the order they were set, then the
                    // short limit 50 and a zero pad short.
                    w.Write(100); w.Write(200); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(new byte[] { 4, 1, 2, 5 });
                    for (int i = 41; i <= 49; i++)
                    {
                        w.Write(i);
                    }
                    w.Write((short)50); w.Write((short)0);
                });
            Body(new SELTEDOR_MAINTENANCE_GET_DATA_REQUEST { stQuicklyConfirmInfo = Cq, WindFarmID = 3, ConvID = 9, IdentifyCode = 77 }, w => { w.Write((short)3); w.Write((short)9); w.Write(77); });
            // The appendix data request puts AppendixIdentifyCode in the slot where the other two
            // put TypeIdentifyCode, so all three bodies match.
            Bodies(w => { w.Write(5u); w.Write((short)3); w.Write((short)9); w.Write(77); },
                new SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_REQUEST { stQuicklyConfirmInfo = Cq, TypeIdentifyCode = 5, WindFarmID = 3, ConvID = 9, IdentifyCode = 77 },
                new SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_REQUEST { stQuicklyConfirmInfo = Cq, TypeIdentifyCode = 5, WindFarmID = 3, ConvID = 9, IdentifyCode = 77 },
                new SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_REQUEST { stQuicklyConfirmInfo = Cq, AppendixIdentifyCode = 5, WindFarmID = 3, ConvID = 9, IdentifyCode = 77 });
            // DevFrom, ConvFrom and FileType go out as ushorts, followed by a zero ushort.
            Body(new SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_REQUEST { stQuicklyConfirmInfo = Cq, TypeIdentifyCode = 5, WindFarmID = 3, ConvID = 9, IdentifyCode = 77, MinTime = 100, MaxTime = 200, DevFrom = 1, ConvFrom = 2, FileType = 3 },
                w => { w.Write(5u); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(100); w.Write(200); w.Write((ushort)1); w.Write((ushort)2); w.Write((ushort)3); w.Write((ushort)0); });
            Body(new SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_REQUEST { stQuicklyConfirmInfo = Cq, WindFarmID = 3, Rsv = 0x55, FileIdentifyCode = 77 }, w => { w.Write((short)3); w.Write((short)0x55); w.Write(77u); });
            Body(new SELTEDOR_MAINTENANCE_SET_ROLE_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nConvID = 9, lMaintenanceOrder = 77, lBuildPersionID = 41, lScenePersionliableID = 42, lSceneHandlingPersionID = 43,
                lServiceExpertID = 44, lRDPersionliableID = 45, lRDHandlingPersionID = 46, lQuestionAuditorID = 47, cPracticeStayRoleID = -1 },
                w =>
                {
                    w.Write((short)3); w.Write((short)9); w.Write(77);
                    for (int i = 41; i <= 47; i++)
                    {
                        w.Write(i);
                    }
                    // cPracticeStayRoleID -1 is written as the byte 0xFF, followed by three pad
                    // bytes.
                    w.Write((byte)0xFF); w.Write(new byte[3]);
                });
            Bodies(w => w.Write(51),
                new ST_MAINTENANCE_GET_DEFAULT_ROLE_REQ { stQuicklyConfirmInfo = Cq, lRsv = 51 },
                new ST_MAINTENANCE_GET_DEFAULT_PERMITED_VISITOR_REQ { stQuicklyConfirmInfo = Cq, lRsv = 51 });
            ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO role = new ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO { cDefaultRole = 2, lUserID = 42, nComboParam = 0x11 };
            Body(new ST_MAINTENANCE_SET_DEFAULT_ROLE_REQ { stQuicklyConfirmInfo = Cq, lRecordNum = 1, stMaintenanceSetDefaultRoleInfo = new List<ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO> { role } }, w => { w.Write(1); DefaultRole(w); });
            List<ST_DFAULT_PERMITED_VISITOR> visitors = new List<ST_DFAULT_PERMITED_VISITOR> { new ST_DFAULT_PERMITED_VISITOR { lUserOrGroupID = 42, nType = 1 } };
            // Model is passed as the fields writer itself, so this body is the confirm block and
            // one model entry, with no count ahead of it.
            Body(new SetDefaultPermitedVisitors { stQuicklyConfirmInfo = Cq, lConvModel = 1500, lDefaultPermitedVistorNum = 1, stDefaultPermitedVisitor = visitors }, Model);
            ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ single = new ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ { lConvModel = 1500, lDefaultPermitedVistorNum = 1, stDefaultPermitedVisitor = visitors };
            // The multi-model request only adds an int model count before the same entry.
            Body(new ST_M_SET_MULTI_MODEL_DEFAULT_PERMITED_VISITOR_REQ { stQuicklyConfirmInfo = Cq, lConvModelNum = 1, stMSetSingleModelDefaultPermitedVisitorReq = new List<ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ> { single } },
                w => { w.Write(1); Model(w); });

            CldMaintainRecord order = Cld<SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE>(CldMessageType.SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE, w =>
            {
                // Count 1, record size 84 and two pad shorts come first. The record is
                // 2+2+4+4+4+32+9·4 = 84 bytes: farm, id, order 77, create time 100, the state
                // bytes 0, 4, 2, 5, a 32-byte abstract, and the ints 41 to 49, of which the last
                // is read as lLastSubmitTime.
                w.Write((ushort)1); w.Write((ushort)84); w.Write((short)0); w.Write((short)0); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(100); w.Write(new byte[] { 0, 4, 2, 5 }); Text(w, "overheat", 32);
                for (int i = 41; i <= 49; i++)
                {
                    w.Write(i);
                }
            }).Records.Single();
            Fields("3,9,77,100,4,2,5,overheat,41,48,49", order.nWindFieldID, order.nConvID, order.lMaintenanceOrder, order.lCreatTime, order.cState, order.cQuestionType, order.cRoleID, order.cProblemAbstract,
                order.lBuildPersionID, order.lPracticeStayPersionID, order.lLastSubmitTime);
            SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE data = Cld<SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE>(CldMessageType.SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE, w =>
            {
                // Head with two records (the basic info and one submission) and their offsets, then the records.
                w.Write(0); w.Write(20); w.Write(2); w.Write(20); w.Write(40);
                // The basic record begins at offset 20, right after the five-int head. It is
                // 2+2+4+4+4+1+3 = 20 bytes, so the submission begins at 40, as the head's last
                // offset says.
                w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(90); w.Write(100); w.Write((sbyte)4); w.Write(new byte[3]);
                // The submission holds 1, 110, submitter 42, role 5 with three pad bytes, 100, and
                // six bytes of which the fifth is cSubmitType 2. Its sizes 2, 3 and 8 match "hi",
                // "fix" and the two notice ints 43 and 44 that follow.
                w.Write(1); w.Write(110); w.Write(42); w.Write((sbyte)5); w.Write(new byte[3]); w.Write(100); w.Write(new byte[] { 1, 1, 0, 0, 2, 1 }); w.Write((short)2); w.Write((short)3); w.Write((short)8);
                w.Write(Encoding.UTF8.GetBytes("hi")); w.Write(Encoding.UTF8.GetBytes("fix")); w.Write(43); w.Write(44);
            });
            CldMaintainSubItem item = data.Items.Single();
            Fields("77,90,4,42,5,2,hi,fix,43 44", data.BasicInfo.lMaintenanceOrder, data.BasicInfo.lDeviceIntallTime, data.BasicInfo.cState, item.lSubmitPersionID, item.cRoleID, item.cSubmitType,
                item.StrDescription, item.StrSolution, item.NoticeInfoList);
            // RecordResult 1 and count 1 come first, then type code 5, farm, id and order 77.
            // After them comes each appendix: code 6, size 3, time 100 and a 32-byte name.
            SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE appendices = Cld<SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE>(CldMessageType.SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE,
                w => { w.Write((short)1); w.Write((ushort)1); w.Write(5u); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(6u); w.Write(3); w.Write(100); Text(w, "photo.jpg", 32); });
            CldMaintainAppendixListItem listed = appendices.Items.Single();
            Fields("1,5,3,9,77,6,3,100,photo.jpg", appendices.RecordResult, appendices.TypeIdentifyCode, appendices.WindFarmID, appendices.ConvID, appendices.IdentifyCode, listed.AppendixIdentifyCode,
                listed.AppendixSize, listed.SubmitTime, listed.AppendixName);
            // Two zero shorts come first, then the appendix code, the ids, time, the 32-byte name,
            // and the length 3 ahead of three data bytes.
            SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE appendix = Cld<SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE>(CldMessageType.SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE,
                w => { w.Write((short)0); w.Write((short)0); w.Write(6u); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(100); Text(w, "photo.jpg", 32); w.Write(3); w.Write(new byte[] { 7, 8, 9 }); });
            Fields("6,3,9,77,100,photo.jpg,7 8 9", appendix.ulAppendixIdentifyCode, appendix.WindFarmID, appendix.ConvID, appendix.IdentifyCode, appendix.SubmitTime, appendix.AppendixName, appendix.AppendixData);
            ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO roleAck = Cld<ST_MAINTENANCE_SET_DEFAULT_ROLE_ACK>(CldMessageType.SELTEDOR_MAINTENANCE_CFG_DEFAULT_ROLE_RESPONSE, w => { w.Write(1); DefaultRole(w); }).stMaintenanceSetDefaultRoleInfo.Single();
            Fields("2,42,17", roleAck.cDefaultRole, roleAck.lUserID, roleAck.nComboParam);
            ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ model = Cld<ST_M_GET_MULTI_MODEL_DEFAULT_PERMITED_VISITOR_ACK>(CldMessageType.SELTEDOR_MAINTENANCE_CFG_WINDLOSTEL_RESPONSE,
                w => { w.Write(1); Model(w); }).stMGetSingleModelDefaultPermitedVisitorAck.Single();
            Fields("1500,42,1", model.lConvModel, model.stDefaultPermitedVisitor.Single().lUserOrGroupID, model.stDefaultPermitedVisitor[0].nType);

            // Maintenance replies that only MessageFactory knows.
            SELTEDOR_MAINTENANCE_GET_EVENLOG_RESPONSE log = Msg<SELTEDOR_MAINTENANCE_GET_EVENLOG_RESPONSE>(MessageType.CldMaintainEventLogResp,
                w => { w.Write((short)3); w.Write((short)0); w.Write((ushort)1); w.Write((ushort)12); w.Write((short)0); w.Write((short)0); w.Write(100); w.Write(200); w.Write((short)0x000B); w.Write((byte)1); w.Write((byte)9); });
            CldEventRecord ev = log.Results.Record.Single();
            Fields("3,100,200,5,False,1,9", log.WindFarmID, ev.EventTime, ev.EventEndTime, ev.EventCode, ev.Display, ev.EventDetail, ev.InvFrom);
            // Type code 5, farm, id and order 77 come first, then count 1, record size 16 and two
            // pad shorts before the 16-byte file entry.
            SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_RESPONSE files = Msg<SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_RESPONSE>(MessageType.CldMaintainWaveListResp,
                w => { w.Write(5u); w.Write((short)3); w.Write((short)9); w.Write(77); w.Write((ushort)1); w.Write((ushort)16); w.Write((short)0); w.Write((short)0); FileEntry(w); });
            CldFileList listedFile = files.Results.Record.Single();
            Fields("5,77,100,3,4,9,2,77", files.TypeIdentifyCode, files.IdentifyCode, listedFile.FileTime, listedFile.FileSize, listedFile.DevFrom, listedFile.InvFrom, listedFile.OscFileType, listedFile.FileIdentifyCode);
            // Farm 3 and three zero shorts come first, then the file entry, then the data bytes.
            SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_RESPONSE fileData = Msg<SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_RESPONSE>(MessageType.CldMaintainWaveDataResp,
                w => { w.Write((short)3); w.Write((short)0); w.Write((short)0); w.Write((short)0); FileEntry(w); w.Write(new byte[] { 7, 8, 9 }); });
            Fields("3,77,7 8 9", fileData.WindFarmID, fileData.Result.FileList.FileIdentifyCode, fileData.Result.Data);
            // After farm, id and code 77 comes an unchecked int 3. It is followed by HeadInfoSize
            // 20, model, protocol and time 100, and then the data bytes.
            SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_RESPONSE image = Msg<SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_RESPONSE>(MessageType.CldMaintainImageDataResp,
                w => { w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(3); w.Write(20); w.Write(1500); w.Write(2); w.Write(100); w.Write(new byte[] { 7, 8, 9 }); });
            CldParamImageMsgHeader imageHead = image.CloudParamImageMsg.CloudParamImageMsgHeadinfo;
            Fields("77,20,1500,2,100,7 8 9", image.IdentifyCode, imageHead.HeadInfoSize, imageHead.DeviceModel, imageHead.MntrProtocal, imageHead.Time, image.CloudParamImageMsg.Data);
        }

        [Fact]
        public void Diagnosis()
        {
            // The item is 80 bytes: two time ints, four shorts, 12 shorts, 6 ints, the code 77 and
            // 12 zero bytes (4+4+8+24+24+4+12). That 80 is the record size the list reply carries.
            void Item(BinaryWriter w)
            {
                w.Write(100); w.Write(110); w.Write((short)2); w.Write((short)3); w.Write((short)9); w.Write((short)1);
                // The 12 shorts are checked as three arrays of four (nResultDescribeID,
                // nSelfEstimate, nCharValue), and the 6 ints as two arrays of three.
                for (short i = 1; i <= 12; i++)
                {
                    w.Write(i);
                }
                for (int i = 21; i <= 26; i++)
                {
                    w.Write(i);
                }
                w.Write(77); w.Write(new byte[12]);
            }

            SELTEDOR_GET_DIAGNOSIS_LIST_REQUEST list = new SELTEDOR_GET_DIAGNOSIS_LIST_REQUEST { stQuicklyConfirmInfo = Cq };
            HWMSG_GET_DIAGNOSIS_LIST_REQ lq = list.stHwMsgDiagnosislistReq;
            lq.lMinTime = 100; lq.lMaxTime = 200; lq.cFileType = 2; lq.nConvFrom = 9; lq.nWindFieldID = 3;
            // Here cFileType is written as a short ahead of nConvFrom and nWindFieldID, with a pad
            // short at the end.
            Body(list, w => { w.Write(100); w.Write(200); w.Write((short)2); w.Write((short)9); w.Write((short)3); w.Write((short)0); });
            Body(new SELTEDOR_GET_DIAGNOSIS_DATA_REQUEST { stQuicklyConfirmInfo = Cq, stHwMsgDiagnosisDataReq = new HWMSG_GET_DIAGNOSIS_DATA_REQ { nWindFieldID = 3, nConvFromID = 9, nQureyType = 1, nForceTry = 0, uniQureyCode = 77 } },
                w => { w.Write((short)3); w.Write((short)9); w.Write((short)1); w.Write((short)0); w.Write(77); });
            SELTEDOR_SET_DIAGNOSIS_USER_CONFIRM_REQUEST confirm = new SELTEDOR_SET_DIAGNOSIS_USER_CONFIRM_REQUEST { stQuicklyConfirmInfo = Cq };
            HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ cq = confirm.stHwMsgDiagnosisUserConfirmReq;
            cq.nWindFieldID = 3; cq.nIsResultRight = 1; cq.lIdentifyCode = 77; cq.acCommentText = Encoding.UTF8.GetBytes("ok");
            // The comment text "ok" is zero-padded to a 300-byte field.
            Body(confirm, w => { w.Write((short)3); w.Write((short)1); w.Write(77); Text(w, "ok", 300); });

            DIAGNOSIS_ITEM d = Cld<SELTEDOR_GET_DIAGNOSIS_LIST_RESPONSE>(CldMessageType.SELTEDOR_MS_MANAGE_GET_IMF_RESPONSE, w => { w.Write((short)0); w.Write((ushort)1); w.Write((ushort)80); w.Write((short)0); Item(w); }).astRecord.Single();
            Fields("100,110,2,3,9,1,1 2 3 4,5 6 7 8,9 10 11 12,21 22 23,24 25 26,77", d.lFaultTime, d.lSaveTime, d.nFileType, d.nWindFieldID, d.nConvFromID, d.nHandleFlag, d.nResultDescribeID, d.nSelfEstimate,
                d.nCharValue, d.lFaultWaveID, d.lResultWaveID, d.lIdentifyCode);
            // Two zero shorts come first, then the 80-byte item and a 64-byte comment. The test
            // trims the comment's trailing zeros before comparing it.
            SELTEDOR_GET_DIAGNOSIS_DATA_RESPONSE report = Cld<SELTEDOR_GET_DIAGNOSIS_DATA_RESPONSE>(CldMessageType.SELTEDOR_MS_MANAGE_GET_IIMF_RESPONSE, w => { w.Write((short)0); w.Write((short)0); Item(w); Text(w, "ok", 64); });
            Fields("77,ok", report.stRecordInfo.lIdentifyCode, Encoding.UTF8.GetString(report.acCommentText).TrimEnd('\0'));
        }

        [Fact]
        public void RequestBodiesEndWithTheirLastField()
        {
            // Registration has no confirm block. CompanyID is a short, followed by a zero byte and
            // cRegisterType 1, then the user id.
            SELTEDOR_REGISTER_USER_INFO_REQUEST register = new SELTEDOR_REGISTER_USER_INFO_REQUEST { UserName = "alice", CompanyID = 8, cRegisterType = 1, lUserID = 42, CellPhoneNumber = "13800138000", MacAddr = "00-1A-2B", stRoleInfo = Roles(5, 6) };
            register.Password[0] = 0xA5;
            Assert.Equal(Bin(w => { Text(w, "alice", 32); w.Write((byte)0xA5); w.Write(new byte[31]); w.Write((short)8); w.Write((byte)0); w.Write((byte)1); w.Write(42); Text(w, "13800138000", 12); Text(w, "00-1A-2B", 16); Roles(w, 5, 6); }),
                register.GetBuffer());
            SET_ADAPER_INFO adapter = new SET_ADAPER_INFO { nConvID = 9, nEnable = 1, uIpAddr = 0x0A000009, cConvName = "conv9" };
            // nMaxConvID 9 and nConvNum 1 follow the farm id and a pad. The adapter written here
            // has no model or protocol, unlike the adapter in the reply.
            Body(new SELTEDOR_SET_WFADAPTER_REQUEST { stQuicklyConfirmInfo = Cq, nWindFieldID = 3, nMaxConvID = 9, nConvNum = 1, stAdapterInfo = new List<SET_ADAPER_INFO> { adapter } },
                w => { w.Write((short)3); w.Write((short)0); w.Write((short)9); w.Write((short)1); w.Write((short)9); w.Write((short)1); w.Write(0x0A000009); Text(w, "conv9", 32); });
            // An int 1 comes before CompanyIdentifier although no field is set to 1 here, so the
            // request supplies that value itself.
            Body(new SELTEDOR_GET_PARAMRELATION_DATA_REQUEST { stQuicklyConfirmInfo = Cq, CompanyIdentifier = 4, Rsv = 0x55 }, w => { w.Write(1); w.Write((short)4); w.Write((short)0x55); });
            Body(new SELTEDOR_GET_FAULTOSC_DATA_REQUEST { stQuicklyConfirmInfo = Cq, stHwMsgGetWaveDataReq = new HWMSG_GET_WAVE_DATA_REQ { nWindFieldID = 3, nRsv = 0x55, ulFileIdentifyCode = 77 } },
                w => { w.Write((short)3); w.Write((short)0x55); w.Write(77); });
            // Six bytes carry cRoleID 5, cQuestionType 2, two zeros, SubmitType 1 and ResultState
            // 1. Three short sizes, four int sizes and the data then end the body, with nothing
            // after them.
            Body(new SELTEDOR_MAINTENANCE_SUBMIT_DATA_REQUEST { stQuicklyConfirmInfo = Cq, WindFarmID = 3, ConvID = 9, MaintenanceOrder = 77, FaultTime = 100, SubmitPersionID = 42, cRoleID = 5, cQuestionType = 2,
                SubmitType = 1, ResultState = 1, DescriptionSize = 2, SolutionSize = 3, NoticeInfoSize = 4, ParamImageSize = 5, EventlogSize = 6, FaultOscSize = 7, AppendixSize = 8, Data = new byte[] { 0x41, 0x42 } },
                w => { w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(100); w.Write(42); w.Write(new byte[] { 5, 2, 0, 0, 1, 1 }); w.Write((short)2); w.Write((short)3); w.Write((short)4);
                    w.Write(5); w.Write(6); w.Write(7); w.Write(8); w.Write(new byte[] { 0x41, 0x42 }); });
        }

        [Fact]
        public void ChangeUserInfoRecordSizeIsTheRecordLength()
        {
            ST_HWCLOUD_CLIENT_USER_INFO user = new ST_HWCLOUD_CLIENT_USER_INFO { UserName = "alice", Password = new byte[] { 1, 2 }, UserID = 42, UserRole = 3, ComboParam = 0x21, CompanyID = 8, CellPhoneNumber = "13800138000" };
            ST_HWCLOUD_CHANGE_USER_INFO record = new ST_HWCLOUD_CHANGE_USER_INFO { State = 1, CloudClientUserInfo = user };
            // ObjectSize is expected to be 88: the 4-byte State plus the 84-byte user record.
            // ComboParam 0x21 goes out as the one byte that UsersAndRoles reads as group flag 1
            // and login state 2.
            SELTEDOR_CHANGE_USER_INFO_REQUEST change = new SELTEDOR_CHANGE_USER_INFO_REQUEST { stQuicklyConfirmInfo = Cq, RecordNum = 1, RecordSize = (short)ST_HWCLOUD_CHANGE_USER_INFO.ObjectSize,
                CloudChangeUserInfo = new List<ST_HWCLOUD_CHANGE_USER_INFO> { record } };
            Body(change, w => { w.Write((short)1); w.Write((short)88); w.Write(1); User(w); });
        }

        [Fact]
        public void UserRoleConfirmSendsOnlyTheRolesEachUserCounts()
        {
            SELTEDOR_CONFIRM_USERROLE_INFO_REQUEST confirm = new SELTEDOR_CONFIRM_USERROLE_INFO_REQUEST { UserNum = 2, HwCloudAssignRoleToSingleUseInfo = new List<CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER>
            {
                new CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER { UserId = 42, RoleNum = 0, RoleId = new int[0] },
                new CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER { UserId = 43, RoleNum = 1, RoleId = new[] { 5 } },
            } };
            // Each user writes its id, its RoleNum and then that many role ids. The first user has
            // 0 roles, so it contributes only 42 and 0.
            Assert.Equal(Bin(w => { w.Write(2); w.Write(42); w.Write(0); w.Write(43); w.Write(1); w.Write(5); }), confirm.GetBuffer());
        }

        [Fact]
        public void NewNoticePayloadFollowsTypeReasonAndMessage()
        {
            // A success notice for message 70 (registration) carries the user list.
            ST_SELTEDOR_NEW_NOTICE_MSG registered = Cld<ST_SELTEDOR_NEW_NOTICE_MSG>(CldMessageType.SELTEDOR_ADD_USER_RESPONSE,
                w => { w.Write((short)0); w.Write((short)70); w.Write(0); w.Write(88); w.Write((ushort)1); w.Write((short)0); User(w); });
            Fields("88,alice", registered.stNoticeData.lDataLen, registered.stNoticeData.RegisterState.HwMsgUserInfo.Single().UserName);
            // A status notice for anything but a version change carries a maintenance update.
            ST_SELTEDOR_NEW_NOTICE_MSG maintained = Cld<ST_SELTEDOR_NEW_NOTICE_MSG>(CldMessageType.SELTEDOR_UPDATE_MAINTENANCE_ALARM_RESPONSE,
                w => { w.Write((short)2); w.Write((short)0); w.Write(2); w.Write(8); w.Write((short)3); w.Write((short)9); w.Write(77); });
            ST_MAINTENANCE_UPDATE_INFO update = maintained.stNoticeData.MaintainState;
            Fields("3,9,77", update.nWindFieldID, update.nConvID, update.lMaintenanceOrder);
            // A failure notice has no payload, whatever its message.
            Assert.Null(Cld<ST_SELTEDOR_NEW_NOTICE_MSG>(CldMessageType.SELTEDOR_MODIFY_USER_RESPONSE, w => { w.Write((short)1); w.Write((short)70); w.Write(13); }).stNoticeData.RegisterState);
            // Acknowledging the maintenance notice sends its maintenance payload back.
            ST_SELTEDOR_NEW_NOTICE_ACK ack = new ST_SELTEDOR_NEW_NOTICE_ACK { stQuicklyConfirmInfo = Cq, stNoticeData = maintained.stNoticeData };
            // GetMaintainBuffer writes the confirm block, lDataLen 8 and the three maintenance
            // fields, the same payload bytes that the notice arrived with.
            Assert.Equal(Bin(w => { w.Write(7); w.Write(9); w.Write(8); w.Write((short)3); w.Write((short)9); w.Write(77); }), ack.GetMaintainBuffer());
        }

        [Fact]
        public void TextOverItsFieldIsCutAndUnsetTextIsEmpty()
        {
            // 22 CJK characters take 66 UTF-8 bytes, more than any text field holds.
            string name = new string('风', 22);
            // The phone (14 characters) overruns its 12-byte field, the MAC (17) overruns its
            // 16-byte field, and only the first 32 of the 44 password bytes are expected.
            string phone = "+8613800138000";
            string mac = "00-1A-2B-3C-4D-5E";
            byte[] password = Enumerable.Repeat((byte)0xA5, 44).ToArray();
            // Each character takes 3 bytes. A 64-byte field therefore keeps 21 whole characters
            // and one byte of the 22nd, a 32-byte field keeps 10 and two bytes, and a 20-byte
            // field keeps 6 and two bytes.
            Assert.Equal(Bin(w => { w.Write(-1); Text(w, name, 64); w.Write((short)2); w.Write((byte)1); w.Write((byte)0); }), new CompanyInfo { PositionCode = -1, CompanyName = name, Index = 2, Type = 1 }.GetBuffer());
            Assert.Equal(Bin(w => { w.Write(10); Text(w, name, 64); w.Write((short)3); w.Write((byte)1); w.Write((byte)2); w.Write((short)120); w.Write((short)30); w.Write(0x0A000001); }),
                new WFListInfo { PositionCode = 10, WindFarmName = name, Index = 3, Type = 1, cServerType = 2, nLongitude = 120, nLatitude = 30, lServerIPAddr = 0x0A000001 }.GetBuffer());
            Assert.Equal(Bin(w => { w.Write((sbyte)1); w.Write((byte)0); w.Write((short)9); w.Write(1500); w.Write(2); Text(w, name, 20); }),
                new FanListInfo { cType = 1, WindTurbineID = 9, DeviceModel = 1500, MntrProtocal = 2, DeviceNumber = name }.GetBuffer());
            Assert.Equal(Bin(w => { Text(w, name, 32); w.Write((short)0); w.Write((short)1); w.Write((short)2); w.Write((short)-1); }),
                new ORGANIZATION_TREE_NODE { NodeName = name, nNodeLevel = 0, nNodeID = 1, nSubNodeNum = 2, nFatherNodeID = -1 }.GetBuffer());
            Assert.Equal(Bin(w => { w.Write((short)9); w.Write((short)1); w.Write(0x0A000009); Text(w, name, 32); }), new SET_ADAPER_INFO { nConvID = 9, nEnable = 1, uIpAddr = 0x0A000009, cConvName = name }.GetBuffer());
            Assert.Equal(Bin(w => { Text(w, name, 32); w.Write(password, 0, 32); w.Write((short)8); w.Write((byte)0); w.Write((byte)1); w.Write(42); Text(w, phone, 12); Text(w, mac, 16); Roles(w, 5); }),
                new SELTEDOR_REGISTER_USER_INFO_REQUEST { UserName = name, Password = password, CompanyID = 8, cRegisterType = 1, lUserID = 42, CellPhoneNumber = phone, MacAddr = mac, stRoleInfo = Roles(5) }.GetBuffer());
            Assert.Equal(Bin(w => { w.Write((byte)3); w.Write((byte)0); w.Write((short)0); Text(w, name, 32); w.Write(password, 0, 32); Text(w, phone, 12); Text(w, mac, 16); Roles(w, 5); }),
                new SELTEDOR_LOGIN_USER_INFO_REQUEST { cClientType = 3, PhoneRegisterID = name, Password = password, CellPhoneNumber = phone, MacAddr = mac, stRoleInfo = Roles(5) }.GetBuffer());
            Assert.Equal(Bin(w => { Text(w, name, 32); w.Write(password, 0, 32); w.Write(42); w.Write((byte)3); w.Write((byte)0x21); w.Write((short)8); Text(w, phone, 12); }),
                new ST_HWCLOUD_CLIENT_USER_INFO { UserName = name, Password = password, UserID = 42, UserRole = 3, ComboParam = 0x21, CompanyID = 8, CellPhoneNumber = phone }.GetBuffer());
            byte[] build = new SELTEDOR_BUILD_MAINTENANCE_REQUEST { stQuicklyConfirmInfo = Cq, Rsv = new byte[3], ProblemResume = name, Data = new byte[] { 0x41, 0x42 } }.GetBuffer();
            // Only the tail is compared: the last 34 bytes are the 32-byte cut name followed by
            // the two data bytes.
            Assert.Equal(Bin(w => { Text(w, name, 32); w.Write(new byte[] { 0x41, 0x42 }); }), build.Skip(build.Length - 34));

            // A login built without its text fields sends them empty; a user read with an empty
            // password is written back as it came.
            Assert.Equal(Bin(w => { w.Write(new byte[4]); w.Write(new byte[92]); Roles(w); }), new SELTEDOR_LOGIN_USER_INFO_REQUEST().GetBuffer());
            byte[] user = Bin(w => { Text(w, "bob", 32); w.Write(new byte[32]); w.Write(43); w.Write((byte)1); w.Write((byte)0); w.Write((short)8); Text(w, "", 12); });
            ST_HWCLOUD_CLIENT_USER_INFO read = new ST_HWCLOUD_CLIENT_USER_INFO();
            read.Read(new BinaryReader(new MemoryStream(user)));
            // The record that was read is written back byte for byte, so an all-zero password
            // comes back as 32 zeros.
            Assert.Equal(user, read.GetBuffer());
        }

        [Fact]
        public void MaintenanceEventLogRequestSendsItsFieldsInOrder()
        {
            // InvFrom 0x0909 goes out as one short. EventType and EventState are single bytes, and
            // DevFrom is a byte followed by the Rsv byte 0.
            Body(new SELTEDOR_MAINTENANCE_GET_EVENLOG_REQUEST { stQuicklyConfirmInfo = Cq, WindFarmID = 3, ConvID = 9, IdentifyCode = 77, StartTime = 100, EndTime = 200, EventCode = 17, EventType = 2, EventState = 1,
                InvFrom = 0x0909, DevFrom = 4, Rsv = 0 },
                w => { w.Write((short)3); w.Write((short)9); w.Write(77); w.Write(100); w.Write(200); w.Write((short)17); w.Write((byte)2); w.Write((byte)1); w.Write((short)0x0909); w.Write((byte)4); w.Write((byte)0); });
        }
    }
}
