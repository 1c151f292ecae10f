/*
 * Keeps a process-wide registry of named SQL Server connection strings in one static dictionary.
 * InitConfig fills it directly and LoadConfig fills it from an XML file; DefaultConnectionString
 * and GetConnectionString read it back. Besides the named entries, the dictionary holds one
 * bookkeeping entry under DEFAULT_CONFIG_KEY whose value is the name of the default configuration.
 * Both loaders refuse to run while the dictionary is non-empty unless forceReload is passed, so
 * configuration is loaded once per process unless a reload is forced.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Xml;

namespace LorneNix
{
    public abstract class DBConfig
    {

        /// <summary>
        /// Shares the dictionary with the named entries; its value is a configuration name, not a
        /// connection string.
        /// </summary>
        public static readonly String DEFAULT_CONFIG_KEY = "com_welbetro_dbconfig_default_config_key";

        /// <summary>
        /// Filled by String.Format with host, user, password and max pool size as arguments 0 to 3.
        /// </summary>
        private const String pattern = "Data Source={0};User Id={1};Password={2};Initial Catalog=;Pooling=true;Max Pool Size={3};Min Pool Size=;";

        private static Dictionary<String, String> connectionStrings = new Dictionary<string, string>();

        /// <summary>
        /// 获取当前默认连接
        /// </summary>
        public static String DefaultConnectionString
        {
            get
            {
                try
                {
                    // Two lookups: first the name of the default, then its string. For example,
                    // after InitConfig("cs") the dictionary is {DEFAULT_CONFIG_KEY: "default",
                    // "default": "cs"} and this returns "cs". A missing key at either step throws
                    // and is wrapped below.
                    String configName = connectionStrings[DEFAULT_CONFIG_KEY];

                    return connectionStrings[configName];
                }
                catch (Exception e)
                {
                    throw new Exception("未找到默认数据源配置，请确认已经加载了数据源配置", e);
                }
            }
        }

        /// <summary>
        /// 根据名称获取连接字符串
        /// </summary>
        public static String GetConnectionString(String configName)
        {
            try
            {
                return connectionStrings[configName];
            }
            catch (Exception e)
            {
                throw new Exception("未找到对应的数据源[" + configName + "]，请确认已经加载了数据源配置", e);
            }
        }



        public static void InitConfig(String connectionString)
        {
            InitConfig(connectionString, "default", false);
        }

        public static void InitConfig(String connectionString, String configName)
        {
            InitConfig(connectionString, configName, false);
        }

        public static void InitConfig(String host, String username, String password, int maxPoolSize)
        {
            String connectionString = String.Format(pattern, host, username, password, maxPoolSize);
            InitConfig(connectionString, "default", false);
        }


        public static void InitConfig(String host, String username, String password, int maxPoolSize, String configName)
        {
            String connectionString = String.Format(pattern, host, username, password, maxPoolSize);
            InitConfig(connectionString, configName, false);
        }

        /// <summary>
        /// 初始化数据源配置
        /// </summary>
        public static void InitConfig(String connectionString, String configName, Boolean forceReload)
        {
            // Any earlier load leaves at least the default-key entry behind, so without
            // forceReload this branch only runs on the first call.
            if (connectionStrings.Count == 0 || forceReload)
            {
                //清空数据
                connectionStrings.Clear();

                //默认配置
                connectionStrings[DEFAULT_CONFIG_KEY] = configName;

                //配置源
                connectionStrings[configName] = connectionString;


            }
            else
            {
                throw new Exception("不可以重复加载数据源配置，如果确实需要重新配置请使用forceReload参数");
            }
        }

        public static void LoadConfig(string defaultConfig)
        {
            string configFilePath = Environment.CurrentDirectory + "/seltetix.config";
            LoadConfig(configFilePath, defaultConfig, false);
        }

        public static void LoadConfig(string configFilePath, string defaultConfig)
        {
            LoadConfig(configFilePath, defaultConfig, false);
        }


        /// <summary>
        /// 加载数据源配置文件
        /// </summary>
        public static void LoadConfig(String configFilePath, string defaultConfig, Boolean forceReload)
        {
            // Same gate as InitConfig. The default key is written before parsing, so a failed
            // parse still leaves the dictionary non-empty and a retry needs forceReload.
            if (connectionStrings.Count == 0 || forceReload)
            {
                //清空数据
                connectionStrings.Clear();

                // defaultConfig is not checked against the file; if no datasource carries that
                // name, DefaultConnectionString throws later.
                connectionStrings[DEFAULT_CONFIG_KEY] = defaultConfig;

                try
                {

                    XmlDocument xdoc = new XmlDocument();

                    xdoc.Load(configFilePath);

                    //得到数据库配置节点
                    XmlNodeList configNodeList = xdoc.SelectSingleNode("configuration").ChildNodes;

                    // Only direct children of the root named datasource are read and others are
                    // skipped. A later datasource with the same name attribute overwrites an
                    // earlier one.
                    foreach (XmlNode cNode in configNodeList)
                    {
                        if ("datasource".Equals(cNode.Name))
                        {
                            // A missing child element makes SelectSingleNode return null, so the
                            // InnerText access throws and is wrapped by the catch below.
                            String host = cNode.SelectSingleNode("host").InnerText;
                            String user = cNode.SelectSingleNode("user").InnerText;
                            String password = cNode.SelectSingleNode("password").InnerText;
                            String maxPoolSize = cNode.SelectSingleNode("maxPoolSize").InnerText;

                            connectionStrings[cNode.Attributes["name"].Value] = 
                                String.Format(pattern, host, user, password, maxPoolSize);
                        }
                    }

                }
                catch (Exception e)
                {
                    throw new Exception("解析数据源配置文件错误，请检查数据源配置文件格式", e);
                }

            }
            else
            {
                throw new Exception("不可以重复加载数据源配置，如果确实需要重新配置请使用forceReload参数");
            }
        }
    }
}
