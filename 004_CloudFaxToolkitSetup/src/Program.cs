/*
 * Starts the setup wizard only for an administrator. The admin check runs first, then the assembly
 * loader is set up before the main form runs, and it is torn down once the form's message loop
 * returns.
 */
using System; 
using System.Security.Principal; 
using System.Windows.Forms; 
using System.Security; 
using Microsoft.Win32; 
 
namespace CloudFaxToolkit.Setup 
{ 
    internal static class Program 
    { 
        [STAThread] 
        static void Main() 
        { 
            // Runs first so a non-admin user exits before anything else is set up.
            EnforceAdmin(); 
            AssemblyLoader.Setup(); 
            
            Application.EnableVisualStyles(); 
            Application.SetCompatibleTextRenderingDefault(false); 
            Application.Run(new frmMain()); 

            AssemblyLoader.TearDown(); 
        } 

        /// <summary>
        /// Tests admin rights by opening a key under HKLM for writing. The registry view matches
        /// the OS bitness. Lacking rights raises SecurityException, which ends the process with
        /// code 1. Any other error is only shown, and setup carries on.
        /// </summary>
        public static void EnforceAdmin()  
        { 
            // Check if we have 64 OS then create regkey based on that 
            RegistryKey localMachineKey; 
            string key = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Winlogon\"; 
            try 
            { 
                if (Environment.Is64BitOperatingSystem) 
                { 
                    localMachineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64); 
                } 
                else 
                { 
                    localMachineKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32); 
                } 
                
                localMachineKey = localMachineKey.OpenSubKey(key, true); 
            } 
            catch (SecurityException) 
            { 
                MessageBox.Show("Please run this program as an administrator."); 
                Environment.Exit(1); 
            } 
            catch (Exception ex)  
            { 
                MessageBox.Show(ex.Message); 
            } 
        } 
    } 
} 
