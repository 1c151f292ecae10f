/*
 * Holds the account record for a NorraTor user: ID, login name and password, contact details,
 * company name, create, update and last-login times, the modifier and a delete flag. Each member
 * is a get/set property over its own field with no logic, so the object only carries values
 * between whatever loads and saves users. Unset ints read 0, strings null and each DateTime
 * DateTime.MinValue.
 */
using System;

namespace NorraTor.Entity
{
    public class AGUserInfo
    {
        /// <summary>
        /// Here UserID is an int, whereas AGAuthHeader keeps an int UID and a string UserID. Values
        /// with the same name in the two types are therefore not of the same type.
        /// </summary>
        private int useridField;
        /// <summary>
        /// 用户ID
        /// </summary>
        public int UserID
        {
            get
            {
                return this.useridField;
            }
            set
            {
                this.useridField = value;
            }
        }

        private string usernameField;
        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        /// <summary>
        /// Held and returned exactly as stored. Nothing here hashes, compares or clears it.
        /// </summary>
        private string passwordField;
        /// <summary>
        /// 密码
        /// </summary>
        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        private string telephoneField;
        /// <summary>
        /// 电话
        /// </summary>
        public string Telephone
        {
            get
            {
                return this.telephoneField;
            }
            set
            {
                this.telephoneField = value;
            }
        }

        private string contactField;
        /// <summary>
        /// 联系人
        /// </summary>
        public string Contact
        {
            get
            {
                return this.contactField;
            }
            set
            {
                this.contactField = value;
            }
        }

        private string emailField;
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get
            {
                return this.emailField;
            }
            set
            {
                this.emailField = value;
            }
        }

        private string companyNameField;
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CompanyName
        {
            get
            {
                return this.companyNameField;
            }
            set
            {
                this.companyNameField = value;
            }
        }

        /// <summary>
        /// Createtime, Updatetime and LastLogin read DateTime.MinValue when never set. For example,
        /// a user with no recorded login shows that value in LastLogin.
        /// </summary>
        private DateTime createtimeField;
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime Createtime
        {
            get
            {
                return this.createtimeField;
            }
            set
            {
                this.createtimeField = value;
            }
        }

        private DateTime updatetimeField;
        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime Updatetime
        {
            get
            {
                return this.updatetimeField;
            }
            set
            {
                this.updatetimeField = value;
            }
        }

        /// <summary>
        /// An int, so it holds a user number for whoever changed the record rather than a name.
        /// </summary>
        private int modifierField;
        /// <summary>
        /// 修改者
        /// </summary>
        public int Modifier
        {
            get
            {
                return this.modifierField;
            }
            set
            {
                this.modifierField = value;
            }
        }

        /// <summary>
        /// Marks removal while the object still exists. No values are defined here, and 0 is what
        /// an unset flag reads.
        /// </summary>
        private int deleteflagField;
        /// <summary>
        /// 删除标志
        /// </summary>
        public int Deleteflag
        {
            get
            {
                return this.deleteflagField;
            }
            set
            {
                this.deleteflagField = value;
            }
        }

        private DateTime lastloginField;
        /// <summary>
        /// 上次登录时间
        /// Lastlogin
        /// </summary>
        public DateTime LastLogin
        {
            get
            {
                return this.lastloginField;
            }
            set
            {
                this.lastloginField = value;
            }
        }
    }
}
