using System;
using System.Windows.Forms;

namespace AvigilonPlugin.Licensing
{
    /// <summary>
    /// Shows the state of the plug-in's licence and asks the licence server to activate a code.
    /// It closes with OK only when the server has activated the code.
    /// </summary>
    public class LicenseActivationMainForm : Form
    {
        private readonly Label _stateLabel = new Label { Dock = DockStyle.Top, Height = 40 };
        private readonly TextBox _codeTextBox = new TextBox { Dock = DockStyle.Top };
        private readonly Button _activateButton = new Button { Text = "Activate", Dock = DockStyle.Top };
        private readonly Label _resultLabel = new Label { Dock = DockStyle.Fill };
        private string _licenseFilePath;
        private string _licenseFilePwd;

        public LicenseActivationMainForm()
        {
            Text = "License Activation";
            Width = 400;
            Height = 200;
            Controls.Add(_resultLabel);
            Controls.Add(_activateButton);
            Controls.Add(_codeTextBox);
            Controls.Add(_stateLabel);
            _activateButton.Click += ActivateButton_Click;
        }

        /// <summary>
        /// Reads the licence file kept under the password and shows its state.
        /// </summary>
        public void Initialize(string path, string password)
        {
            _licenseFilePath = path;
            _licenseFilePwd = password;
            using (VideoLicenseFile licenseFile = new VideoLicenseFile())
            {
                licenseFile.Initialize(path, password);
                _stateLabel.Text = licenseFile.IsInTrialMode
                                       ? string.Format("Trial mode: {0} days left. Enter an activation code:", licenseFile.TrialPeriod)
                                       : string.Format("Licensed for {0} cameras. Enter an activation code:", licenseFile.TotalLicenseCount);
            }
        }

        private void ActivateButton_Click(object sender, EventArgs e)
        {
            string message;
            if (LicenseServer.Activate(_licenseFilePath, _licenseFilePwd, _codeTextBox.Text.Trim(), out message))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            _resultLabel.Text = message;
        }
    }
}
