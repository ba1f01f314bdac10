using System.Windows.Controls;

namespace AvigilonPlugin.UI.Views
{
    /// <summary>
    /// Interaction logic for GotoPresetConfig.xaml: the camera's presets, bound to a
    /// GotoPresetConfigViewModel.
    /// </summary>
    public partial class GotoPresetConfig : UserControl
    {
        public GotoPresetConfig()
        {
            InitializeComponent();
        }
    }
}
