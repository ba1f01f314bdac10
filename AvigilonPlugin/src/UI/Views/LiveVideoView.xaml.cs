using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using AvigilonPlugin.Enums;
using AvigilonPlugin.UI.ViewModels;

namespace AvigilonPlugin.UI.Views
{
    /// <summary>
    /// Interaction logic for LiveVideoView.xaml: the camera's live stream, with hover regions and
    /// zoom buttons that move its PTZ.
    /// </summary>
    public partial class LiveVideoView : UserControl, IDisposable
    {
        private readonly LiveVideoViewModel _viewModel;

        public LiveVideoView(LiveVideoViewModel viewModel)
        {
            InitializeComponent();
            _viewModel = viewModel;
            this.DataContext = viewModel;
        }

        /// <summary>
        /// The stream starts once, when the view is first shown.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Loaded -= UserControl_Loaded;
            _viewModel.Play(_videoPanel.Handle);
        }

        private void HoverRegion_MouseEnter(object sender, MouseEventArgs e)
        {
            _viewModel.StartMoving((PtzHoverRegion)((FrameworkElement)sender).Tag);
        }

        private void HoverRegion_MouseLeave(object sender, MouseEventArgs e)
        {
            _viewModel.StopMoving();
        }

        /// <summary>
        /// Zooms while the button is held: its tag is the zoom direction, 1 in and 2 out.
        /// </summary>
        private void ZoomButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _viewModel.Zoom(int.Parse((string)((FrameworkElement)sender).Tag));
        }

        private void ZoomButton_MouseUp(object sender, MouseButtonEventArgs e)
        {
            _viewModel.Zoom(0);
        }

        /// <summary>
        /// Stops the stream and frees the video panel.
        /// </summary>
        public void Dispose()
        {
            _viewModel.Dispose();
            _videoHost.Dispose();
        }
    }
}
