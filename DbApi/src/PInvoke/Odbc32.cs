using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DbApi.PInvoke
{
    /// <summary>
    /// The ODBC driver manager calls OdbcApi makes (odbc32.dll; under Mono the dllmap in its
    /// config points it at unixODBC's libodbc).
    /// </summary>
    internal static class Odbc32
    {
        internal const short SQL_SUCCESS = 0;
        internal const short SQL_SUCCESS_WITH_INFO = 1;
        internal const short SQL_NO_DATA = 100;

        internal enum HandleType : short
        {
            SQL_HANDLE_ENV = 1,
            SQL_HANDLE_DBC = 2,
            SQL_HANDLE_STMT = 3
        }

        internal enum Direction : ushort
        {
            SQL_FETCH_NEXT = 1,
            SQL_FETCH_FIRST = 2
        }

        internal static bool SQL_SUCCEEDED(short rc)
        {
            return rc == SQL_SUCCESS || rc == SQL_SUCCESS_WITH_INFO;
        }

        [DllImport("odbc32.dll")]
        internal static extern short SQLAllocHandle(HandleType handleType, IntPtr inputHandle, out IntPtr outputHandle);

        /// <summary>
        /// The input handle is a number here (0 for a new environment handle).
        /// </summary>
        internal static short SQLAllocHandle(HandleType handleType, int inputHandle, out IntPtr outputHandle)
        {
            return SQLAllocHandle(handleType, new IntPtr(inputHandle), out outputHandle);
        }

        [DllImport("odbc32.dll")]
        internal static extern short SQLSetEnvAttr(IntPtr environmentHandle, int attribute, IntPtr value, int stringLength);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        internal static extern short SQLDataSources(IntPtr environmentHandle, Direction direction,
            StringBuilder serverName, short bufferLength1, ref short nameLength1,
            StringBuilder description, short bufferLength2, ref short nameLength2);

        [DllImport("odbc32.dll")]
        internal static extern short SQLFreeHandle(HandleType handleType, IntPtr handle);

        // The catalog calls behind OdbcConnection.GetSchema (DataSourceInfo makes them itself where
        // GetSchema is missing). Lengths of type SQLLEN/SQLULEN are pointer-sized.

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        internal static extern short SQLDriverConnect(IntPtr connectionHandle, IntPtr windowHandle, string inConnectionString,
            short stringLength1, StringBuilder outConnectionString, short bufferLength, out short stringLength2, ushort driverCompletion);

        [DllImport("odbc32.dll")]
        internal static extern short SQLDisconnect(IntPtr connectionHandle);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        internal static extern short SQLTables(IntPtr statementHandle, string catalogName, short nameLength1, string schemaName,
            short nameLength2, string tableName, short nameLength3, string tableType, short nameLength4);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        internal static extern short SQLColumns(IntPtr statementHandle, string catalogName, short nameLength1, string schemaName,
            short nameLength2, string tableName, short nameLength3, string columnName, short nameLength4);

        [DllImport("odbc32.dll")]
        internal static extern short SQLNumResultCols(IntPtr statementHandle, out short columnCount);

        [DllImport("odbc32.dll", CharSet = CharSet.Ansi)]
        internal static extern short SQLDescribeCol(IntPtr statementHandle, ushort columnNumber, StringBuilder columnName,
            short bufferLength, out short nameLength, out short dataType, out UIntPtr columnSize, out short decimalDigits, out short nullable);

        [DllImport("odbc32.dll")]
        internal static extern short SQLFetch(IntPtr statementHandle);

        [DllImport("odbc32.dll")]
        internal static extern short SQLGetData(IntPtr statementHandle, ushort columnNumber, short targetType,
            byte[] targetValue, IntPtr bufferLength, out IntPtr strLenOrInd);
    }

    /// <summary>
    /// The ODBC installer calls OdbcApi makes (odbccp32.dll; under Mono DbApi.dll.config maps it to
    /// unixODBC's libodbcinst).
    /// </summary>
    internal static class OdbcCp32
    {
        [DllImport("odbccp32.dll", CharSet = CharSet.Unicode, EntryPoint = "SQLGetInstalledDriversW")]
        private static extern bool SQLGetInstalledDriversW([Out] char[] buffer, ushort bufferMax, out ushort bufferOut);

        /// <summary>
        /// Fills the buffer with the driver names, each ending in '\0', and one more '\0' at the end;
        /// bufferOut is the number of characters written.
        /// </summary>
        internal static bool SQLGetInstalledDrivers(char[] buffer, int bufferMax, ref int bufferOut)
        {
            ushort written;
            bool result = SQLGetInstalledDriversW(buffer, (ushort)Math.Min(bufferMax, ushort.MaxValue), out written);
            bufferOut = written;
            return result;
        }

        [DllImport("odbccp32.dll", CharSet = CharSet.Unicode, EntryPoint = "SQLInstallerErrorW")]
        private static extern short SQLInstallerErrorW(ushort error, out uint errorCode, StringBuilder errorMessage, ushort errorMessageMax, out ushort errorMessageLength);

        /// <summary>
        /// Reads installer error record number 'error'; 0 means it was read.
        /// </summary>
        internal static int SQLInstallerError(int error, ref int errorCode, StringBuilder errorMessage, int errorMessageMax, ref int errorMessageLength)
        {
            uint code;
            ushort length;
            short rc = SQLInstallerErrorW((ushort)error, out code, errorMessage, (ushort)Math.Min(errorMessageMax, ushort.MaxValue), out length);
            errorCode = (int)code;
            errorMessageLength = length;
            return rc;
        }
    }
}
