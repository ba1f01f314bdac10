using System;
using System.Windows;
using System.Windows.Controls;
using AvigilonPlugin.UI.ViewModels;

namespace AvigilonPlugin.UI.Views
{
	/// <summary>
	/// Interaction logic for ServerConfigView.xaml
	/// </summary>
	public partial class ServerConfigView : UserControl, IDisposable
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
            _passwordBox.Password = viewModel.Password ?? string.Empty;
        }

        /// <summary>
        /// A password box can't be bound, so its changes are handed to the model here.
        /// </summary>
        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ((ServerConfigViewModel)this.DataContext).Password = _passwordBox.Password;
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
