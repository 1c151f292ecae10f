/*
 * Reads every row of the media table, ordered by id, into a list of Media objects over a
 * connection to the shared "admedia" database. The connection and reader are disposed when the
 * loop ends, before the list is returned. Null timestamps become DateTime.MinValue.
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
    /// The advertising media (AD_MEDIA.Media, shared database "admedia").
    /// </summary>
    public class MediaOperator
    {
        public List<Media> GetAllMedia()
        {
            List<Media> list = new List<Media>();
            using (MySqlConnection conn = ConnectionFactory.GetInstance().CreateNormalConnection(ReadFlag.SUPER, "admedia"))
            using (MySqlDataReader rd = MySqlHelperBase.ExcuteReader(conn, CommandType.Text, "SELECT id, mediaid, medianame, createtime, updatetime FROM AD_MEDIA.Media ORDER BY id"))
            {
                while (rd.Read())
                {
                    Media item = new Media();
                    item.Id = Convert.ToInt32(rd["id"]);
                    item.MediaId = Convert.ToInt32(rd["mediaid"]);
                    item.MediaName = Convert.ToString(rd["medianame"]);
                    // A null column would make Convert.ToDateTime throw, so DBNull is mapped to
                    // DateTime.MinValue. Callers should read MinValue as "not set".
                    item.CreateTime = rd["createtime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["createtime"]);
                    item.UpdateTime = rd["updatetime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rd["updatetime"]);
                    list.Add(item);
                }
            }
            return list;
        }
    }
}
