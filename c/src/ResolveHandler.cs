/*
 * Resolves an assembly by loading a DLL with the same simple name from install_path_. It has the
 * shape of a ResolveEventHandler.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;

public class ResolveHandler
{
    public static string install_path_ = "";
    public static readonly ArrayList dn_list_ = new ArrayList();

    public static Assembly LoadFromInstallPath(object sender, ResolveEventArgs args)
    {
        string assembly_path = "";
        if (!string.IsNullOrEmpty(args.Name))
        {
            int comma = args.Name.IndexOf(",");
            string file_name = (comma < 0 ? args.Name : args.Name.Substring(0, comma)) + ".dll";
            assembly_path = Path.Combine(install_path_, file_name);
        }

        if (!File.Exists(assembly_path))
        {
            return null;
        }
        return Assembly.LoadFrom(assembly_path);
    }
}
