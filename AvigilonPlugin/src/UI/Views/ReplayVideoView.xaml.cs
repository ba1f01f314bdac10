using System;
using System.Windows;
using System.Windows.Controls;
using AvigilonPlugin.UI.ViewModels;

namespace AvigilonPlugin.UI.Views
{
    /// <summary>
    /// Interaction logic for ReplayVideoView.xaml: the camera's recorded clip.
    /// </summary>
    public partial class ReplayVideoView : UserControl, IDisposable
    {
        private readonly ReplayVideoViewModel _viewModel;

        public ReplayVideoView(ReplayVideoViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// The replay starts once, when the view is first shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= UserControl_Loaded;
            _viewModel.Play(_videoPanel.Handle);
        }

        /// <summary>
        /// Stops the replay and frees the video panel.
        /// </summary>
        public void Dispose()
        {
            _viewModel.Dispose();
            _videoHost.Dispose();
        }
    }
}
