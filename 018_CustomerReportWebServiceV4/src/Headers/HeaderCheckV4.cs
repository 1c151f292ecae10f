/*
 * Decides whether the caller named in a web service's header may proceed, returning a CheckStatus
 * from one of three checks. check and checkM build a user-service client from the header's
 * username, token and product id, then ask it to validate the user: check against a product's
 * license list, checkM directly against a cid. checkN makes no remote call and compares the header
 * with a service account held in app settings. Each method catches and logs exceptions instead of
 * throwing, so on failure the caller gets back a CheckStatus that is partly set or left as
 * constructed.
 */
namespace CustomerReportWebServiceV4.Headers
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Threading;

    public class HeaderCheckV4
    {
        public CheckStatus check(BaseWebServiceV4 srv, int cid)
        {
            CheckStatus status = new CheckStatus();
            try
            {
                int pid = 0;
                // A zero ProductId falls back to product 1: a header with 0 gives pid 1, while a
                // header with 5 keeps 5.
                pid = (srv.MyHeader.ProductId != 0) ? srv.MyHeader.ProductId : 1;
                CustomerReportWebServiceV4.UserWebService.UserWebService service = WebServiceCreater.CreateUserWebServiceV4(srv.MyHeader.Username, srv.MyHeader.Token, pid);
                Global.log.Info("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + "当前用户=" + srv.MyHeader.Username + ",productId=" + pid);
                try
                {
                    CustomerReportWebServiceV4.UserWebService.LoginStatus status2 = service.ValidateUserWithProduct(pid);
                    if (status2 != null)
                    {
                        Global.log.Info("statuscode=" + status2.statusCode.ToString());
                        if (status2.statusCode == CustomerReportWebServiceV4.UserWebService.StatusCode.SUCCESS)
                        {
                            // Entries are read in list order. An entry whose cid matches sets the
                            // result from its licenseInfo, and the loop goes on after it, so a
                            // later entry can overwrite that result. An entry with cid 0 grants
                            // access and stops the loop. If no entry matches, the status stays as
                            // constructed.
                            foreach (CustomerReportWebServiceV4.UserWebService.CusRoleLicense license in status2.cusRoleLicensList)
                            {
                                if (license.cid == cid)
                                {
                                    if (license.licenseInfo != null)
                                    {
                                        status.ValidateResult = license.licenseInfo.effective;
                                    }
                                    else
                                    {
                                        // A matching entry without licenseInfo refuses access and
                                        // ends the loop at once, so later entries can't change
                                        // this result.
                                        status.ValidateResult = false;
                                        status.ErrorMessage = "用户没有使用该产品的权限";
                                        break;
                                    }
                                    Global.log.Info("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + "当前用户=" + srv.MyHeader.Username + "crl.cid == cid=" + cid);
                                }
                                else if (license.cid == 0)
                                {
                                    status.ValidateResult = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // On a non-success code only the remote error message is copied, and
                            // ValidateResult keeps its constructed value.
                            status.ErrorMessage = status2.errMsg;
                            Global.log.Info("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + "用户中心statusCode返回失败");
                        }
                    }
                    else
                    {
                        Global.log.Info("ThreadId=" + Thread.CurrentThread.ManagedThreadId.ToString() + "用户中心验证返回值为空");
                    }
                }
                catch (Exception exception)
                {
                    // The inner catch covers the remote call and the license loop. The outer catch
                    // covers building the client and reading the header.
                    Global.log.Error("header check", exception);
                }
            }
            catch (Exception exception2)
            {
                Global.log.Error("用户验证连接UserCenter抛出异常", exception2);
            }
            return status;
        }

        /// <summary>
        /// Unlike check, the header's ProductId goes to the client unchanged, including zero.
        /// </summary>
        public CheckStatus checkM(BaseWebServiceV4 srv, int cid)
        {
            CheckStatus status = new CheckStatus();
            try
            {
                CustomerReportWebServiceV4.UserWebService.UserWebService service = WebServiceCreater.CreateUserWebServiceV4(srv.MyHeader.Username, srv.MyHeader.Token, srv.MyHeader.ProductId);
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "当前用户=" + srv.MyHeader.Username);
                try
                {
                    CustomerReportWebServiceV4.UserWebService.CheckStatus status2 = service.ValidateUserWithCid(cid);
                    // A null reply throws here and is caught and logged below. Only the boolean
                    // result is copied, with no error message.
                    if (status2.ValidateResult)
                    {
                        status.ValidateResult = true;
                        Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "验证成功");
                    }
                    else
                    {
                        status.ValidateResult = false;
                        Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "验证失败");
                    }
                }
                catch (Exception exception)
                {
                    Global.log.Error("header check", exception);
                }
            }
            catch (Exception exception2)
            {
                Global.log.Error("用户验证连接UserCenter抛出异常", exception2);
            }
            return status;
        }

        public CheckStatus checkN(BaseWebServiceV4 srv)
        {
            CheckStatus status = new CheckStatus();
            try
            {
                Global.log.Info("当前线程名称：" + Thread.CurrentThread.ManagedThreadId.ToString() + "当前用户=" + srv.MyHeader.Username);
                try
                {
                    // The back-end programs' account is set in Web.config; a missing setting throws and is refused.
                    if (ConfigurationManager.AppSettings["serviceUserName"].Equals(srv.MyHeader.Username) && ConfigurationManager.AppSettings["serviceToken"].Equals(srv.MyHeader.Token))
                    {
                        // Both the username and the token must equal the configured values
                        // exactly, since string.Equals compares ordinally and is case-sensitive.
                        status.ValidateResult = true;
                    }
                    else
                    {
                        status.ValidateResult = false;
                    }
                }
                catch (Exception exception)
                {
                    Global.log.Error("header check", exception);
                }
            }
            catch (Exception exception2)
            {
                // This outer catch logs failures that happen before the comparison, such as
                // reading a missing header.
                Global.log.Error("用户验证连接UserCenter抛出异常", exception2);
            }
            return status;
        }
    }
}
