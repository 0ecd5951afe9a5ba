/*
 * Startup wiring builds one file logger, a step repository that uses it, and a remover that reads
 * steps from that repository. It then either runs every configured step without a window or passes
 * both objects to the main window's view model.
 */
using System;
using System.Linq;
using System.Windows;
using IPDirectorStationCleaner.GUI;
using IPDirectorStationCleaner.Logging;

namespace IPDirectorStationCleaner
{
    public partial class App : Application
    {
        private void Application_Sartup(object sender, StartupEventArgs e)
        {
            var logger = new FileLogger("%HOMEDRIVE%\\TORBETORLogs\\IPDirectorStationCleaner.log");
            logger.LogMessage("----------- APPLICATION START --------");
            var stepRepository = new StepRepository(logger);
            var mainRemover = new MainRemover(stepRepository);

            // The argument must match "/silent" exactly and case-sensitively. A silent run always
            // exits with code 0, whatever the steps report.
            if (e.Args.Contains("/silent"))
            {
                mainRemover.RemoveAll();
                Environment.Exit(0);
                return;
            }

            var viewModel = new MainWindowViewModel(stepRepository, mainRemover);
            viewModel.Init();
            new MainWindow { DataContext = viewModel }.Show();
        }
    }
}
