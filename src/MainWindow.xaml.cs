/*
 * Runs a small WPF updater: once its window loads, it waits 1.5 seconds, moves a staged launcher
 * executable into place if one exists, starts the launcher, and then exits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows;

namespace Updater;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
        Loaded += MainWindow_Loaded;
    }

    private async void MainWindow_Loaded(object sender, RoutedEventArgs e)
    {
        try
        {
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            string launcher = Path.Combine(baseDir, "MeldaVia.exe");
            string temp = Path.Combine(baseDir, "MeldaVia.exe.tmp");

            await Task.Delay(1500);

            // Without a staged .tmp file, the existing launcher is started unchanged.
            if (File.Exists(temp))
            {
                if (File.Exists(launcher))
                {
                    // File.Move throws when the destination exists, so the old launcher is deleted
                    // first.
                    File.Delete(launcher);
                }

                File.Move(temp, launcher);
            }

            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = launcher,
                WorkingDirectory = baseDir,
                UseShellExecute = true,
            };

            Process.Start(psi);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.ToString(), "Erro ao atualizar");
        }

        // Shutdown runs after both a successful start and a reported error.
        Application.Current.Shutdown();
    }
}
