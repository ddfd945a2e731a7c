/*
 * Loads every DLL in ../data/plugins, relative to the working directory, and calls the public
 * static pluginInitialize method of each exported class that has one, passing the DISSpy instance.
 * Every DLL is loaded before any is scanned. A missing folder produces only a warning. An
 * initializer that throws is reported, and scanning continues with the remaining types and
 * assemblies.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DISSpy
{
    public class PluginManager
    {
        public PluginManager(DISSpy aSpy)
        {
            mySpy = aSpy;
        }

        public void loadPlugins()
        {
            if (!System.IO.Directory.Exists(myPluginPath))
            {
                Util.Warn.print("Cannot find plugin path {0}", myPluginPath);
                return;
            }

            List < Assembly > assemblies = new List<Assembly>();
            foreach (var file in System.IO.Directory.EnumerateFiles(myPluginPath, "*.dll"))
            {
                Assembly assembly = Assembly.LoadFrom(file);
                if (assembly != null)
                {
                    assemblies.Add(assembly);
                }
            }

            foreach (var assembly in assemblies)
            {
                foreach (var type in assembly.GetExportedTypes())
                {
                    if (type.IsClass)
                    {
                        // The method is found by name only; it is invoked with the DISSpy as its
                        // single argument, so it must accept one.
                        var method = type.GetMethod("pluginInitialize", BindingFlags.Public | BindingFlags.Static);
                        if (method != null)
                        {
                            try
                            {
                                // The target is null because the method is static; Invoke wraps
                                // whatever the initializer throws, and the handler below logs it
                                // and moves on.
                                method.Invoke(null, new object[] { mySpy });
                            }
                            catch (Exception e)
                            {
                                Util.Warn.print("Error loading plugin from file: {0}", assembly.FullName);
                                Util.Warn.print("Exception: {0}", e.Message); 
                            }
                        }
                        else
                        {
                            // Printed for each exported class without the method, so a DLL that
                            // does hold a plugin can still print several of these lines.
                            Util.Info.print("Not a plugin file: {0}", assembly.FullName);
                        }
                    }
                }
            }
        }

        private DISSpy mySpy = null;
        private string myPluginPath = System.IO.Path.Combine("..", "data", "plugins");
    }
}
