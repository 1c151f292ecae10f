// Stand-in for the maker's customer, attribute, licence and user administration services that
// 018 AccountService calls during onboarding (and the client's sign-in, GetUserM): they create and
// find the records they are sent.
using System;
using System.Web.Services;

namespace MakerServices
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class CustomerMgrWebService : WebService
    {
        [WebMethod]
        public CustomerAGWebserviceResp GetCustomerByCustomerNameM(string cname)
        {
            lock (Store.Lock)
            {
                return new CustomerAGWebserviceResp { OperateCode = OperateCode.SUCCESS, Value = Store.Customers.Find(c => c.cname == cname) };
            }
        }

        [WebMethod]
        public CustomerAGWebserviceResp GetCustomerByCidM(int cid)
        {
            lock (Store.Lock)
            {
                return new CustomerAGWebserviceResp { OperateCode = OperateCode.SUCCESS, Value = Store.Customers.Find(c => c.cid == cid) };
            }
        }

        [WebMethod]
        public CreateCustomerMV1Response CreateCustomerMV1(CreateCustomerMV1Request request)
        {
            return Create(request);
        }

        [WebMethod]
        public CreateCustomerMV1Response CreateCustomerMV2(CreateCustomerMV1Request request)
        {
            return Create(request);
        }

        // A customer needs a name that no other customer has; it gets the next cid.
        static CreateCustomerMV1Response Create(CreateCustomerMV1Request request)
        {
            CustomerInfoV1 sent = request == null ? null : request.customerInfoV1;
            lock (Store.Lock)
            {
                if (sent == null || string.IsNullOrEmpty(sent.cname) || Store.Customers.Exists(c => c.cname == sent.cname))
                {
                    return new CreateCustomerMV1Response { status = 1001 };
                }
                CustomerInfoV1 created = new CustomerInfoV1 { cid = Store.NextCid++, cname = sent.cname, status = sent.status, deleteflag = sent.deleteflag };
                Store.Customers.Add(created);
                return new CreateCustomerMV1Response { status = 1000, value = created };
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class CustomerAttrMgrWebservice : WebService
    {
        // An attribute belongs to a known customer and is unique by product, group and key.
        [WebMethod]
        public CustomerAttribAGWebserviceResp AddCustomerAttribM(CustomerAttrib customerAttrib)
        {
            lock (Store.Lock)
            {
                CustomerAttrib a = customerAttrib;
                if (a == null || !Store.Customers.Exists(c => c.cid == a.Cid)
                    || Store.Attributes.Exists(x => x.Cid == a.Cid && x.ProductId == a.ProductId && x.Group == a.Group && x.Key == a.Key))
                {
                    return new CustomerAttribAGWebserviceResp { OperateCode = OperateCode.FAIL };
                }
                Store.Attributes.Add(a);
                return new CustomerAttribAGWebserviceResp { OperateCode = OperateCode.SUCCESS };
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class ProductMgrWebService : WebService
    {
        // Records a customer's licence for a product; the dates must make a period.
        [WebMethod]
        public ProductAGWebserviceResp AddProductForCustomerM(int pid, int cid, LicenseInfo licenseInfo)
        {
            lock (Store.Lock)
            {
                if (licenseInfo == null || cid <= 0 || licenseInfo.endDatetime <= licenseInfo.startDatetime)
                {
                    return new ProductAGWebserviceResp { OperateCode = OperateCode.FAIL };
                }
                Store.Licences.RemoveAll(l => l.cid == cid && l.pid == pid);
                Store.Licences.Add(new LicenseInfo { cid = cid, pid = pid, startDatetime = licenseInfo.startDatetime, endDatetime = licenseInfo.endDatetime });
                return new ProductAGWebserviceResp { OperateCode = OperateCode.SUCCESS };
            }
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class UserMgrWebService : WebService
    {
        // A user needs a name that no other user has; it gets the next user id.
        [WebMethod]
        public UserAGWebserviceResp AddUserM(UserInfo userInfo)
        {
            lock (Store.Lock)
            {
                if (userInfo == null || string.IsNullOrEmpty(userInfo.username) || Store.Users.Exists(u => u.username == userInfo.username))
                {
                    return new UserAGWebserviceResp { OperateCode = OperateCode.FAIL };
                }
                UserInfo created = new UserInfo { userid = Store.NextUserId++, username = userInfo.username, password = userInfo.password, deleteflag = userInfo.deleteflag };
                Store.Users.Add(created);
                return new UserAGWebserviceResp { OperateCode = OperateCode.SUCCESS, Value = created };
            }
        }

        // A held user by name, in the client's shape; null for an unknown name. Users belong to no product here.
        [WebMethod]
        public UserM GetUserM(string userName, int productId)
        {
            lock (Store.Lock)
            {
                UserInfo u = Store.Users.Find(x => x.username == userName);
                return u == null ? null : new UserM { UserID = u.userid, UserName = u.username, Password = u.password };
            }
        }

        // Gives a known user a role for a known customer.
        [WebMethod]
        public CusUserRoleRelAGWebserviceResp AssignUserM(int uid, int cid, int roleid)
        {
            lock (Store.Lock)
            {
                if (!Store.Users.Exists(u => u.userid == uid) || !Store.Customers.Exists(c => c.cid == cid))
                {
                    return new CusUserRoleRelAGWebserviceResp { OperateCode = OperateCode.FAIL };
                }
                Store.RoleAssignments.RemoveAll(r => r[0] == uid && r[1] == cid);
                Store.RoleAssignments.Add(new[] { uid, cid, roleid });
                return new CusUserRoleRelAGWebserviceResp { OperateCode = OperateCode.SUCCESS };
            }
        }
    }
}
