using System;
using System.Windows;
using System.Windows.Controls;
using AvigilonPlugin.UI.ViewModels;

namespace AvigilonPlugin.UI.Views
{
	/// <summary>
	/// Interaction logic for ServerConfigView.xaml
	/// </summary>
	public partial class ServerConfigView : UserControl
	{
		public ServerConfigView()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Chaining loads the XAML before the model is bound.
        /// </summary>
        public ServerConfigView(ServerConfigViewModel viewModel) : this()
        {
            this.DataContext = viewModel;
        }

        /// <summary>
        /// Frees the data context when it is disposable, so the panel owns the model passed in.
        /// </summary>
        public void Dispose()
        {
            if (this.DataContext is IDisposable)
            {
                (this.DataContext as IDisposable).Dispose();
            }
        }
	}
}
