/*
 * Loads configuration once, passes it to the installed-tool search, then builds a schedule file
 * from a template using the same configuration.
 */
using System;
using PelneBex.Configuration;
using PelneBex.DataLayer;

namespace PelneBex.CalleLio.UpdateInstalledTools
{
  class UpdateInstalledTools
  {
    [STAThread]
    private static void Main(string[] args)
    {
      var config = ConfigurationAdapter.Load();

      Tools.FindInstalledTools(config);

      ScheduleFactory.CreateScheduleFileFromTemplate(config);
    }
  }
}
