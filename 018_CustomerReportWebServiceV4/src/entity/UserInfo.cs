/*
 * Login record plus helpers that map between stored ints and status or bool values. A new record
 * starts CLOSED and not admin. The helpers read no instance state.
 */
using System;

namespace CustomerReportWebServiceV4.entity
{
    public class UserInfo
    {

        public Int32 cid = -1;
        public String userid = null;
        public String password = null;
        public STATUS status = STATUS.CLOSED;
        public bool isadmin = false;

        public enum STATUS
        {
            OPEN = 1, CLOSED = 0
        }

        public UserInfo.STATUS ExChangeToStatus(Int32 i)
        {
            // Only 0 maps to CLOSED, and any other int, negative ones included, maps to OPEN.
            if (i == 0)
            {
                return UserInfo.STATUS.CLOSED;
            }
            else
            {
                return UserInfo.STATUS.OPEN;
            }
        }

        public bool ExChangeToBool(Int32 i)
        {
            // Zero gives false, and any other value gives true.
            if (i == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// This overload goes the other way, turning true into 1 and false into 0.
        /// </summary>
        public Int32 ExChangeToBool(bool b)
        {
            if (b == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        public Int32 ExChangeToValue(STATUS s)
        {
            // Only CLOSED gives 0. OPEN, and any other value cast to STATUS, gives 1.
            if (s == STATUS.CLOSED)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }
}
