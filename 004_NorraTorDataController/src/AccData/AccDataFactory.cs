using System;
using NorraTor.Interface;

namespace NorraTor.DataController.AccData
{
    /// <summary>
    /// Makes the account loader of an engine by its media id (1 Baidu, 2 Google, 3 Sogou, 10 360,
    /// 15 Shenma); null for an engine without one. The flag goes to the Baidu loader, whose status
    /// report then includes the deeplink columns.
    /// </summary>
    public class AccDataFactory
    {
        private static AccDataFactory instance;

        public static AccDataFactory GetInstance()
        {
            if (instance == null) instance = new AccDataFactory();
            return instance;
        }

        public IAccountTreeData CreateAccountTreeData(int se, bool flag)
        {
            switch (se)
            {
                case 1: return new BaiduAccData(flag);
                case 2: return new GoogleAccData();
                case 3: return new SogouAccData();
                case 10: return new QihooAccData();
                case 15: return new ShenmaAccData();
            }
            return null;
        }
    }
}
