/*
 * Reads the whole channel table from the shared "admedia" database in one pass and maps each row
 * onto a Channel, in id order. The using blocks dispose the reader and the connection when the
 * loop ends, and also when a conversion throws.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FennoRix.Entity;
using MySql.Data.MySqlClient;
using MySQLPackage;

namespace FennoRix.Operation
{
    /// <summary>
    /// The channels of every medium (AD_MEDIA.Channel, shared database "admedia").
    /// </summary>
    public class ChannelOperator
    {
        public List<Channel> GetAllChannel()
        {
            List<Channel> list = new List<Channel>();
            // Connects with ReadFlag.SUPER to the named "admedia" database rather than to a
            // per-customer one, so the result does not depend on any cid.
            using (MySqlConnection conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia"))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, "SELECT id, channelid, mediaid, channelname, channeltypeid, createtime, updatetime FROM AD_MEDIA.Channel ORDER BY id"))
            {
                while (rd.Read())
                {
                    Channel item = new Channel();
                    item.Id = Convert.ToInt32(rd["id"]);
                    item.ChannelId = Convert.ToInt32(rd["channelid"]);
                    item.MediaId = Convert.ToInt32(rd["mediaid"]);
                    item.ChannelName = Convert.ToString(rd["channelname"]);
                    item.ChannelTypeId = Convert.ToInt32(rd["channeltypeid"]);
                    // A NULL createtime or updatetime becomes DateTime.MinValue instead of
                    // reaching Convert.ToDateTime.
                    item.CreateTime = rd["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["createtime"]);
                    item.UpdateTime = rd["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["updatetime"]);
                    list.Add(item);
                }
            }
            // An empty table gives an empty list, never null.
            return list;
        }
    }
}
