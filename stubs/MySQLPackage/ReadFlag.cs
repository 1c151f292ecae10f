// Stand-in for MySQLPackage.ReadFlag of the maker's MySQLPackage library: the kinds of connection
// (read/write/master/slave/...) that the callers (009, 018) ask for. Here one MariaDB serves them
// all; a flag may get its own connection string (see ConnectionFactory).
namespace MySQLPackage
{
    public enum ReadFlag
    {
        READ,
        WRITE,
        RO,
        Master,
        MASTER,
        MasterOnly,
        SlaveFirst,
        SUPER,
        OPERATION,
        HIVEDB,
        FORCE_MASTER,
        FORCE_MASTER_ON_UID,
        ReadHaveCreativeCatch,
        READ_KPI_MYSQL,
        READ_FROM_SLAVE,
        READ_SLAVE,
        ReadWrite,
        Direct,
        DiffForeignSpecForCpc
    }
}
