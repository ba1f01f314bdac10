/*
 * Shows the camera configuration screen: the constructor builds the XAML-defined controls, then
 * binds them to the given view model.
 */
using System.Windows.Controls;
using AvigilonPlugin.UI.ViewModels;

namespace AvigilonPlugin.UI.Views
{
    /// <summary>
    /// Interaction logic for CameraConfigView.xaml
    /// </summary>
    public partial class CameraConfigView : UserControl
    {
        public CameraConfigView(CameraConfigViewModel viewModel)
        {
            InitializeComponent();
            this.DataContext = viewModel;
        }
    }
}
