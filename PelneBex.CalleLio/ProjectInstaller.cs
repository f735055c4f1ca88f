using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.ServiceProcess;
using System.Management;
using PelneBex.PelneBexException;
using Microsoft.Win32;

namespace PelneBex.CalleLio
{
   /// <summary>
   /// This installs the service for you
   /// </summary> 
   [RunInstaller(true)]
   public class ProjectInstaller : System.Configuration.Install.Installer
   {
      private System.ServiceProcess.ServiceProcessInstaller CalleLioServiceProcessInstaller;
      private System.ServiceProcess.ServiceInstaller CalleLioServiceInstaller;
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public ProjectInstaller()
      {
         // This call is required by the Designer.
         InitializeComponent();

         // Text shown in the Services console. The control name stays "CalleLio".
         CalleLioServiceInstaller.DisplayName = "CalleLio Scheduler Service";
      }

      public override void Install(IDictionary stateSaver)
      {
         // The child installers run here and create the service's registry key, which must exist
         // before the description is written.
         base.Install(stateSaver);
         RegistryKey key = null;
                 
         // Sets the Description Text For The Service.
         try
         {
            // Path must match ServiceName. If the key is absent, an exception is swallowed below
            // and install continues without a description.
            key = Registry.LocalMachine.OpenSubKey("System\\CurrentControlSet\\Services\\CalleLio", true);
            key.SetValue("Description", "Automates anti-virus, anti-spyware, and other preventative maintenance tasks to ensure PC health.");
            key.Close();
         }
         // Catch If The Service Could Not Be Found On The Registry.
         catch (Exception)
         {
         }

      }
      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      #region Component Designer generated code
      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.CalleLioServiceProcessInstaller = new System.ServiceProcess.ServiceProcessInstaller();
         this.CalleLioServiceInstaller = new System.ServiceProcess.ServiceInstaller();
         // 
         // CalleLioServiceProcessInstaller
         // 
         this.CalleLioServiceProcessInstaller.Account = System.ServiceProcess.ServiceAccount.LocalSystem;
         this.CalleLioServiceProcessInstaller.Password = null;
         this.CalleLioServiceProcessInstaller.Username = null;
         this.CalleLioServiceProcessInstaller.AfterInstall += CalleLioServiceProcessInstaller_AfterInstall;
         // 
         // CalleLioServiceInstaller
         // 
         this.CalleLioServiceInstaller.ServiceName = "CalleLio";
         this.CalleLioServiceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
         this.CalleLioServiceInstaller.AfterInstall += CalleLioServiceInstaller_AfterInstall;
         // 
         // ProjectInstaller
         // 
         this.Installers.AddRange(new System.Configuration.Install.Installer[] {
            this.CalleLioServiceProcessInstaller,
            this.CalleLioServiceInstaller});

      }
      #endregion


      /// <summary>
      /// Runs once the service is registered, so Win32_Service can find it by name.
      /// </summary>
      private void CalleLioServiceInstaller_AfterInstall(object sender, InstallEventArgs e)
      {

         ConnectionOptions conOption = new ConnectionOptions();
         // WMI calls run under the installing user's credentials.
         conOption.Impersonation = System.Management.ImpersonationLevel.Impersonate;

         ManagementScope Scope = new ManagementScope(@"root\CIMV2", conOption);

         Scope.Connect();

         // The Service Name.
         ManagementObject firstNTService = new ManagementObject("Win32_Service.Name='" + CalleLioServiceInstaller.ServiceName + "'");

         // Set the parameters for others
         // These properties cannot be applied directly to the Win32_Service object
         // a collection of these objects is fetched and then manipulated
         ManagementBaseObject inParams = firstNTService.GetMethodParameters("Change");
         // Change alters only the parameters supplied. Desktop interaction applies only to
         // LocalSystem, the account set above.
         inParams["DesktopInteract"] = true;

         ManagementBaseObject result = firstNTService.InvokeMethod("Change", inParams, null);

         inParams.Dispose();
         result.Dispose();
         firstNTService.Dispose();
         Scope = null;

         // Reached only if the WMI calls did not throw.
         PelneBexException.EventLogger.LogEvent("CalleLio Service Installed", EventLogEntryType.Information);

      }

      private void CalleLioServiceProcessInstaller_AfterInstall(object sender, InstallEventArgs e)
      {

      }

      
   }
}
