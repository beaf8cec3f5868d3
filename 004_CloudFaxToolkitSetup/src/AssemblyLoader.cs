/*
 * Serves assemblies embedded as .dll or .exe resources to the runtime when normal probing fails.
 * Setup hooks AssemblyResolve; each request is matched by simple name to a resource, written to a
 * per-process folder under the user temp path, and loaded from that file. The static constructor
 * indexes the resources and creates the folder before any member runs. Every file written is
 * recorded in _tempCopies so TearDown can delete it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CloudFaxToolkit.Setup
{
    public static class AssemblyLoader
    {
        public static Assembly ExecutingAssembly;
        public static string[] EmbeddedLibraries;
        /// <summary>
        /// Paths written by CreateTempCopy, in write order; TearDown deletes exactly these.
        /// </summary>
        static List<string> _tempCopies;
        static string _tempFolder; // unique name every time

        /// <summary>
        /// Runs once, before the first use of any member, so _tempFolder exists before any resolve
        /// request arrives.
        /// </summary>
        static AssemblyLoader()
        {
            ExecutingAssembly = Assembly.GetExecutingAssembly();
            EmbeddedLibraries = ExecutingAssembly.GetManifestResourceNames().Where(x => x.EndsWith(".dll") || x.EndsWith(".exe")).ToArray();
            _tempCopies = new List<string>();
            CreateTempFolder();
        }

        private static void CreateTempFolder()
        {
            // don't create one if we already have one
            if (!string.IsNullOrEmpty(_tempFolder) && Directory.Exists(_tempFolder)) return;

            var basePath = Path.GetTempPath();
            var subfolderName = System.Guid.NewGuid().ToString();

            // ensure we get a new folder under temp - unlikely Guid
            while (Directory.Exists(_tempFolder = Path.Combine(basePath, subfolderName))) { }

            Directory.CreateDirectory(_tempFolder);
        }

        // store a copy onto the disk in the temp folder that can be deleted
        public static string CreateTempCopy(ResolveEventArgs args)
        {
            // Null here means no embedded resource matches, and returning null lets the runtime
            // report the load failure as usual.
            var assemblyResourceName = GetAssemblyResourceName(args);
            if (string.IsNullOrEmpty(assemblyResourceName))
            {
                return null;
            }


            var tempFileName = GetBaseAssemblyName(args) +
                               // ReSharper disable RedundantTernaryExpression
                               (assemblyResourceName.EndsWith(".dll") ? ".dll" : ".exe");
                               // ReSharper restore RedundantTernaryExpression

            var fileName = Path.Combine(_tempFolder, tempFileName);
            if (File.Exists(fileName)) return fileName;

            using (var assemblyStream = ExecutingAssembly.GetManifestResourceStream(assemblyResourceName))
            {
                assemblyStream.Seek(0, SeekOrigin.Begin);

                // CreateNew throws if the file already exists, so a copy already written in this
                // run is reused above instead of being written again.
                using (var fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
                {
                    assemblyStream.CopyTo(fs);
                }
            }

            // Recorded only when this call wrote the file; a path returned early by the existence
            // check is not added again.
            _tempCopies.Add(fileName);

            return fileName;
        }

        public static Assembly LoadAssembly(ResolveEventArgs args)
        {
            var fileName = CreateTempCopy(args);
            if (fileName == null) return null;

            // the interop dll is architecture specific and has to sit beside the sqlite dll
            if (fileName.ToLower().Contains("system.data.sqlite.dll"))
            {
                // Extracts the native interop library beside the managed SQLite file without
                // loading it, matching resources ending in SQLite.Interop.dll, then .exe. The
                // returned path is ignored, and a missing resource gives null with no effect.
                CreateTempCopy(new ResolveEventArgs("SQLite.Interop"));
            }

            return Assembly.LoadFrom(fileName);
        }

        // ReSharper disable once InconsistentNaming
        static string GetAssemblyNameDll(ResolveEventArgs args)
        {
            return GetBaseAssemblyName(args) + ".dll";
        }

        // ReSharper disable once InconsistentNaming
        static string GetAssemblyNameExe(ResolveEventArgs args)
        {
            return GetBaseAssemblyName(args) + ".exe";
        }

        static string GetBaseAssemblyName(ResolveEventArgs args)
        {
            return new AssemblyName(args.Name).Name;
        }

        /// <summary>
        /// Tries a resource name ending in the simple name plus .dll first, then .exe; the first
        /// match in manifest order wins, and null means neither exists.
        /// </summary>
        static string GetAssemblyResourceName(ResolveEventArgs args)
        {
            var assemblyNameDll = GetAssemblyNameDll(args);

            var lib = EmbeddedLibraries.Where(x => x.EndsWith(assemblyNameDll)).FirstOrDefault();

            if (!string.IsNullOrEmpty(lib))
                return lib;

            var assemblyNameExe = GetAssemblyNameExe(args);

            lib = EmbeddedLibraries.Where(x => x.EndsWith(assemblyNameExe)).FirstOrDefault();

            if (!string.IsNullOrEmpty(lib))
                return lib;

            return null;
        }

        /// <summary>
        /// Any exception during extraction or loading becomes null, so a failed resolve never
        /// throws out of the event handler.
        /// </summary>
        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            try
            {
                return LoadAssembly(args);
            }
            catch { return null; }
        }

        /// <summary>
        /// Handlers are added on every call, so calling twice registers them twice.
        /// </summary>
        public static void Setup()
        {
            AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += CurrentDomain_ReflectionOnlyAssemblyResolve;
        }

        static Assembly CurrentDomain_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
        {
            return null;
        }

        /// <summary>
        /// Deletes only the recorded files; a missing file is skipped, a failed delete is ignored,
        /// and the temp folder itself is not removed.
        /// </summary>
        public static void TearDown()
        {
            // destroy all the temp file copies of all the dlls
            if (_tempCopies != null)
                foreach (var x in _tempCopies)
                {
                    if (File.Exists(x))
                        try
                        {
                            File.Delete(x);
                        }
                        catch
                        {
                            /*swallow*/
                        }
                }
        }
    }
}
