/*
 * A static class declaring only a private DataTable and DataRow.
 */
using System.Data;

namespace Activation
{
    public static class ResultTables
    {
        private static DataTable table;
        private static DataRow row;
    }
}
