/*
 * Code-behind for the connection control. The constructor gives each control instance its own new
 * view model as DataContext. The browse handler lets the user pick a library file and puts its
 * path into the dllPath text box.
 */
using CloudStairsClientConfigUi.Commands;
using CloudStairsClientConfigUi.Wpf;
using CloudStairsDomainSystemsCommon.Instrastructure.Wpf;
using CloudStairsDomainSystemsCommon.Infrastructure.CompoundCommands;
using JalveRio.Domain;
using JalveRio.Infrastructure.Commands;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace JalveRio.Infrastructure.Wpf
{
    /// <summary>
    /// Interaction logic for JalveRioConnection.xaml
    /// </summary>
    public partial class JalveRioConnection : UserControl
    {
        public JalveRioConnection()
        {
            this.InitializeComponent();
            this.DataContext = new JalveRioConnectionViewModel();
        }

        private void browseApiDll_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "Biblioteki DLL (*.dll)|*.dll|All files (*.*)|*.*";
            // ShowDialog returns a nullable bool, so comparing with true ignores both cancel
            // (false) and null. The text box is changed only when a file was confirmed.
            if (openFile.ShowDialog()==true)
            {
                dllPath.Text = openFile.FileName;
            }
        }
    }
}
