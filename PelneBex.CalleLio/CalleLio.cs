using System;
using System.ServiceProcess;
using System.ComponentModel;
using PelneBex.CalleLio.ScheduleProcessor;
using PelneBex.Configuration;

namespace PelneBex.CalleLio
{
   /// <summary>
   /// Windows service host. Configuration is read once per process, and a new schedule processor is
   /// built on each start.
   /// </summary>
   public class CalleLio : System.ServiceProcess.ServiceBase
   {
      /// <summary>
      /// The main Service Object
      /// This allows our application to Register, Stop, and Start the Service
      /// </summary>
      private ScheduleProcessor.ScheduleProcessor _schedProcessor;
      private ConfigurationData _ConfigurationData;

      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.Container components = null;

      public CalleLio()
      {
         InitializeComponent();
         // Loaded when the service object is built, before any start request, so configuration
         // changes only apply after the process restarts.
         _ConfigurationData = ConfigurationAdapter.Load();
         this.CanStop = true;
         // Without this flag the service control manager never delivers pause or continue, so
         // OnPause and OnContinue would not run.
         this.CanPauseAndContinue = true;
         this.CanShutdown = true;
         // AutoLog writes start, stop, pause and continue entries to the Application event log.
         this.AutoLog = true;
         this.CanHandlePowerEvent = true;
      }

      // The main entry point for the process
      static void Main()
      {
         System.ServiceProcess.ServiceBase[] ServicesToRun;

         ServicesToRun = new System.ServiceProcess.ServiceBase[] { new CalleLio() };

         // Blocks until every service in the array has stopped.
         System.ServiceProcess.ServiceBase.Run(ServicesToRun);
      }

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.ServiceName = "CalleLio";
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing); 
      }

      /// <summary>
      /// Set things in motion so your service can do its work.
      /// </summary>
      protected override void OnStart(string[] args)
      {
         // A fresh processor on every start means a stop followed by a start never reuses old
         // state.
         _schedProcessor = new ScheduleProcessor.ScheduleProcessor();
         _schedProcessor.Start();
      }
 
      /// <summary>
      /// Stop this service.
      /// </summary>
      protected override void OnStop()
      {
         _schedProcessor.Stop();
         // Dropping the reference leaves OnStart to build the next processor.
         _schedProcessor = null;
      }

      /// <summary>
      /// Called when the Service is Paused
      /// </summary>
      protected override void OnPause()
      {
         _schedProcessor.Pause();
      } 

      /// <summary>
      /// Called when the Service is Continued
      /// </summary>
      protected override void OnContinue()
      {
         _schedProcessor.Resume();
      }

      /// <summary>
      /// Called when the server is being shut down
      /// </summary>
      protected override void OnShutdown()
      {
         base.OnShutdown();
      }

      /// <summary>
      /// Called when a Power State change event occurs
      /// </summary>
      protected override bool OnPowerEvent(System.ServiceProcess.PowerBroadcastStatus powerStatus)
      {
         return base.OnPowerEvent(powerStatus);
      }
   }
}
