/*
 * Loads every channel type from the shared "admedia" database in id order and maps each row onto a
 * ChannelType, in the same way ChannelOperator reads channels. The reader and the connection are
 * closed by the using blocks even when a conversion throws.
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
    /// The channel types (AD_MEDIA.ChannelType, shared database "admedia").
    /// </summary>
    public class ChannelTypeOperator
    {
        public List<ChannelType> GetAllChannelType()
        {
            List<ChannelType> list = new List<ChannelType>();
            using (MySqlConnection conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia"))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, "SELECT id, channeltypeid, channeltypename, createtime, updatetime FROM AD_MEDIA.ChannelType ORDER BY id"))
            {
                while (rd.Read())
                {
                    ChannelType item = new ChannelType();
                    item.Id = Convert.ToInt32(rd["id"]);
                    // The channeltypeid column goes into the property named ChannelTpyeId.
                    item.ChannelTpyeId = Convert.ToInt32(rd["channeltypeid"]);
                    item.ChannelTypeName = Convert.ToString(rd["channeltypename"]);
                    // NULL timestamps map to DateTime.MinValue, so callers see MinValue rather
                    // than an exception.
                    item.CreateTime = rd["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["createtime"]);
                    item.UpdateTime = rd["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["updatetime"]);
                    list.Add(item);
                }
            }
            // An empty table yields an empty list.
            return list;
        }
    }
}
