namespace Garnovex.Assembly
{
    public static class Global
    {
        /// <summary>
        /// Task names sent as spTask to the server's GetDataByCommand.
        /// </summary>
        public enum RemoteDB
        {
            Read
        }
    }

    /// <summary>
    /// Settings tables of the local database; each name gives the table name.
    /// </summary>
    public enum SWTables
    {
        DBCONFIG_S,
        DBLICENSE_S,
        YBITAKIP_S
    }
}
