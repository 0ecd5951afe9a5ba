/*
 * Code-behind of the main window; the constructor only loads the window's XAML through
 * InitializeComponent.
 */
using System.Windows;

namespace IPDirectorStationCleaner.GUI
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
