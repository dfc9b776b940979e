/*
 * Loads the plug-in from the program's folder and builds one window for each component it yields.
 * Each window puts the component's panel above a status strip bound to the same view model. The
 * refresh command runs before its window appears. Every window is shown before app.Run starts the
 * dispatcher loop.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CloudStairsDomainSystemsCommon.DynamicLoading.ApplicationServices;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;

namespace Host
{
    /// <summary>
    /// Loads the plug-in, shows each component's panel in a window, with the view model's action
    /// and status texts under it as the host's status line.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// WPF creates windows and controls only on a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The Application is created before any window so each window joins it, and Run
            // returns only once the last one closes.
            var app = new Application();
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "JalveRio.dll");
            foreach (var component in DomainSystemComponentLoader.Load(path))
            {
                // The provider returns null, so this host supplies no run-endpoint command.
                var panel = component.CreateUiELement(() => null);
                // This cast assumes the panel's DataContext is this view model type; anything else
                // throws InvalidCastException.
                var viewModel = (DomainSystemConnectionViewModel)panel.DataContext;
                viewModel.RefreshDataCommand.Execute(null);

                // Sharing the panel's view model as DataContext lets both TextBlocks follow its
                // PropertyChanged notifications.
                var status = new StackPanel { Margin = new Thickness(10), DataContext = viewModel };
                foreach (var property in new[] { "ScreenActionText", "ScreenStatusText" })
                {
                    var text = new TextBlock();
                    text.SetBinding(TextBlock.TextProperty, new Binding(property));
                    status.Children.Add(text);
                }
                var layout = new DockPanel();
                DockPanel.SetDock(status, Dock.Bottom);
                layout.Children.Add(status);
                // DockPanel gives its last child the remaining space, so the panel is added after
                // the docked status strip.
                layout.Children.Add(panel);

                new Window { Title = component.DomainSystemDisplayName, Content = layout, Width = 600, Height = 560 }.Show();
            }
            app.Run();
        }
    }
}
